/*
 * Watches the control lines of a serial port and turns debounced line changes into pin events.
 * Enable opens the port with DTR and RTS asserted, and Disable closes it. Each DSR, CD or CTS
 * change is checked against that line's own last accepted timestamp and BounceTime. Only a change
 * that leaves the line holding calls RaisePinChanged. Failures while enabling are logged and
 * mapped to a status value rather than thrown.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Xml.Serialization;
using Renlerix.Enterprise.Automation.Devices;
using Renlerix.Enterprise.Automation.Properties;
using MivaTro.Enterprise.Infrastructure.Resources;
using MivaTro.Enterprise.Logging;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	public class IncomingSerialGpiConnection : IncomingConnection
	{
		private DateTime lastCdTime;
		private DateTime lastCtsTime;
		private DateTime lastDsrTime;
		private SerialPort serialPort;

		public IncomingSerialGpiConnection()
		{
			Name = Resources.NewSerialGpiConnection;
			BounceTime = 50;
			Status = StatusType.Disabled;
		}

		/// <summary>
		/// Debounce window in milliseconds, set to 50 by the constructor. Zero or a negative value
		/// lets every change through.
		/// </summary>
		public int BounceTime { get; set; }

		public override string EncodingName
		{
			get { return string.Empty; }
		}

		[XmlIgnore]
		public override string EncodingWebName
		{
			get { return base.EncodingWebName; }
			set { base.EncodingWebName = value; }
		}

		public override Image Image
		{
			get { return Resources.serial_in; }
		}

		public string PortName { get; set; }

		public override string Properties
		{
			get { return PortName; }
		}

		public override void Disable()
		{
			serialPort.Close();
			Enabled = false;
			Status = StatusType.Disabled;
			AutomationManager.Instance.Log(string.Format("{0} disabled on port {1}", Name, PortName));
		}

		public override void Enable()
		{
			// A second Enable call does not open another port.
			if (Enabled) return;
			try
			{
				Status = StatusType.WaitingForConnection;
				serialPort = new SerialPort(PortName) {DtrEnable = true, RtsEnable = true};
				// The handler is attached before Open, so no line change is missed once the port
				// is live.
				serialPort.PinChanged += SerialPortPinChanged;
				serialPort.Open();
				Enabled = true;
				Status = StatusType.Enabled;
				AutomationManager.Instance.Log(string.Format("{0} enabled on port {1}", Name, PortName));
			}
			catch (UnauthorizedAccessException ex)
			{
				// Access denied from SerialPort.Open is reported as the port being in use. Every
				// other failure becomes a generic connection error.
				EnableFailed(StatusType.PortInUseError, ex);
			}
			catch (Exception ex)
			{
				EnableFailed(StatusType.ConnectionError, ex);
			}
		}

		protected override void SendResponse(string response)
		{
		}

		private void EnableFailed(StatusType reason, Exception exception)
		{
			// The port is closed only if Open got that far. Enabled stays false, so a later Enable
			// starts from scratch.
			if (serialPort != null && serialPort.IsOpen)
			{
				serialPort.Close();
			}

			AutomationManager.Instance.Log(string.Format("{0} failed to enable on port {1}, reason: {2}", Name, PortName, reason), exception, LogLevel.Error);
			Status = reason;
		}

		private void SerialPortPinChanged(object sender, SerialPinChangedEventArgs e)
		{
			// The pin number is the SerialPinChange enum value, not a physical pin index.
			var pin = (int)e.EventType;
			// LastCommand is updated for every event, including bounced ones and Break or Ring
			// events that the switch ignores.
			LastCommand = new CommandData(Name, string.Format("Pin {0} changed", pin));

			switch (e.EventType)
			{
				case SerialPinChange.DsrChanged:
					// The timestamp moves only for accepted changes. With BounceTime 50, changes
					// at 0, 30 and 60 ms are accepted, ignored and accepted.
					if (!ShouldBreak(lastDsrTime, BounceTime))
					{
						lastDsrTime = DateTime.Now;

						// Only a transition into the holding state raises the event. The release
						// edge still resets the timer but raises nothing.
						if (serialPort.DsrHolding)
						{
							DeviceManager.Instance.Log("Dsr down");
							RaisePinChanged(pin);
						}
					}
					break;

				case SerialPinChange.CDChanged:
					if (!ShouldBreak(lastCdTime, BounceTime))
					{
						lastCdTime = DateTime.Now;

						if (serialPort.CDHolding)
						{
							DeviceManager.Instance.Log("CD down");
							RaisePinChanged(pin);
						}
					}
					break;

				case SerialPinChange.CtsChanged:
					if (!ShouldBreak(lastCtsTime, BounceTime))
					{
						lastCtsTime = DateTime.Now;

						if (serialPort.CtsHolding)
						{
							DeviceManager.Instance.Log("Cts down");
							RaisePinChanged(pin);
						}
					}
					break;
			}
		}

		private bool ShouldBreak(DateTime lastChangeTime, int bounceTime)
		{
			// Measures elapsed time since the last accepted change on that line. The fields start
			// at DateTime.MinValue, so the first change always passes.
			return (DateTime.Now - lastChangeTime).TotalMilliseconds < bounceTime;
		}
	}
}
