/*
 * Manages a set of message files for a device reached over an outgoing connection, turning the
 * persisted path list in MessagePaths into LyricMessage objects keyed by an id taken from each
 * file name. UpdatePaths drives the flow: it creates or reuses a message per path, reads its XML
 * and thumbnail files when they are current, and otherwise queues it for UpdateMessages.
 * UpdateMessages runs on the thread pool, sends a formatted macro per message over the connection
 * and then reads the files back. Access to the message list is guarded by ElementsLock, and path
 * changes are persisted through DeviceManager.Instance.SaveSettings. Template visibility for every
 * message is decided here by the Show flags and TemplateFilterOptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Devices.Templates;
using Renlerix.Enterprise.Automation.Lyric.Devices.UserInterface;
using Renlerix.Enterprise.Automation.Properties;
using MivaTro.Enterprise.Infrastructure.Resources;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using MivaTro.Enterprise.Infrastructure.UserInterface.ObjectEditor;

namespace Renlerix.Enterprise.Automation.Lyric.Devices
{
    [Description("Lyric")]
    [ResourceName("LyricText")]
    [ResourceImageName("lyric")]
    public class LyricDevice : Device
    {
        /// <summary>
        /// Captured at construction so the metadata error dialog can be shown on the creating
        /// thread; it is null when the device is built on a thread without a context, and then the
        /// dialog is skipped.
        /// </summary>
        private readonly SynchronizationContext context;
        /// <summary>
        /// Live message objects, one per id; MessagePaths holds only the persisted file paths that
        /// rebuild this list.
        /// </summary>
        private readonly List<LyricMessage> messages;
        /// <summary>
        /// Macro template with three format placeholders, filled in UpdateMessages with the message
        /// file, XML file and thumbnail file.
        /// </summary>
        private readonly string macroText = string.Empty;

        public LyricDevice()
        {
            messages = new List<LyricMessage>();
            MessagePaths = new LyricMessageList();
            macroText = Resources.SaveXmlMacro;
            // Tabs are removed and CRLF line breaks become "~", so the macro is sent as a single
            // line.
            macroText = macroText.Replace("\t", string.Empty);
            macroText = macroText.Replace("\r\n", "~");
            EnableMetadataRetrieval = true;
            AskBeforeOpeningMessage = true;
            TemplateFilterOptions = TemplateFilterOptions.ShowIIUpdateAltTOnly;
            ShowTemplates = true;
            ShowImages = true;
            ShowMovies = true;

            context = SynchronizationContext.Current;
            FrameBuffer = FrameBufferType.Active;
            AvailableFrameBuffers = 1;
        }

        public bool AskBeforeOpeningMessage { get; set; }

        public override OutgoingConnectionType ConnectionType
        {
            // The encoding is assigned after the base setter runs, so it applies to whatever
            // Connection the base leaves in place.
            set
            {
                base.ConnectionType = value;
                Connection.Encoding = System.Text.Encoding.Default;
            }
        }

        public override IObjectEditor<Device> EditorType
        {
            get { return new LyricDeviceEditor(); }
        }

        public override IEnumerable<IDeviceElement> Elements
        {
            get { return messages.Cast<IDeviceElement>(); }
        }

        public bool EnableMetadataRetrieval { get; set; }

        public override bool HasBrowser
        {
            get { return true; }
        }

        [XmlElement("Messages")]
        public LyricMessageList MessagePaths { get; private set; }

        public IEnumerable<LyricMessage> Messages
        {
            get { return messages; }
        }

        public override bool ShowBrowserEditControls
        {
            get { return true; }
        }

        /// <summary>
        /// Both this and ShowInAltT are true under ShowIIUpdateAltTOnly, which the constructor sets
        /// as the default.
        /// </summary>
        public bool ShowIIUpdate
        {
            get
            {
                return TemplateFilterOptions == TemplateFilterOptions.ShowIIUpdateOnly ||
                       TemplateFilterOptions == TemplateFilterOptions.ShowIIUpdateAltTOnly;
            }
        }

        public bool ShowImages { get; set; }

        public bool ShowInAltT
        {
            get
            {
                return TemplateFilterOptions == TemplateFilterOptions.ShowAltTOnly ||
                       TemplateFilterOptions == TemplateFilterOptions.ShowIIUpdateAltTOnly;
            }
        }

        public bool ShowMovies { get; set; }

        public bool ShowTemplates { get; set; }

        public bool ShowTextures { get; set; }

        public TemplateFilterOptions TemplateFilterOptions { get; set; }

        protected override int DefaultPort
        {
            get { return 23; }
        }

        public FrameBufferType FrameBuffer { get; set; }

        public int AvailableFrameBuffers { get; set; }

        public override void AddElements(OpenFileDialog openFileDialog)
        {
            openFileDialog.Filter = Resources.LyricMessageFilter;

            // Only when the caller gave no starting folder is the first message's folder reused.
            if (openFileDialog.InitialDirectory == string.Empty && messages.Count > 0)
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(messages[0].File);
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                MessagePaths.AddRange(openFileDialog.FileNames);
                // Settings are saved before UpdatePaths, so the new paths are persisted even if
                // the later dialog is cancelled.
                DeviceManager.Instance.SaveSettings();

                UpdatePaths(openFileDialog.FileNames);
            }
        }

        public override CommandResult Execute(string command)
        {
            // A single expected response is the default.
            return Execute(command, 1);
        }

        public override CommandResult Execute(string command, int numResponses)
        {
            if (!Connection.Enabled)
            {
                return CommandResult.AutomationNotConnected;
            }

            // GetCommandResult maps the reply: "*" is success, an empty reply is no response, and
            // anything else is invalid.
            return GetCommandResult(Connection.GetResponse(command, numResponses));
        }

        public LyricMessage FindMessage(string messageId)
        {
            lock (ElementsLock)
            {
                // Ids are compared exactly, so "7" and "007" are different ids; GetIdFromPath
                // strips leading zeros for this reason.
                return messages.FirstOrDefault(item => item.Id == messageId);
            }
        }

        public LyricMessage FindMessageByPath(string path)
        {
            lock (ElementsLock)
            {
                return messages.FirstOrDefault(item => item.File == path);
            }
        }

        /// <summary>
        /// Get-or-create: an unknown id yields a new, empty message added to the list, so callers
        /// never receive null.
        /// </summary>
        public override IDeviceElement GetElement(string id)
        {
            lock (ElementsLock)
            {
                var message = FindElement(id) as LyricMessage;
                if (message == null)
                {
                    // ParentDevice is set so the new message's Templates are filtered by this
                    // device's settings.
                    message = new LyricMessage {Id = id, ParentDevice = this};
                    messages.Add(message);
                }

                return message;
            }
        }

        public override void RemoveElements(IEnumerable<IDeviceElement> elements)
        {
            lock (ElementsLock)
            {
                foreach (IDeviceElement element in elements)
                {
                    var message = element as LyricMessage;
                    // The path is removed along with the object, so the message is not recreated
                    // on the next RefreshElements.
                    MessagePaths.Remove(message.File);
                    messages.Remove(message);
                    // The removal is raised before Dispose, so handlers still receive the message
                    // with its image intact.
                    RaiseElementRemoved(message);

                    message.Dispose();
                }

                // Settings are saved once, after all removals.
                DeviceManager.Instance.SaveSettings();
            }
        }

        /// <summary>
        /// A template passes only if its category flag is on and CheckFilter accepts it; unknown
        /// template types are always excluded.
        /// </summary>
        public bool ShouldIncludeTemplate(ILyricTemplate template)
        {
            switch (template.Type)
            {
                case LyricTemplateType._2dTemplate:
                case LyricTemplateType._3dTemplate:
                    return ShowTemplates && CheckFilter(template);
                case LyricTemplateType.Image:
                    return ShowImages && CheckFilter(template);
                case LyricTemplateType.Movie:
                    return ShowMovies && CheckFilter(template);
                case LyricTemplateType.Texture:
                    return ShowTextures && CheckFilter(template);
                default:
                    return false;
            }
        }

        protected override void RefreshElements()
        {
            // Rebuilds messages from the persisted paths, so settings loaded from XML produce live
            // elements.
            UpdatePaths(MessagePaths);
        }

        /// <summary>
        /// For example, under ShowIIUpdateAltTOnly a template with IIUpdate false and ShowInAltT
        /// true passes, while under ShowIIUpdateOnly the same template fails.
        /// </summary>
        private bool CheckFilter(ILyricTemplate template)
        {
            if (TemplateFilterOptions == TemplateFilterOptions.ShowAll)
            {
                return true;
            }

            if (ShowIIUpdate && template.IIUpdate)
            {
                return true;
            }

            if (ShowInAltT && template.ShowInAltT)
            {
                return true;
            }

            return false;
        }

        private CommandResult GetCommandResult(string response)
        {
            switch (response)
            {
                case "*":
                    return CommandResult.Success;

                case "":
                    return CommandResult.NoResponse;

                default:
                    return CommandResult.InvalidResponse;
            }
        }

        private void ShowUpdateMessageError(object state)
        {
            MessageBox.Show(Resources.ErrorUpdatingMessageMetadataMessage, Resources.ErrorUpdatingMessageMetadataTitle, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
        }

        /// <summary>
        /// Runs on a thread-pool thread queued by UpdatePaths; if connecting fails it returns
        /// silently and no files are read.
        /// </summary>
        private void UpdateMessages(IEnumerable<LyricMessage> updateMessages)
        {
            if (!Connected)
            {
                Connect();
            }

            if (!Connected)
            {
                return;
            }

            bool areDataRead = true;

            foreach (LyricMessage message in updateMessages)
            {
                // Placeholders {0}, {1} and {2} receive File, XmlFile and ThumbnailFile.
                string newMacroText = string.Format(macroText, message.File, message.XmlFile, message.ThumbnailFile);
                // Each pair of backslashes in the formatted text becomes the sequence backslash,
                // quote, space, ampersand, space, quote, backslash.
                newMacroText = newMacroText.Replace(@"\\", "\\\" & \"\\");
                newMacroText = "E\\" + newMacroText + "\\\\";

                // The reply is not checked; success is judged only by whether the files can then
                // be read.
                Connection.GetResponse(newMacroText);

                if (message.ReadDataFromFiles())
                {
                    RaiseElementUpdated(message);
                }
                else
                {
                    // A single failure is remembered so the error dialog appears once after the
                    // loop rather than once per message.
                    areDataRead = false;
                }
            }

            if (!areDataRead && context != null)
            {
                // Send blocks the worker until the dialog is closed on the captured context.
                context.Send(ShowUpdateMessageError, null);
            }
        }

        /// <summary>
        /// Example: the path "D:\show\00042.lyr" gives id "42"; the message for that id is created
        /// or reused and its File is set, which also derives its XML and thumbnail paths.
        /// </summary>
        private void UpdatePaths(IEnumerable<string> paths)
        {
            var updateMessages = new List<LyricMessage>();

            foreach (string path in paths)
            {
                string id = LyricMessage.GetIdFromPath(path);
                var message = GetElement(id) as LyricMessage;

                // Reassigning File recomputes XmlFile and ThumbnailFile, so it is done only when
                // the path actually changed.
                if (message.File != path)
                {
                    message.File = path;
                    RaiseElementUpdated(message);
                }

                // A message whose XML file is missing or older than the message file is queued for
                // retrieval; the others are loaded from their existing files.
                if (message.NeedsUpdate)
                {
                    updateMessages.Add(message);
                }
                else if (message.ReadDataFromFiles())
                {
                    RaiseElementUpdated(message);
                }
            }

            if (updateMessages.Count > 0 && EnableMetadataRetrieval)
            {
                if (AskBeforeOpeningMessage)
                {
                    var optionForm = new MessageBoxOptionForm
                        {
                            Image = Resources.lyric_32,
                            Title = Resources.OpenMessagesOnLyricDeviceTitle,
                            Message = Resources.OpenMessagesOnLyricDeviceMessage,
                            ShowCancel = true,
                        };

                    DialogResult dialogResult = optionForm.ShowDialog();

                    // When the user turns off the prompt, the choice is made permanent: cancel
                    // also disables metadata retrieval, and either way the settings are saved.
                    if (!optionForm.ShouldShow)
                    {
                        AskBeforeOpeningMessage = false;

                        if (dialogResult == DialogResult.Cancel)
                        {
                            EnableMetadataRetrieval = false;
                        }

                        DeviceManager.Instance.SaveSettings();
                    }

                    // Cancel skips retrieval for this call even when the prompt is kept.
                    if (dialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // Retrieval runs off the calling thread, so the UI is not blocked while macros are
                // sent.
                ThreadPool.QueueUserWorkItem(
                    value =>
                        {
                            UpdateMessages(updateMessages);
                        });
            }
        }
    }
}
