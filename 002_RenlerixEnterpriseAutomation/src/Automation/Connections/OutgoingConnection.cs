/*
 * Base class for connections that send text commands and match incoming frames to the requests
 * that asked for them. Commands sent with an IResponseClient join a FIFO queue guarded by
 * CommandQueueLock. The head entry decides which Delimiter subclasses use to split incoming bytes,
 * and its timeout starts only once it reaches the head. Subclasses call OnResponseReceived per
 * frame, which feeds the head client and dequeues it once it has all its responses. GetData and
 * GetResponse block until the head client is satisfied, times out or is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Resources;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	public abstract class OutgoingConnection : AutomationConnection
	{
		/// <summary>
		/// Guards commandQueue and Delimiter changes. Subclasses take it as well, and Monitor
		/// reentrancy lets the same thread nest it.
		/// </summary>
		protected readonly object CommandQueueLock;
		/// <summary>
		/// Holds the head client's delimiter while the queue has entries, otherwise Terminator.
		/// </summary>
		protected string Delimiter;
		private readonly Queue<CommandData> commandQueue;
		private string terminator;

		protected OutgoingConnection()
		{
			Encoding = Encoding.Default;
			terminator = "\r\n";
			AddTerminator = true;
			Delimiter = Terminator;
			ShouldRaiseCommandEvents = true;
			commandQueue = new Queue<CommandData>();
			CommandQueueLock = new object();
		}

		public event Action<OutgoingConnection, CommandData> CommandSent;
		public event Action<OutgoingConnection, CommandData> ResponseReceived;

		[XmlIgnore]
		public bool AddTerminator { get; set; }

		[ResourceName("ConnectOnStartupText")]
		public override bool EnableOnStartup
		{
			get { return base.EnableOnStartup; }
			set { base.EnableOnStartup = value; }
		}

		[XmlIgnore]
		public override string Name
		{
			get { return base.Name; }
			set
			{
				base.Name = value;
			}
		}

		[XmlIgnore]
		public bool Reconnecting { get; set; }

		[ColumnWidth(350)]
		public override StatusType Status
		{
			get { return base.Status; }
			protected set { base.Status = value; }
		}

		[XmlIgnore]
		public string Terminator
		{
			get { return terminator; }
			set
			{
				terminator = value;
				// While requests are queued, the head client's delimiter stays in force. The new
				// terminator takes effect once the queue empties.
				if (commandQueue.Count == 0)
				{
					Delimiter = terminator;
				}
			}
		}

		[ColumnWidth(120)]
		[ResourceName("AddressPortText")]
		public abstract override string Properties { get; }

		[XmlAttribute]
		public abstract string Type { get; }

		[XmlIgnore]
		private bool ShouldRaiseCommandEvents { get; set; }

		private TimeSpan Timeout
		{
			// Default wait of 12 seconds, counted from when a request reaches the head of the
			// queue.
			get { return new TimeSpan(0, 0, 12); }
		}

		public override void Disable()
		{
			base.Disable();

			lock (CommandQueueLock)
			{
				// Each pending request gets BeginTimeout and an empty response. Callers blocked in
				// WaitForResponse then return empty data instead of waiting out the timeout.
				while (commandQueue.Count > 0)
				{
					var responseClient = commandQueue.Dequeue().Client;
					responseClient.BeginTimeout();
					responseClient.ReceiveResponse(new byte[0]);
				}
			}
		}

		public virtual byte[] GetData(string command, string delimiter)
		{
			return GetData(command, delimiter, Timeout);
		}

		public virtual byte[] GetData(string command, string delimiter, TimeSpan timeout)
		{
			var cancel = false;
			return GetData(command, delimiter, timeout, ref cancel, 1);
		}

		public virtual byte[] GetData(string command, string delimiter, TimeSpan timeout, ref bool cancel, int numResponses)
		{
			var responseClient = new ResponseClient(delimiter, timeout, numResponses);
			SendCommand(command, responseClient);

			// A request made while disabled returns an empty array at once.
			if (!Enabled) return new byte[0];

			// Other response-bearing sends spin in SendCommand until this flag clears, so only one
			// blocking request runs at a time.
			WaitingForResponse = true;
			try
			{
				responseClient.WaitForResponse(ref cancel, this);
			}
			finally
			{
				WaitingForResponse = false;
			}

			// Only the last frame is returned, so with numResponses 3 the third frame comes back.
			// ResponseClient pads with an empty array when too few frames arrived, so a timeout
			// yields zero bytes.
			return responseClient.Response.Last();
		}

		private bool WaitingForResponse { get; set; }

		public string GetResponse(string command, int numResponses)
		{
			var response = GetData(command, Delimiter, Timeout, numResponses);
			return Encoding.GetString(response);
		}

		private byte[] GetData(string command, string delimiter, TimeSpan timeout, int numResponses)
		{
			var cancel = false;
			return GetData(command, delimiter, timeout, ref cancel, numResponses);
		}

		public virtual string GetResponse(string command)
		{
			return GetResponse(command, 1);
		}

		public virtual string GetResponse(string command, string delimiter)
		{
			var response = GetData(command, delimiter, Timeout);
			return Encoding.GetString(response);
		}

		public virtual string GetResponse(string command, TimeSpan timeout)
		{
			var response = GetData(command, Delimiter, timeout);
			return Encoding.GetString(response);
		}

		public virtual string GetResponse(string command, TimeSpan timeout, ref bool cancel)
		{
			var response = GetData(command, Delimiter, timeout, ref cancel, 1);
			return Encoding.GetString(response);
		}

		public bool SendCommand(string command)
		{
			// Nothing is queued here, so a reply counts as unsolicited unless some queued request
			// is at the head.
			var success = SendCommandInternal(command);
			if (success)
			{
				var commandData = new CommandData(Name, command);
				RaiseCommandSent(commandData);
			}
			return success;
		}

		public virtual bool SendCommand(string command, IResponseClient client)
		{
			// Polls every 500 ms while a blocking GetData is waiting.
			while (WaitingForResponse)
			{
				Thread.Sleep(500);
			}

			// Sending and enqueuing under one lock keeps queue order equal to send order, which
			// head-only matching relies on.
			lock (CommandQueueLock)
			{
				var success = SendCommandInternal(command);
				if (success)
				{
					var commandData = new CommandData(Name, command, client);
					client.Timedout += ClientTimedout;
					commandQueue.Enqueue(commandData);
					// If this entry is now the head, its delimiter becomes active and its timeout
					// starts.
					UpdateNextClient();
					RaiseCommandSent(commandData);
				}

				return success;
			}
		}

		protected abstract bool SendCommandInternal(string command);

		protected int IndexOf(byte[] response, byte[] delimiter)
		{
			// Returns the first match, or -1 when there is none. For delimiter "\r\n" and bytes
			// "OK\r\n" the result is 2.
			for (var i = 0; i < response.Length; ++i)
			{
				if (IsMatch(response, i, delimiter))
				{
					return i;
				}
			}
			return -1;
		}

		protected void OnResponseReceived(byte[] bytes)
		{
			CommandData commandData = null;

			lock (CommandQueueLock)
			{
				if (commandQueue.Count > 0)
				{
					commandData = commandQueue.Peek();
					var client = commandData.Client;
					// Frames are credited strictly to the head entry, in arrival order.
					client.ReceiveResponse(bytes);

					if (client.NumResponses == client.Response.Count)
					{
						commandQueue.Dequeue();
					}

					// Clearing the flag releases any SendCommand spinning on it.
					WaitingForResponse = false;
					UpdateNextClient();
				}
			}

			// not a response, most likely an unsolicited message
			if (commandData == null)
			{
				commandData = new CommandData(Name, string.Empty);
			}

			var response = Encoding.GetString(bytes);

			commandData.SetResponse(response);
			// Events are raised after the lock is released.
			RaiseResponseReceived(commandData);
		}

		private void ClientTimedout(IResponseClient client)
		{
			lock (CommandQueueLock)
			{
				// Only the head is removed, and only if it is still this client. A client already
				// dequeued by a full reply is ignored.
				if (commandQueue.Count > 0 && commandQueue.Peek().Client == client)
				{
					commandQueue.Dequeue();
					UpdateNextClient();
				}
			}
		}

		private bool IsMatch(byte[] array, int position, byte[] candidate)
		{
			// The bounds check keeps the comparison inside the array near its end.
			if (candidate.Length > (array.Length - position))
				return false;

			for (var i = 0; i < candidate.Length; ++i)
				if (array[position + i] != candidate[i])
					return false;

			return true;
		}

		private void RaiseCommandSent(CommandData commandData)
		{
			if (ShouldRaiseCommandEvents)
			{
				CommandSent.DynamicRaise(this, commandData);
			}
		}

		private void RaiseResponseReceived(CommandData commandData)
		{
			if (ShouldRaiseCommandEvents)
			{
				ResponseReceived.DynamicRaise(this, commandData);
			}
		}

		private void UpdateNextClient()
		{
			if (commandQueue.Count > 0)
			{
				var client = commandQueue.Peek().Client;
				Delimiter = client.Delimiter;
				// Starting the timer here means a request's timeout does not tick while earlier
				// requests are still being served.
				client.BeginTimeout();
			}
			else
			{
				Delimiter = Terminator;
			}
		}
	}
}
