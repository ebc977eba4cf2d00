/*
 * Serial-port implementation of OutgoingConnection. One SerialPort is created once and
 * reconfigured from the public settings on each Enable. Sends append Terminator and write the
 * encoded bytes. The DataReceived handler appends available bytes to a buffer and cuts it into
 * frames at the current Delimiter for OnResponseReceived. Errors in open, close, write and read
 * are caught and turned into status values or a false return.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using Renlerix.Enterprise.Automation.Properties;
using MivaTro.Enterprise.Infrastructure.Resources;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	public class OutgoingSerialConnection : OutgoingConnection
	{
		private readonly SerialPort serialPort;
		private byte[] buffer;

		public OutgoingSerialConnection()
		{
			Status = StatusType.NotConnected;
			Port = string.Empty;
			BaudRate = 9600;
			DataBits = 8;
			StopBits = SerialStopBits.One;
			serialPort = new SerialPort();
			// The handler is hooked once here, so it stays attached across Disable and Enable.
			serialPort.DataReceived += SerialPortDataReceived;
		}

		public int BaudRate { get; set; }

		public int DataBits { get; set; }

		public override Image Image
		{
			get { return Resources.serial; }
		}

		public SerialParity Parity { get; set; }

		[ColumnWidth(60)]
		[ReadOnly(true)]
		public string Port { get; set; }

		public override string Properties
		{
			get { return Port; }
		}

		public SerialStopBits StopBits { get; set; }

		public override string Type
		{
			get { return "Serial"; }
		}

		public override void Disable()
		{
			Status = StatusType.Disconnecting;
			Thread.Sleep(100);
			try
			{
				// Close failures are ignored, so the queue is still drained and the status reset.
				serialPort.Close();
			}
			catch
			{
			}

			base.Disable();
			Status = StatusType.NotConnected;
		}

		public override void Enable()
		{
			try
			{
				Status = StatusType.Connecting;
				// Leftover partial data from an earlier session is dropped.
				buffer = new byte[0];
				serialPort.PortName = Port;
				serialPort.BaudRate = BaudRate;
				serialPort.DataBits = DataBits;
				// These casts rely on SerialParity and SerialStopBits having the same numeric
				// values as the System.IO.Ports enums.
				serialPort.Parity = (Parity)Parity;
				serialPort.StopBits = (StopBits)StopBits;
				serialPort.Encoding = Encoding;
				serialPort.Open();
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
				// A closed port returns false without writing.
				if (serialPort.IsOpen)
				{
					serialPort.Write(bytes, 0, bytes.Length);
					return true;
				}
			}
			catch
			{
			}

			return false;
		}

		private void SerialPortDataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			byte[] newBuffer;
			try
			{
				// Reads what is available now. If reading fails, the event is dropped and the old
				// buffer kept.
				var bytesToRead = serialPort.BytesToRead;
				newBuffer = new byte[buffer.Length + bytesToRead];
				Array.Copy(buffer, newBuffer, buffer.Length);
				serialPort.Read(newBuffer, buffer.Length, bytesToRead);
			}
			catch
			{
				return;
			}

			buffer = newBuffer;

			// Each delimiter-terminated frame goes to OnResponseReceived without its delimiter,
			// and the tail stays buffered.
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

				newBuffer = new byte[buffer.Length - (index + delimiter.Length)];
				Array.Copy(buffer, index + delimiter.Length, newBuffer, 0, newBuffer.Length);
				buffer = newBuffer;

				OnResponseReceived(response);
			}
		}
	}
}
