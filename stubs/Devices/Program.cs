// Starts a device stand-in and prints each command it receives:
//   mono DeviceStandIns.exe lyric <port>
//   mono DeviceStandIns.exe channelbox <port> [scenes.xml]
//   mono DeviceStandIns.exe quaveza <port>
using System;
using System.Threading;

namespace DeviceStandIns
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: DeviceStandIns lyric <port> | channelbox <port> [scenes.xml] | quaveza <port>");
                return 1;
            }

            var port = int.Parse(args[1]);
            LineServer server;
            if (args[0] == "lyric") server = new LyricStandIn(port);
            else if (args[0] == "quaveza") server = new QuaveZaStandIn(port);
            else server = new ChannelBoxStandIn(port, args.Length > 2 ? args[2] : null);

            server.Log = Console.Out;
            Console.WriteLine("{0} stand-in listening on 127.0.0.1:{1}", args[0], server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
