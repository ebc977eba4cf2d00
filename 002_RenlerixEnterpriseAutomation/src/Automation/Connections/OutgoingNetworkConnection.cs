/*
 * TCP implementation of OutgoingConnection. Enable connects a fresh TcpClient and starts a
 * SocketAsyncEventArgs receive loop. That loop appends bytes to a buffer, cuts them into frames at
 * the current Delimiter and passes each frame to OnResponseReceived. Sends append Terminator and
 * check the socket first, reconnecting through Disable and Enable at most once per second. Disable
 * marks the connection Disconnecting, so the zero-byte completion after close does not trigger a
 * reconnect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Threading;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Properties;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	public class OutgoingNetworkConnection : OutgoingConnection
	{
		private byte[] buffer;
		private TcpClient client;
		private DateTime lastReconnect;

		private Socket socket;

		public OutgoingNetworkConnection()
		{
			Status = StatusType.NotConnected;
			// Created here so socket is non-null before the first Enable.
			client = new TcpClient {SendTimeout = 5000, ReceiveTimeout = 5000};

			socket = client.Client;
			lastReconnect = DateTime.MinValue;
		}

		[ReadOnly(true)]
		public string Address { get; set; }

		public override Image Image
		{
			get { return Resources.network_out; }
		}

		[ColumnWidth(60)]
		[ReadOnly(true)]
		public int Port { get; set; }

		public override string Properties
		{
			get { return Address + ":" + Port; }
		}

		public override string Type
		{
			get { return "Network"; }
		}

		public override void Disable()
		{
			// Setting Disconnecting before closing lets the receive handler tell a deliberate
			// close from a dropped peer.
			Status = StatusType.Disconnecting;
			Thread.Sleep(100);
			client.Close();
			base.Disable();
			Status = StatusType.NotConnected;
		}

		public override void Enable()
		{
			try
			{
				Status = StatusType.Connecting;
				buffer = new byte[0];
				// A closed TcpClient cannot connect again, so each Enable builds a new one.
				client = new TcpClient {SendTimeout = 5000, ReceiveTimeout = 5000};
				client.Connect(Address, Port);
				socket = client.Client;

				var bytes = new byte[socket.ReceiveBufferSize];
				var args = new SocketAsyncEventArgs();
				args.SetBuffer(bytes, 0, socket.ReceiveBufferSize);
				args.Completed += EventArgsCompleted;
				// ReceiveAsync returns false when it finished synchronously. Completed is then not
				// raised, so the handler is queued by hand.
				if (!socket.ReceiveAsync(args))
				{
					ThreadPool.QueueUserWorkItem(_ => EventArgsCompleted(socket, args));
				}

				// Status becomes Connected only after base.Enable runs. Any exception leaves
				// ConnectionError, with its message in Description.
				base.Enable();
				Status = StatusType.Connected;
			}
			catch (Exception ex)
			{
				Status = StatusType.ConnectionError;
				Description = ex.Message;
			}
		}

		protected override bool SendCommandInternal(string command)
		{
			if (AddTerminator)
			{
				command += Terminator;
			}

			var bytes = Encoding.GetBytes(command);
			try
			{
				CheckReconnect();
				// A failed send and a still-closed socket both return false instead of throwing.
				if (socket.Connected)
				{
					socket.Send(bytes);
					return true;
				}

			}
			catch (Exception)
			{
			}

			return false;
		}

		private void CheckReconnect()
		{
			// Runs under CommandQueueLock, which SendCommand already holds. A reconnect drains the
			// queue with empty responses before the new command is queued.
			lock (CommandQueueLock)
			{
				var check = !socket.Connected;
				if (!check)
				{
					// A connected socket that polls readable with no data available is treated as
					// closed by the peer.
					check = socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0;
				}

				if (check)
				{
					Reconnecting = true;
					Reconnect();
					Reconnecting = false;
				}
			}
		}

		private void EventArgsCompleted(object sender, SocketAsyncEventArgs e)
		{
			try
			{
				// Growing the buffer by copying keeps any partial frame from earlier reads. For
				// example, leftover "A" plus "B\r\nC" yields frame "AB" and leftover "C".
				var newBuffer = new byte[buffer.Length + e.BytesTransferred];
				Array.Copy(buffer, newBuffer, buffer.Length);
				Array.Copy(e.Buffer, 0, newBuffer, buffer.Length, e.BytesTransferred);
				buffer = newBuffer;

				// The delimiter is read once per completion, from whichever request is at the head
				// at that moment.
				var delimiter = Encoding.GetBytes(Delimiter);

				while (true)
				{
					var index = IndexOf(buffer, delimiter);
					if (index < 0)
					{
						break;
					}

					var response = new byte[index];
					Array.Copy(buffer, response, index);

					// Bytes after the delimiter become the new buffer.
					newBuffer = new byte[buffer.Length - (index + delimiter.Length)];
					Array.Copy(buffer, index + delimiter.Length, newBuffer, 0, newBuffer.Length);
					buffer = newBuffer;

					OnResponseReceived(response);
				}
			}
			catch (Exception ex)
			{
				DeviceManager.Instance.Log(string.Empty, ex);
			}

			try
			{
				var current = socket;
				// Zero bytes transferred means the peer closed the connection.
				if (e.BytesTransferred == 0 && Enabled && Status != StatusType.Disconnecting)
				{
					CheckReconnect();
				}
				// If a reconnect replaced socket, Enable already started a new receive loop, so
				// this one ends.
				if (Enabled && socket == current && current.Connected && !current.ReceiveAsync(e))
				{
					ThreadPool.QueueUserWorkItem(_ => EventArgsCompleted(current, e));
				}
			}
			catch (Exception ex)
			{
				DeviceManager.Instance.Log(string.Empty, ex);
			}
		}

		private void Reconnect()
		{
			// Reconnects within one second of the last are skipped, leaving the socket as it was.
			if (DateTime.Now > lastReconnect + new TimeSpan(0, 0, 1))
			{
				Disable();
				Enable();
				lastReconnect = DateTime.Now;
			}
		}
	}
}
