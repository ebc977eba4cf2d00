/*
 * Tests incoming network and serial GPI connections. The test class itself is the
 * ICommandProcessor given to AutomationManager. It records each command and answers "DONE " plus
 * the command, so one test can check that each line a TCP client writes reaches the processor and
 * that its reply comes back as a line. The other test checks that a taken port and a missing
 * serial port each leave the connection disabled with an error status.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Renlerix.Enterprise.Automation.Automation;
using Renlerix.Enterprise.Automation.Automation.Connections;
using Xunit;

namespace Shout.Tests.Automation
{
    public class IncomingConnectionTests : ICommandProcessor
    {
        /// <summary>
        /// Commands in arrival order, filled by ProcessCommand.
        /// </summary>
        private readonly List<string> processed = new List<string>();

        /// <summary>
        /// GPI pin changes are ignored in these tests.
        /// </summary>
        void ICommandProcessor.PinChanged(int pin)
        {
        }

        string ICommandProcessor.ProcessCommand(string command)
        {
            processed.Add(command);
            return "DONE " + command;
        }

        [Fact]
        public void EachLineGoesToTheProcessorAndItsReplyComesBack()
        {
            // The manager gets a settings path and this class as its processor, and the connection
            // is added to it before being enabled.
            var manager = new AutomationManager(Path.GetTempFileName(), this);
            var connection = new IncomingNetworkConnection { Port = FreePort() };
            var received = new List<string>();
            // The event passes the connection, whose LastCommand holds the command just processed.
            manager.IncomingCommandReceived += item => received.Add(item.LastCommand.Command);
            manager.IncomingConnections.Add(connection);
            connection.Enable();
            // Enable starts listening at once, so the status reads WaitingForConnection before any
            // client connects.
            Assert.Equal(StatusType.WaitingForConnection, connection.Status);

            using (var client = new TcpClient("127.0.0.1", connection.Port))
            {
                var stream = client.GetStream();
                var writer = new StreamWriter(stream) { AutoFlush = true };
                var reader = new StreamReader(stream);
                // Both commands go in one write separated by CRLF. They are still processed
                // separately, and each reply comes back as its own line, in order.
                writer.Write("PLAY 1\r\nSTOP\r\n");
                Assert.Equal("DONE PLAY 1", reader.ReadLine());
                Assert.Equal("DONE STOP", reader.ReadLine());
            }

            Assert.Equal(new[] { "PLAY 1", "STOP" }, processed);
            Assert.Equal(new[] { "PLAY 1", "STOP" }, received);
            // LastCommand keeps only the latest pair, so after two commands it holds STOP's reply.
            Assert.Equal("DONE STOP", connection.LastCommand.Response);
            connection.Disable();
            Assert.Equal(StatusType.Disabled, connection.Status);
            Assert.False(connection.Enabled);
        }

        [Fact]
        public void PortInUseAndMissingSerialPortAreReported()
        {
            new AutomationManager(Path.GetTempFileName(), this);
            // Holding a listener on the port makes it taken when the connection tries to use it.
            var listener = new TcpListener(IPAddress.Any, 0);
            listener.Start();
            try
            {
                var connection = new IncomingNetworkConnection { Port = ((IPEndPoint)listener.LocalEndpoint).Port };
                connection.Enable();
                // A taken port gives PortInUseError, and the connection does not stay enabled.
                Assert.Equal(StatusType.PortInUseError, connection.Status);
                Assert.False(connection.Enabled);
            }
            finally
            {
                listener.Stop();
            }

            // A port name that does not exist gives ConnectionError, and Enable does not throw.
            var gpi = new IncomingSerialGpiConnection { PortName = "/dev/no-such-port" };
            gpi.Enable();
            Assert.Equal(StatusType.ConnectionError, gpi.Status);
            Assert.False(gpi.Enabled);
        }

        /// <summary>
        /// Asks the system for a free port and releases it straight away so the connection can bind
        /// to it.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
