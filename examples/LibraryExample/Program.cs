/*
 * Run performs each step in order and returns 0, or returns 1 if the network step receives no
 * command within five seconds; Main hands that value back as the exit code. Program is also the
 * ICommandProcessor given to AutomationManager. Commands received on the incoming connection
 * arrive in ProcessCommand, which stores the line and signals the event that Run waits on. All
 * files are written to the temp folder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MivaTro.Enterprise.Infrastructure.Expressions;
using MivaTro.Enterprise.Infrastructure.Parameters.Deprecated;
using MivaTro.Enterprise.Infrastructure.Settings;
using MivaTro.Enterprise.Infrastructure.TimeCode;
using MivaTro.Enterprise.Infrastructure.Xml;
using Renlerix.ChannelBox.Scene.Graphics;
using Renlerix.ChannelBox.Scene.Properties;
using Renlerix.Enterprise.Automation.Automation;
using Renlerix.Enterprise.Automation.Automation.Connections;
using Renlerix.Enterprise.Automation.Devices;
using Scene = Renlerix.ChannelBox.Scene.Objects.Scene;

namespace LibraryExample
{
    /// <summary>
    /// Runs one public job of each library: an expression, a time code, a parameter list and a
    /// scene saved and loaded, and a line sent by GenericDevice to an incoming network connection.
    /// </summary>
    public class Program : ICommandProcessor
    {
        /// <summary>
        /// Manual-reset and initially unset. ProcessCommand sets it once and Run waits on it.
        /// </summary>
        private readonly ManualResetEvent received = new ManualResetEvent(false);

        /// <summary>
        /// Written on the receiving side before the event is set, and read by Run only after
        /// WaitOne returns true.
        /// </summary>
        private string line;

        public static int Main()
        {
            return new Program().Run();
        }

        void ICommandProcessor.PinChanged(int pin)
        {
        }

        string ICommandProcessor.ProcessCommand(string command)
        {
            this.line = command;
            this.received.Set();
            // The returned text is the processor's reply to the command.
            return "DONE " + command;
        }

        private int Run()
        {
            // The resolver returns 4 for every variable name, so the result is (4 + 2) * 3 = 18.
            var value = new Expression("(${a} + 2) * 3", name => 4m).Evaluate<int>();
            Console.WriteLine("Expression (${a} + 2) * 3 with a = 4: " + value);

            // One second at 25p is 25 frames, and that time code is converted to 59.94i before its
            // frames are printed.
            var code = new TimeCode(FrameRate._25p, "00:00:01.00");
            Console.WriteLine("Time code " + code.Text + " at 25p is " + code.Convert(FrameRate._59_94i).TotalFrames + " frames at 59.94i");

            var settings = Path.Combine(Path.GetTempPath(), "LibraryExample-settings.xml");
            var list = new ParameterList("Show");
            list.Set("Title", "Hello");
            list.Set("Count", 3);
            SettingsManager.UpdateSettings(settings, "Show", list);
            // The list is read back through a new SettingsFile on the same path, not from the
            // object in memory.
            var loadedList = new SettingsFile(settings).GetSettings<ParameterList>("Show");
            Console.WriteLine("Parameter list reloaded: Title = " + loadedList.GetString("Title") + ", Count = " + loadedList.GetInteger("Count"));

            var sceneFile = Path.Combine(Path.GetTempPath(), "LibraryExample-scene.xml");
            var scene = new Scene { Name = "Lower third" };
            var text = new _2dTemplateObject { Name = "Title", Text = "Hello" };
            scene.Canvas.AddSceneObject(text);
            // The keyframes at frames 0 and 10 set X to 0 and 100. The query below at frame 5
            // falls between them.
            var action = text.CreateAction("In");
            action.AddKeyframe(new TimeCode(0, FrameRate._25p)).SetValue(PropertyType.X, 0);
            action.AddKeyframe(new TimeCode(10, FrameRate._25p)).SetValue(PropertyType.X, 100);
            scene.WriteObject(sceneFile);
            Scene loadedScene;
            using (var stream = File.OpenRead(sceneFile))
            {
                loadedScene = stream.ReadObject<Scene>();
            }

            var loadedText = (_2dTemplateObject)loadedScene.FindSceneObject("Title");
            var x = loadedText.FindAction("In").GetInterpolatedValue<int>(new TimeCode(5, FrameRate._25p), PropertyType.X);
            Console.WriteLine("Scene reloaded: " + loadedScene.Name + ", " + loadedText.Name + " says " + loadedText.Text + ", X at frame 5 = " + x);

            // The new manager isn't stored, because it is reached afterwards through
            // AutomationManager.Instance.
            new AutomationManager(Path.Combine(Path.GetTempPath(), "LibraryExample-automation.xml"), this);
            new DeviceManager(Path.Combine(Path.GetTempPath(), "LibraryExample-devices.xml"), new[] { typeof(GenericDevice) });
            var incoming = new IncomingNetworkConnection { Port = FreePort() };
            AutomationManager.Instance.IncomingConnections.Add(incoming);
            incoming.Enable();
            var device = new GenericDevice { Name = "Generic" };
            // The cast expects GenericDevice's default connection to be an
            // OutgoingNetworkConnection.
            var outgoing = (OutgoingNetworkConnection)device.Connection;
            outgoing.Address = "127.0.0.1";
            outgoing.Port = incoming.Port;
            device.Connect();
            var reply = device.GetResponse("PLAY 1");
            // Waits up to 5000 ms. On a timeout, Run returns 1 before disconnecting or disabling
            // the connection.
            if (!this.received.WaitOne(5000))
            {
                Console.WriteLine("No line received");
                return 1;
            }

            Console.WriteLine("Command processor received: " + this.line + ", GenericDevice got back: " + reply);
            device.Disconnect();
            incoming.Disable();
            return 0;
        }

        private static int FreePort()
        {
            // Binding to port 0 lets the OS choose a free port. The listener is stopped again so
            // IncomingNetworkConnection can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
