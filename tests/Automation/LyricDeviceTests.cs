/*
 * Holds AutomationTestHelper, which the other device tests use to connect a device to a local
 * server, and tests LyricDevice against a LyricStandIn. The first test sends every Lyric command
 * with the reply count its command class declares, then checks the state the server recorded. The
 * second test checks the results for a disconnected device, a refused line, and a command that
 * waits for more replies than arrive.
 */
using System;
using System.IO;
using DeviceStandIns;
using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Commands;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using Xunit;

namespace Shout.Tests.Automation
{
    public static class AutomationTestHelper
    {
        /// <summary>Devices log through DeviceManager.Instance, so one manager must exist.</summary>
        public static void EnsureManager()
        {
            // A manager is created only when Instance is null, using a temp file and GenericDevice
            // as its only type.
            if (DeviceManager.Instance == null)
                new DeviceManager(Path.GetTempFileName(), new[] { typeof(GenericDevice) });
        }

        /// <summary>
        /// Points the device's outgoing connection at loopback and the given port, connects, and
        /// fails the test with the device's Description if it is not connected. It returns the same
        /// device so calls can be chained.
        /// </summary>
        public static T Connect<T>(T device, int port) where T : Device
        {
            EnsureManager();
            // The cast requires an OutgoingNetworkConnection; any other connection type throws
            // InvalidCastException.
            var connection = (OutgoingNetworkConnection)device.Connection;
            connection.Address = "127.0.0.1";
            connection.Port = port;
            device.Connect();
            Assert.True(device.Connected, device.Description);
            return device;
        }
    }

    public class LyricDeviceTests
    {
        [Fact]
        public void EachLyricCommandComesBackSuccess()
        {
            using (var lyric = new LyricStandIn(0))
            {
                var device = AutomationTestHelper.Connect(new LyricDevice { Name = "Lyric" }, lyric.Port);
                // Each entry pairs a formatted command with the number of replies to wait for;
                // PauseReleaseForScene uses a literal 1.
                var commands = new[]
                {
                    Tuple.Create(SelectFrameBufferCommand.Format(FrameBufferType.Fb2), SelectFrameBufferCommand.NumberOfResponses),
                    Tuple.Create(LoadMessageFromIdCommand.Format("7", FrameBufferType.Fb2), LoadMessageFromIdCommand.NumberOfResponses),
                    Tuple.Create(UpdateFieldCommand.Format("7", "Title", "Hello"), UpdateFieldCommand.NumberOfResponses),
                    Tuple.Create(PlayGenericMessageCommand.Format(FrameBufferType.Fb2), PlayGenericMessageCommand.NumberOfResponses),
                    Tuple.Create(UpdateTemplateOrNodeCommand.Format("7", "Name", "Ann"), UpdateTemplateOrNodeCommand.NumberOfResponses),
                    Tuple.Create(UpdateGraphicCommand.Format("7", "Logo", "C:\\a.png"), UpdateGraphicCommand.NumberOfResponses),
                    Tuple.Create(UpdateTextureCommand.Format("7", "Cube", "Face", "1", "C:\\b.png"), UpdateTextureCommand.NumberOfResponses),
                    Tuple.Create(UpdateDirectoryCommand.Format("C:\\Messages\\"), UpdateDirectoryCommand.NumberOfResponses),
                    Tuple.Create(LoadMessageFromPathCommand.Format("C:\\Messages\\7.lyr"), LoadMessageFromPathCommand.NumberOfResponses),
                    Tuple.Create(PlaySpecificMessageCommand.Format("7"), PlaySpecificMessageCommand.NumberOfResponses),
                    Tuple.Create(ActivateTransitionCommand.Format("7", "Effect Out"), ActivateTransitionCommand.NumberOfResponses),
                    Tuple.Create(PauseReleaseForSceneCommand.Format("7"), 1),
                    Tuple.Create(StopMessageCommand.Format("7"), StopMessageCommand.NumberOfResponses),
                    Tuple.Create(EraseSceneFromCanvasCommand.Format("7"), EraseSceneFromCanvasCommand.NumberOfResponses),
                    Tuple.Create(ClearOutputCommand.Format(), ClearOutputCommand.NumberOfResponses),
                    Tuple.Create(ClearCanvasCommand.Format(), ClearCanvasCommand.NumberOfResponses),
                    Tuple.Create(ExecuteEmbeddedMacroCommand.Format(), ExecuteEmbeddedMacroCommand.NumberOfResponses),
                };

                // A wrong reply count would hand a command's second "*" to the next one.
                foreach (var command in commands)
                    Assert.Equal(CommandResult.Success, device.Execute(command.Item1, command.Item2));

                // The server recorded one line per command, so no command was split or merged.
                Assert.Equal(commands.Length, lyric.Commands.Count);
                Assert.Equal(2, lyric.FrameBuffer);
                // LoadedMessages is indexed by frame buffer: message 7 was loaded into Fb2, which
                // is index 2.
                Assert.Equal("7", lyric.LoadedMessages[2]);
                // Message 7 appears exactly once, across both play commands.
                Assert.Equal(new[] { "7" }, lyric.PlayedMessages);
                // The field is keyed as message id, backslash, field name, and holds the value
                // with the prefix shown.
                Assert.Equal("\\uc1 Hello", lyric.Fields["7\\Title"]);
                device.Disconnect();
                // Disconnect returns the status to NotConnected.
                Assert.Equal(StatusType.NotConnected, device.Status);
            }
        }

        [Fact]
        public void RefusedLineGivesInvalidResponseAndAMissingReplyNoResponse()
        {
            using (var lyric = new LyricStandIn(0))
            {
                var device = new LyricDevice();
                // Before connecting, Execute returns AutomationNotConnected instead of sending.
                Assert.Equal(CommandResult.AutomationNotConnected, device.Execute(ClearOutputCommand.Format()));

                AutomationTestHelper.Connect(device, lyric.Port);
                // The server refuses this line, which gives InvalidResponse.
                Assert.Equal(CommandResult.InvalidResponse, device.Execute("X\\\\"));
                // A refused line gets one reply, so a command that waits for two times out.
                Assert.Equal(CommandResult.NoResponse, device.Execute("X\\\\", 2));
                // The timed-out command has left the queue, so the next reply goes to the next command.
                Assert.Equal(CommandResult.Success, device.Execute(ClearOutputCommand.Format()));
                device.Disconnect();
            }
        }
    }
}
