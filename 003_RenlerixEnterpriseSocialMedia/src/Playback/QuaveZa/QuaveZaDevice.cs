/*
 * Sends command strings over an outgoing network connection whose address, port and encoding are
 * copied from the given connection information. Execute never waits for a reply.
 */
using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;

namespace Renlerix.Enterprise.SocialMedia.Playback.QuaveZa
{
    public class QuaveZaDevice : Device
    {
        private QuaveZaDevice()
        {
            Connection = new OutgoingNetworkConnection();
        }

        public QuaveZaDevice(ConnectionInformation connectionInformation)
            : this()
        {
            var connection = Connection as OutgoingNetworkConnection;

            // The private constructor creates an OutgoingNetworkConnection, so this cast normally
            // succeeds; if it does not, the address, port and encoding are left unset.
            if (connection == null)
            {
                return;
            }

            connection.Address = connectionInformation.Address;
            connection.Port = connectionInformation.Port;
            connection.Encoding = connectionInformation.Encoding;
        }


        /// <summary>
        /// Delegates to the two-argument overload with one expected response.
        /// </summary>
        public override CommandResult Execute(string command)
        {
            return Execute(command, 1);
        }

        public override CommandResult Execute(string command, int numResponses)
        {
            // Always returns NoResponse; the command is sent and no response is awaited, whatever
            // numResponses is.
            var result = CommandResult.NoResponse;
            Connection.SendCommand(command);
            return result;
        }
    }
}
