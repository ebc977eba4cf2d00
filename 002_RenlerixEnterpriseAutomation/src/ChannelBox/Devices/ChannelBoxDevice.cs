using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Renlerix.ChannelBox.Scene.Objects;
using Renlerix.Enterprise.Automation.ChannelBox.Commands;
using Renlerix.Enterprise.Automation.Devices;
using MivaTro.Enterprise.Infrastructure.Resources;
using MivaTro.Enterprise.Infrastructure.Xml;

namespace Renlerix.Enterprise.Automation.ChannelBox.Devices
{
    /// <summary>
    /// A ChannelBox playout device. Its scenes are asked for on every connect; commands go over
    /// the same text connection as the other devices.
    /// </summary>
    [Description("ChannelBox")]
    [ResourceName("ChannelBoxText")]
    [ResourceImageName("channel_box")]
    public class ChannelBoxDevice : Device
    {
        private readonly List<Scene> scenes = new List<Scene>();

        /// <summary>
        /// A copy of the scenes last read from the device, so callers may enumerate it while a
        /// reconnect replaces them.
        /// </summary>
        public IEnumerable<Scene> Scenes
        {
            get
            {
                lock (ElementsLock)
                {
                    return scenes.ToList();
                }
            }
        }

        public override CommandResult Execute(string command)
        {
            return Execute(command, 1);
        }

        /// <summary>
        /// A reply of "*" counts as success, an empty reply as no response, "NonExistent" as a
        /// missing scene and anything else as an invalid response.
        /// </summary>
        public override CommandResult Execute(string command, int numResponses)
        {
            if (!Connection.Enabled)
            {
                return CommandResult.AutomationNotConnected;
            }

            switch (Connection.GetResponse(command, numResponses))
            {
                case "*":
                    return CommandResult.Success;

                case "":
                    return CommandResult.NoResponse;

                case "NonExistent":
                    return CommandResult.SceneDoesNotExist;

                default:
                    return CommandResult.InvalidResponse;
            }
        }

        /// <summary>
        /// Runs after every connect. Without a connection, or when the device does not answer, the
        /// scenes read before are kept.
        /// </summary>
        protected override void RefreshElements()
        {
            if (!Connected)
            {
                return;
            }

            var response = Connection.GetResponse(ListScenesCommand.Format());
            if (response == string.Empty)
            {
                return;
            }

            try
            {
                using (var stream = new MemoryStream(Connection.Encoding.GetBytes(response)))
                {
                    var newScenes = stream.ReadObject<List<Scene>>();
                    lock (ElementsLock)
                    {
                        scenes.Clear();
                        scenes.AddRange(newScenes);
                    }
                }
            }
            catch (Exception ex)
            {
                DeviceManager.Instance.Log(string.Format("{0} sent an unreadable scene list", Name), ex);
                return;
            }

            RaiseElementsChanged();
        }
    }
}
