/*
 * Saves and loads a tab's settings as the "username tab-details.xml" file in its working
 * directory, and normalises tabs after loading. The post spacer is stored wrapped in "|"
 * characters. WriteObject wraps it only for the write and unwraps it straight after, and
 * UpdateTab, run after every read here and in FileIo.FindTab, strips the wrapping from the loaded
 * value. UpdateTab also moves the working directory into the general options and fills in missing
 * connection, image and output defaults. Reading a tab that has no file on disk writes one from
 * its current values instead.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Io
{
    using System.Text;

    using Renlerix.Enterprise.SocialMedia.Licensing;
    using Renlerix.Enterprise.SocialMedia.Objects;
    using Renlerix.Enterprise.SocialMedia.Objects.Filters;
    using Renlerix.Enterprise.SocialMedia.Objects.Preservables;
    using Renlerix.Enterprise.SocialMedia.UserInterface;
    using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;
    using MivaTro.Enterprise.Infrastructure.Xml;

    public class TabObjectPreserver : IObjectPreserver
    {
        private readonly ApplicationController applicationController;

        /// <summary>
        ///     Initializes a new instance of the <see cref="TabObjectPreserver" />class.
        /// </summary>
        /// <param name="applicationController">
        ///     The application controller.
        /// </param>
        public TabObjectPreserver(ApplicationController applicationController)
        {
            this.applicationController = applicationController;
        }

        /// <summary>
        /// Expects a tab freshly read from disk. The spacer strip removes one character from each
        /// end, so running it on an already stripped spacer would cut real characters.
        /// </summary>
        public static void UpdateTab(UserTab tab, string outputImageLocation, IDefaultImageOptions defaultImageOptions)
        {
            tab.PlaybackOptions.PostSpacer = RemoveSpacerFormat(tab.PlaybackOptions.PostSpacer);

            // Added to facilitate the shift of the working directory from the output options to the general options.
            if (string.IsNullOrEmpty(tab.GeneralOptions.WorkingDirectory))
            {
                // When the general options have no working directory, the value from the output
                // options is taken. The output options' copy is then cleared either way, so only
                // the general options hold it.
                tab.GeneralOptions.WorkingDirectory = tab.OutputOptions.WorkingDirectory;
            }

            tab.OutputOptions.WorkingDirectory = string.Empty;

            if (tab.PlaybackOptions.DeviceInformation != null)
            {
                // A connection with no encoding gets Encoding.Default, and a port of 0 becomes 23.
                // Both checks run only when device information is present.
                if (tab.PlaybackOptions.DeviceInformation.ConnectionInformation.Encoding == null)
                {
                    tab.PlaybackOptions.DeviceInformation.ConnectionInformation.Encoding = Encoding.Default;
                }

                if (tab.PlaybackOptions.DeviceInformation.ConnectionInformation.Port == 0)
                {
                    tab.PlaybackOptions.DeviceInformation.ConnectionInformation.Port = 23;
                }
            }

            if (string.IsNullOrEmpty(tab.OutputOptions.OutputImageLocation))
            {
                tab.OutputOptions.OutputImageLocation = outputImageLocation;
            }

            // DefaultImageSet records that the global image defaults were copied. Once it is set,
            // later loads keep the tab's own ratio, size, location and dimensions.
            if (!tab.OutputOptions.DefaultImageSet)
            {
                tab.OutputOptions.DefaultImageSet = true;
                tab.OutputOptions.MaintainRatio = defaultImageOptions.MaintainRatio;
                tab.OutputOptions.MaintainOriginalSize = defaultImageOptions.MaintainOriginalSize;
                tab.OutputOptions.DefaultImageLocation = defaultImageOptions.DefaultImageLocation;
                tab.OutputOptions.ImageHeight = defaultImageOptions.ImageHeight;
                tab.OutputOptions.ImageWidth = defaultImageOptions.ImageWidth;
            }

            if (!string.IsNullOrEmpty(tab.OutputOptions.RtfOutput))
            {
                // Line breaks in the stored RTF output are replaced with nothing.
                tab.OutputOptions.RtfOutput = tab.OutputOptions.RtfOutput.RemoveLineBreaks(string.Empty);
            }

            // Search tokens of the FacebookSearch filter type are dropped from every tab that
            // passes through here.
            tab.InputOptions.SearchTokens.RemoveAll(s => s.FilterType == FilterType.FacebookSearch);
        }

        /// <summary>
        ///     Reads an object and attempts to populate it with stored data.
        /// </summary>
        /// <param name="obj">
        ///     The object to populate.
        /// </param>
        public void ReadObject(IPreservable obj)
        {
            // Grab the tab passed in and get its working directory.
            var tab = (UserTab)obj;
            var workingDirectory = tab.GeneralOptions.WorkingDirectory;
            var file = FileIo.FormatTabFilePath(workingDirectory, tab.GeneralOptions.Username, FileIo.TabDetailsFilename, FileIo.XmlExtension);

            // If the file does not exist, write it with the default values.
            if (!System.IO.File.Exists(file))
            {
                // A tab without a file gets one written from its current values, and UpdateTab
                // does not run on this path.
                this.WriteObject(tab);
                return;
            }

            // Read the tab object from disk.
            tab.ReadObject(file);
            // tab.ReadObject overwrites the tab from the file, so the working directory the caller
            // set is put back and the file's value is discarded.
            tab.GeneralOptions.WorkingDirectory = workingDirectory;

            UpdateTab(tab, applicationController.MainController.GlobalOptions.Playback.OutputImageLocation, applicationController.MainController.GlobalOptions.Playback);
        }

        /// <summary>
        ///     Attempts to write an object.
        /// </summary>
        /// <param name="obj">
        ///     The object to write.
        /// </param>
        public void WriteObject(IPreservable obj)
        {
            // Grab the tab and format it's ticker options, set it's target path and write it to the target path.
            var tab = (UserTab)obj;
            FileIo.TryCreatePath(tab.GeneralOptions.WorkingDirectory);
            // The spacer is wrapped only while it is written and unwrapped straight after, so the
            // value in memory stays plain. For example, "ab" is written as "|ab|" and reads back
            // as "ab" after UpdateTab.
            tab.PlaybackOptions.PostSpacer = FormatSpacer(tab.PlaybackOptions.PostSpacer);
            tab.WriteObject(FileIo.FormatTabFilePath(tab.GeneralOptions.WorkingDirectory, tab.GeneralOptions.Username, FileIo.TabDetailsFilename, FileIo.XmlExtension));
            tab.PlaybackOptions.PostSpacer = RemoveSpacerFormat(tab.PlaybackOptions.PostSpacer);
        }

        private static string FormatSpacer(string postSpacer)
        {
            if (string.IsNullOrEmpty(postSpacer))
            {
                return string.Empty;
            }

            postSpacer = postSpacer.Insert(0, "|");
            postSpacer += "|";

            return postSpacer;
        }

        private static string RemoveSpacerFormat(string postSpacer)
        {
            if (string.IsNullOrEmpty(postSpacer))
            {
                return string.Empty;
            }

            // Drops the last character and then the first, undoing FormatSpacer: "|ab|" gives
            // "ab".
            return postSpacer.Remove(postSpacer.Length - 1, 1).Remove(0, 1);
        }
    }
}
