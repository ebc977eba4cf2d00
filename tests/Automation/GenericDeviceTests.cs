/*
 * Tests GenericDevice against plain TCP listeners on loopback. The tests cover three cases: the
 * terminator is appended and the reply is read up to it; a command still goes out after the thread
 * waiting on the previous reply was aborted; and text is sent as is with neither terminator nor
 * waiting. Each server thread accepts one client and records its bytes. Those bytes are complete
 * only after Disconnect closes the link.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Renlerix.Enterprise.Automation.Devices;
using Xunit;

namespace Shout.Tests.Automation
{
    public class GenericDeviceTests
    {
        /// <summary>A device on a TCP port: reads until the link closes, answering "OK" ETX to each ETX when asked to.</summary>
        private static string Serve(TcpListener listener, bool answer)
        {
            // Only one client is accepted, so each test connects once.
            using (var client = listener.AcceptTcpClient())
            {
                var stream = client.GetStream();
                var text = new StringBuilder();
                int value;
                // ReadByte returns -1 when the peer closes, which ends the loop, so the text
                // returned is whatever arrived before the device disconnected.
                while ((value = stream.ReadByte()) >= 0)
                {
                    text.Append((char)value);
                    // Byte 3 is the ASCII ETX that the "<ETX>" terminator sends. Answering "OK"
                    // plus ETX gives GetResponse a reply it can stop reading at.
                    if (answer && value == 3)
                        stream.Write(new byte[] { (byte)'O', (byte)'K', 3 }, 0, 3);
                }
                return text.ToString();
            }
        }

        [Fact]
        public void SendsTextWithItsTerminatorAndReadsTheReplyUpToIt()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string sent = null;
            var device = new GenericDevice { Name = "Router", Terminator = "<ETX>" };
            // The server thread writes sent, and the test reads it only after Join, which orders
            // the write before the read.
            var server = new Thread(() => sent = Serve(listener, true));
            server.Start();

            AutomationTestHelper.Connect(device, ((IPEndPoint)listener.LocalEndpoint).Port);
            // The reply comes back without its terminator.
            Assert.Equal("OK", device.GetResponse("HELLO"));
            device.Disconnect();
            server.Join();
            // HELLO went out followed by the ETX byte that "<ETX>" stands for.
            Assert.Equal("HELLO\u0003", sent);
            listener.Stop();
        }

        // Playback stops a post by aborting its thread, also while that thread waits for the
        // device's reply; the next command (the Stop) still goes out. This device answers nothing,
        // so the first command is still waiting when its thread is aborted.
        [Fact]
        public void CommandAfterAThreadAbortedWhileWaitingStillGoesOut()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = new StringBuilder();
            // This server never answers, so PLAY stays waiting for a reply.
            var server = new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    int value;
                    while ((value = stream.ReadByte()) >= 0)
                        lock (received) received.Append((char)value);
                }
            }) { IsBackground = true };
            server.Start();
            var device = AutomationTestHelper.Connect(new GenericDevice { Name = "Router", Terminator = "<ETX>" }, ((IPEndPoint)listener.LocalEndpoint).Port);
            // The server thread and this check both use received, so they share its lock.
            Func<string, bool> got = text => { lock (received) return received.ToString().Contains(text); };

            var playing = new Thread(() => device.GetResponse("PLAY"));
            playing.Start();
            Assert.True(SpinWait.SpinUntil(() => got("PLAY\u0003"), 5000));
            // The test waits until PLAY has reached the server and then a little longer, so the
            // thread is inside its wait for the reply when it is aborted.
            Thread.Sleep(200);
            playing.Abort();
            // Join makes sure the aborted thread has ended before STOP is sent.
            playing.Join();
            // STOP gets a 200 ms timeout and runs on a background thread, since nothing will
            // answer it.
            var stopping = new Thread(() => device.GetResponse("STOP", TimeSpan.FromMilliseconds(200))) { IsBackground = true };
            stopping.Start();
            Assert.True(SpinWait.SpinUntil(() => got("STOP\u0003"), 5000));

            // Disconnect closes the link, which ends the server's read loop and lets both joins
            // return.
            device.Disconnect();
            stopping.Join();
            server.Join();
            listener.Stop();
        }

        [Fact]
        public void WithoutTerminatorOrWaitingTheTextGoesAsItIs()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string sent = null;
            // Name and Terminator are not set here; with AddTerminator false nothing is appended
            // anyway.
            var device = new GenericDevice { AddTerminator = false, WaitForResponse = false };
            var server = new Thread(() => sent = Serve(listener, false));
            server.Start();

            AutomationTestHelper.Connect(device, ((IPEndPoint)listener.LocalEndpoint).Port);
            // With WaitForResponse false, Execute returns Success even though the server never
            // replies.
            Assert.Equal(CommandResult.Success, device.Execute("RAW"));
            device.Disconnect();
            server.Join();
            // Exactly the text arrives, with no terminator byte.
            Assert.Equal("RAW", sent);
            listener.Stop();
        }
    }
}
