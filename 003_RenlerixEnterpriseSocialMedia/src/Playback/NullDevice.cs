/*
 * A Device whose Connect and Disconnect do nothing and whose two Execute overloads return
 * CommandResult.Error whatever command or response count they get.
 */
using System;
using Renlerix.Enterprise.Automation.Devices;

namespace Renlerix.Enterprise.SocialMedia.Playback
{
    public class NullDevice : Device
    {
        public NullDevice()
        {
            DeviceId = Guid.Empty;
        }

        public override void Connect()
        {
            // Do Nothing
        }

        public override void Disconnect()
        {
            // Do Nothing
        }

        public override CommandResult Execute(string command)
        {
            return CommandResult.Error;
        }

        public override CommandResult Execute(string command, int numResponses)
        {
            return CommandResult.Error;
        }
    }
}
