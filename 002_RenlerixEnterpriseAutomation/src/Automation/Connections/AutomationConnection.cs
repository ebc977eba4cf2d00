using System;
using System.Drawing;
using System.Text;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace Renlerix.Enterprise.Automation.Automation.Connections
{
	/// <summary>
	/// Common state of incoming and outgoing links: name, status, enabled flag and text encoding.
	/// Every change of Status raises StatusChanged.
	/// </summary>
	public abstract class AutomationConnection
	{
		private StatusType status;

		protected AutomationConnection()
		{
			Encoding = Encoding.Default;
			Description = string.Empty;
		}

		public event Action<AutomationConnection> StatusChanged;

		[XmlIgnore]
		public string Description { get; protected set; }

		[XmlIgnore]
		public bool Enabled { get; protected set; }

		public virtual bool EnableOnStartup { get; set; }

		[XmlIgnore]
		public Encoding Encoding { get; set; }

		public virtual string EncodingName
		{
			get { return Encoding.EncodingName; }
		}

		/// <summary>
		/// The encoding is saved by its web name, so a loaded link gets the same code page back.
		/// </summary>
		public virtual string EncodingWebName
		{
			get { return Encoding.WebName; }
			set { Encoding = Encoding.GetEncoding(value); }
		}

		public abstract Image Image { get; }

		public virtual string Name { get; set; }

		public abstract string Properties { get; }

		public virtual StatusType Status
		{
			get { return status; }
			protected set
			{
				status = value;
				StatusChanged.DynamicRaise(this);
			}
		}

		public virtual void Disable()
		{
			Enabled = false;
		}

		public virtual void Enable()
		{
			Enabled = true;
		}
	}
}
