using System;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using DeviceStandIns;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Lyric.Commands;
using Renlerix.Enterprise.Automation.Lyric.Devices;
using Renlerix.Enterprise.SocialMedia.Licensing;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.Playback;
using Shout.Tests.SocialMedia;
using Xunit;

namespace Shout.Tests.Playback
{
    public class GpiPlaybackTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void DsrPinPlaysTheNextPostAndCtsPinStops()
        {
            using (var lyric = new LyricStandIn(0))
            {
                var device = new LyricDevice { Name = "Lyric" };
                using (var window = PlaybackSession.Start(LicenseType.Full, Tuple.Create((Device)device, lyric.Port)))
                {
                    // From here on the test uses the instance the device manager holds under the
                    // new device's id, not the object built above.
                    device = (LyricDevice)DeviceManager.Instance.GetDeviceFromId(device.DeviceId);
                    var page = PlaybackSession.AddTab(window, device, PlaybackSession.Options("7", AdvanceType.Manually), SceneType.Page, "first post", "second post");
                    page.Controller.LoadPlayback();
                    Assert.True(ShoutSession.WaitFor(page.CanPlay));
                    page.Controller.StartPlayback();
                    // The first play must have written the first post into the Message field, and
                    // the page must accept another play, before any pin is changed.
                    Assert.True(ShoutSession.WaitFor(() => lyric.Commands.Contains(UpdateTemplateOrNodeCommand.Format("7", "Message", "first post")) && page.CanPlay()));

                    var pins = new SerialPins();
                    // The DSR change is expected to send a second play command, so Aired must find
                    // both posts on air.
                    PinChanged(pins, "Dsr", SerialPinChange.DsrChanged);
                    Assert.True(ShoutSession.WaitFor(() => LyricPlaybackTests.Aired(lyric, "first post", "second post").Count == 2));
                    Assert.True(ShoutSession.WaitFor(page.CanStop));
                    PinChanged(pins, "Cts", SerialPinChange.CtsChanged);
                    Assert.True(ShoutSession.WaitFor(() => lyric.Commands.Contains(StopMessageCommand.Format("7"))));
                    PlaybackSession.Disconnect(device);
                }
            }
        }

        /// <summary>
        /// Mono raises no PinChanged event and reads no pins of a pseudo terminal, so the test is
        /// the serial port: its pins hold the given signal and GpiController's handler is called.
        /// </summary>
        private static void PinChanged(SerialPins pins, string signal, SerialPinChange change)
        {
            var port = new SerialPort("GPI");
            var signalType = typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialSignal");
            // The signal enum is internal, so its value is parsed by name; "Dsr" and "Cts" must
            // match its member names.
            pins.Signals = Enum.Parse(signalType, signal);
            // Replacing the private stream and the open flag makes the port report itself open and
            // send signal reads to the proxy, without opening any device.
            typeof(SerialPort).GetField("stream", Private).SetValue(port, pins.GetTransparentProxy());
            typeof(SerialPort).GetField("is_open", Private).SetValue(port, true);
            typeof(GpiController).GetField("_serialPort", Private).SetValue(GpiController.Instance, port);

            // SerialPinChangedEventArgs has no public constructor, so the non-public binding flags
            // are needed to create it.
            var args = (SerialPinChangedEventArgs)Activator.CreateInstance(typeof(SerialPinChangedEventArgs), Private, null, new object[] { change }, null);
            typeof(GpiController).GetMethod("SerialPortPinChanged", Private).Invoke(GpiController.Instance, new object[] { port, args });
        }

        /// <summary>The serial stream behind the port: GetSignals answers the pins that are held.</summary>
        private class SerialPins : RealProxy
        {
            public SerialPins() : base(typeof(SerialPort).Assembly.GetType("System.IO.Ports.ISerialStream")) { }

            public object Signals { get; set; }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                // Every call on the proxied stream succeeds: GetSignals returns the held signals,
                // and any other method returns null with no out arguments.
                return new ReturnMessage(call.MethodName == "GetSignals" ? Signals : null, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
