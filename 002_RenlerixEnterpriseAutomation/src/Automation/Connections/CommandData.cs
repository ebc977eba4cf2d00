using System;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	/// <summary>
	/// One command sent or received on a link, with its reply and the time the reply took.
	/// </summary>
	public class CommandData
	{
		public CommandData(string connection, string command) : this(connection, command, null)
		{
		}

		public CommandData(string connection, string command, IResponseClient client)
		{
			Connection = connection;
			Command = command;
			Client = client;
			Time = DateTime.Now;
			Response = string.Empty;
		}

		public IResponseClient Client { get; private set; }

		public string Command { get; private set; }

		public string Connection { get; private set; }

		/// <summary>
		/// Time from the command to its reply; zero until a reply is set.
		/// </summary>
		public TimeSpan Duration { get; private set; }

		public string Response { get; private set; }

		public DateTime Time { get; private set; }

		public void SetResponse(string response)
		{
			Response = response;
			Duration = DateTime.Now - Time;
		}
	}
}
