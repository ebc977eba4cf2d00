using System;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	/// <summary>
	/// A link that receives commands or pin triggers and hands them to the command processor; the
	/// processor's reply goes back through SendResponse.
	/// </summary>
	public abstract class IncomingConnection : AutomationConnection
	{
		public event Action<IncomingConnection> CommandReceived;
		public event Action<IncomingConnection> ResponseSent;

		[XmlIgnore]
		public ICommandProcessor CommandProcessor { get; set; }

		[XmlIgnore]
		public CommandData LastCommand { get; protected set; }

		/// <summary>
		/// Records the command, asks the processor for the reply and sends it back.
		/// </summary>
		protected void ProcessCommand(string command)
		{
			LastCommand = new CommandData(Name, command);
			CommandReceived.DynamicRaise(this);

			var response = CommandProcessor.ProcessCommand(command);
			LastCommand.SetResponse(response);
			SendResponse(response);
			ResponseSent.DynamicRaise(this);
		}

		/// <summary>
		/// LastCommand is set by the caller before the trigger is passed on.
		/// </summary>
		protected void RaisePinChanged(int pin)
		{
			CommandReceived.DynamicRaise(this);
			CommandProcessor.PinChanged(pin);
		}

		protected abstract void SendResponse(string response);
	}
}
