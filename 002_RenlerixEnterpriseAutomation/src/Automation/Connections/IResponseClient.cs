/*
 * Contract for a pending request. The connection starts its timeout, feeds it frames, and is told
 * when it times out.
 */
using System;
using System.Collections.Generic;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	public interface IResponseClient
	{
		event Action<IResponseClient> Timedout;
		string Delimiter { get; }
		int NumResponses { get; }
		IList<byte[]> Response { get; }
		void BeginTimeout();
		void ReceiveResponse(byte[] response);
	}
}
