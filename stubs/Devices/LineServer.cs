// Stand-in device base (the Lyric and ChannelBox devices can't be had here): a TCP server on
// 127.0.0.1 that reads the CR LF command lines a device receives, keeps each one, answers it with
// the lines that Answer returns and writes it to Log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIns
{
    public abstract class LineServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private readonly List<string> commands = new List<string>();

        /// <summary>Port 0 takes a free port; Port then tells which.</summary>
        protected LineServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get; private set; }

        /// <summary>A copy of every line received so far, in order.</summary>
        public List<string> Commands
        {
            get { lock (commands) return new List<string>(commands); }
        }

        public TextWriter Log { get; set; }

        public void Dispose()
        {
            listener.Stop();
            lock (clients)
            {
                clients.ForEach(client => client.Close());
            }
        }

        protected abstract IEnumerable<string> Answer(string command);

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    lock (clients)
                    {
                        clients.Add(client);
                    }
                    new Thread(Serve) { IsBackground = true }.Start(client);
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        private void Serve(object value)
        {
            try
            {
                var stream = ((TcpClient)value).GetStream();
                var reader = new StreamReader(stream, Encoding.Default);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    IEnumerable<string> answers;
                    lock (commands)
                    {
                        commands.Add(line);
                        if (Log != null) Log.WriteLine(line);
                        answers = Answer(line);
                    }
                    foreach (var answer in answers)
                    {
                        var bytes = Encoding.Default.GetBytes(answer + "\r\n");
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch (Exception)
            {
                // The client or the server closed.
            }
        }
    }
}
