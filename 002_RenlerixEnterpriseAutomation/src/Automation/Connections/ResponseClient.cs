/*
 * Per-request waiter used by OutgoingConnection.GetData. The connection calls BeginTimeout when
 * the request reaches the head of its queue, and ReceiveResponse for each frame. WaitForResponse
 * blocks in two phases on separate locks: first until the timeout starts, then until NumResponses
 * frames arrive or the timeout elapses.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	public class ResponseClient : IResponseClient
	{
		private readonly object responseLock;
		private readonly object timeoutLock;
		private bool timeoutStarted;

		public ResponseClient(string delimiter, TimeSpan timeout, int numResponses)
		{
			Delimiter = delimiter;
			Timeout = timeout;
			NumResponses = numResponses;
			timeoutLock = new object();
			responseLock = new object();
			Response = new List<byte[]>();
		}

		public event Action<IResponseClient> Timedout;

		public string Delimiter { get; private set; }

		public int NumResponses { get; private set; }

		public IList<byte[]> Response { get; private set; }

		private TimeSpan Timeout { get; set; }

		public void BeginTimeout()
		{
			lock (timeoutLock)
			{
				timeoutStarted = true;
				Monitor.Pulse(timeoutLock);
			}
		}

		public void ReceiveResponse(byte[] response)
		{
			lock (responseLock)
			{
				Response.Add(response);
				Monitor.Pulse(responseLock);
			}
		}

		public void WaitForResponse(ref bool cancel, OutgoingConnection outgoingConnection)
		{
			lock (timeoutLock)
			{
				// Waits in 15 ms slices, so cancel and a disabled connection are noticed without a
				// pulse.
				while (!timeoutStarted && !cancel && outgoingConnection.Enabled)
				{
					Monitor.Wait(timeoutLock, 15);
				}
			}

			lock (responseLock)
			{
				// The deadline counts from the end of the first phase, not from the send.
				var end = DateTime.Now + Timeout;

				while (Response.Count != NumResponses && !cancel)
				{
					if (DateTime.Now >= end)
					{
						if (Timedout != null)
						{
							// Lets the connection drop this request from the head of its queue.
							Timedout(this);
						}
						break;
					}
					Monitor.Wait(responseLock, 15);
				}
			}

			if (Response.Count != NumResponses)
			{
				// Padding with one empty array makes Response.Last() empty whenever the count fell
				// short, for example 1 of 2 frames received.
				Response.Add(new byte[0]);
			}
		}
	}
}
