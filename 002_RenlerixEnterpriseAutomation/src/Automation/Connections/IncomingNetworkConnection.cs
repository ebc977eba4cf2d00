using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Renlerix.Enterprise.Automation.Properties;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	/// <summary>
	/// Listens on a TCP port; every line a client sends is handed to the command processor and the
	/// reply is written back to that client, ended with CR LF. Commands from all clients are
	/// processed one at a time.
	/// </summary>
	public class IncomingNetworkConnection : IncomingConnection
	{
		private readonly object processLock = new object();
		private readonly List<TcpClient> clients = new List<TcpClient>();
		private TcpListener listener;
		private Stream responseStream;

		public IncomingNetworkConnection()
		{
			Name = Resources.NewIncomingNetworkConnection;
			Status = StatusType.Disabled;
		}

		public override Image Image
		{
			get { return Resources.network_in; }
		}

		public int Port { get; set; }

		public override string Properties
		{
			get { return Port.ToString(); }
		}

		public override void Disable()
		{
			Enabled = false;
			listener.Stop();
			lock (clients)
			{
				foreach (var client in clients)
				{
					client.Close();
				}
				clients.Clear();
			}

			Status = StatusType.Disabled;
			AutomationManager.Instance.Log(string.Format("{0} disabled on port {1}", Name, Port));
		}

		public override void Enable()
		{
			if (Enabled) return;
			try
			{
				listener = new TcpListener(IPAddress.Any, Port);
				listener.Start();
				Enabled = true;
				Status = StatusType.WaitingForConnection;
				new Thread(AcceptClients) {IsBackground = true, Name = Name}.Start();
				AutomationManager.Instance.Log(string.Format("{0} enabled on port {1}", Name, Port));
			}
			catch (SocketException ex)
			{
				Description = ex.Message;
				Status = ex.SocketErrorCode == SocketError.AddressAlreadyInUse ? StatusType.PortInUseError : StatusType.ConnectionError;
				AutomationManager.Instance.Log(string.Format("{0} failed to enable on port {1}", Name, Port), ex, LogLevel.Error);
			}
		}

		protected override void SendResponse(string response)
		{
			var bytes = Encoding.GetBytes(response + "\r\n");
			responseStream.Write(bytes, 0, bytes.Length);
		}

		private void AcceptClients()
		{
			try
			{
				while (Enabled)
				{
					var client = listener.AcceptTcpClient();
					lock (clients)
					{
						clients.Add(client);
					}
					new Thread(ReadClient) {IsBackground = true, Name = Name}.Start(client);
				}
			}
			catch (Exception ex)
			{
				// Stopping the listener ends the blocking accept with an exception.
				if (Enabled) AutomationManager.Instance.Log(Name, ex);
			}
		}

		/// <summary>
		/// Status is Enabled while at least one client is connected and WaitingForConnection
		/// otherwise.
		/// </summary>
		private void ReadClient(object value)
		{
			var client = (TcpClient)value;
			Status = StatusType.Enabled;
			try
			{
				var stream = client.GetStream();
				var reader = new StreamReader(stream, Encoding);
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					lock (processLock)
					{
						responseStream = stream;
						ProcessCommand(line);
					}
				}
			}
			catch (Exception ex)
			{
				if (Enabled) AutomationManager.Instance.Log(Name, ex);
			}

			lock (clients)
			{
				clients.Remove(client);
				client.Close();
				if (Enabled && clients.Count == 0) Status = StatusType.WaitingForConnection;
			}
		}
	}
}
