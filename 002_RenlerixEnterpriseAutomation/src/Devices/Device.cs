/*
 * Models an automation device as a wrapper around a single outgoing connection. Most displayed
 * properties read straight through to that connection, and the connection's command, response and
 * status events are re-raised with the device as sender. Subclasses supply Execute and may
 * override the element hooks, the default port and the editor. Connect and Disconnect log through
 * the static DeviceManager instance, so a manager must exist before they run. Devices compare and
 * hash by DeviceId, and XML loading uses the connection's Type text to choose the concrete
 * connection class.
 */
namespace Renlerix.Enterprise.Automation.Devices
{
    using Renlerix.Enterprise.Automation.Automation.Connections;
    using Renlerix.Enterprise.Automation.Devices.UserInterface;
    using MivaTro.Enterprise.Infrastructure.Drawing;
    using MivaTro.Enterprise.Infrastructure.Extensions;
    using MivaTro.Enterprise.Infrastructure.Resources;
    using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;
    using MivaTro.Enterprise.Infrastructure.UserInterface.ListViewEditor.SubItemRenderers;
    using MivaTro.Enterprise.Infrastructure.UserInterface.ObjectEditor;
    using MivaTro.Enterprise.Infrastructure.Xml;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    [PropertyOrder("Name", "Properties", "EncodingName", "ConnectOnStartup", "Status")]
    public abstract class Device : IXmlTypeNameConverter
    {
        #region Fields

        /// <summary>
        /// Guards enumeration of Elements in FindElement; it is protected, so subclasses can lock
        /// on the same object when they change their elements.
        /// </summary>
        protected readonly object ElementsLock;

        /// <summary>
        /// Assigned only through the Connection setter, which moves the event subscriptions; most
        /// properties dereference it without a null check, so it must be set before they are read.
        /// </summary>
        private OutgoingConnection connection;

        private string name;

        #endregion

        #region Constructors

        /// <summary>
        /// Setting ConnectionType first builds a default network connection to the loopback address
        /// on DefaultPort, enabled on startup; because name is still null at that point, the
        /// connection's Name stays null until Name is assigned. Each device gets a fresh DeviceId,
        /// which the public setter can later replace.
        /// </summary>
        protected Device()
        {
            this.ConnectionType = OutgoingConnectionType.Network;
            this.ElementsLock = new object();

            this.DeviceId = Guid.NewGuid();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Not stored on the device itself; the value lives on the connection as EnableOnStartup.
        /// </summary>
        [ResourceName("ConnectOnStartupText")]
        [SubItemRenderer(typeof(CheckSubItemRenderer))]
        [XmlIgnore]
        [ColumnWidth(130)]
        public bool ConnectOnStartup
        {
            get
            {
                return this.connection.EnableOnStartup;
            }

            set
            {
                this.connection.EnableOnStartup = value;
            }
        }

        /// <summary>
        /// Reports the connection's Enabled flag, which Connect and Disconnect change through
        /// Enable and Disable.
        /// </summary>
        public bool Connected
        {
            get
            {
                return this.connection.Enabled;
            }
        }

        [XmlElement]
        public OutgoingConnection Connection
        {
            get
            {
                return this.connection;
            }

            // Unhooks the three handlers from the old connection before swapping, so a replaced
            // connection no longer raises events through this device. It then copies the device
            // name onto the new connection and hooks it; a null value leaves the device with no
            // connection.
            set
            {
                if (this.connection != null)
                {
                    this.connection.CommandSent -= this.ConnectionCommandSent;
                    this.connection.ResponseReceived -= this.ConnectionResponseReceived;
                    this.connection.StatusChanged -= this.ConnectionStatusChanged;
                }

                this.connection = value;

                if (this.connection != null)
                {
                    this.connection.Name = this.name;
                    this.connection.CommandSent += this.ConnectionCommandSent;
                    this.connection.ResponseReceived += this.ConnectionResponseReceived;
                    this.connection.StatusChanged += this.ConnectionStatusChanged;
                }
            }
        }

        /// <summary>
        /// Not serialized; the type is inferred from the saved connection instead.
        /// </summary>
        [XmlIgnore]
        public virtual OutgoingConnectionType ConnectionType
        {
            get
            {
                // Any Type string other than "Serial" reports Network.
                switch (this.connection.Type)
                {
                    default:
                        return OutgoingConnectionType.Network;
                    case "Serial":
                        return OutgoingConnectionType.Serial;
                }
            }

            // Each assignment builds a fresh connection and discards the old one's address, port
            // and settings, even when the value matches the current type. Values other than
            // Network and Serial leave the connection unchanged.
            set
            {
                switch (value)
                {
                    case OutgoingConnectionType.Network:
                        this.Connection = new OutgoingNetworkConnection
                        {
                            Address = System.Net.IPAddress.Loopback.ToString(),
                            Port = this.DefaultPort,
                            EnableOnStartup = true
                        };
                        break;
                    case OutgoingConnectionType.Serial:
                        this.Connection = new OutgoingSerialConnection
                        {
                            EnableOnStartup = true
                        };
                        break;
                }
            }
        }

        public string Description
        {
            get
            {
                return this.connection.Description;
            }
        }

        public Guid DeviceId { get; set; }

        [ColumnWidth(170)]
        [ResourceName("EncodingText")]
        public virtual string EncodingName
        {
            get
            {
                return this.connection.EncodingName;
            }
        }

        /// <summary>
        /// Reads the DeviceTypesAttribute on the runtime type, so a subclass declares its event
        /// types by attribute; without one the result is an empty array.
        /// </summary>
        public virtual IEnumerable<Type> EventTypes
        {
            get
            {
                var types = this.GetType().GetAttribute<DeviceTypesAttribute, Type[]>();
                return types ?? new Type[0];
            }
        }
             
        /// <summary>
        /// Returns a new editor instance on each read.
        /// </summary>
        public virtual IObjectEditor<Device> EditorType
        {
            get
            {
                return new GenericDeviceEditor();
            }
        }

        public virtual IEnumerable<IDeviceElement> Elements
        {
            get
            {
                return new IDeviceElement[0];
            }
        }

        public virtual bool HasBrowser
        {
            get
            {
                return false;
            }
        }

        public Image Image
        {
            get
            {
                return this.GetImage();
            }
        }

        [ColumnWidth(140)]
        [SubItemRenderer(typeof(DeviceNameRenderer))]
        public string Name
        {
            get
            {
                return this.name;
            }

            // Keeps the connection's Name in step with the device; this needs a non-null
            // connection.
            set
            {
                this.name = value;
                this.connection.Name = value;
            }
        }

        [ColumnWidth(140)]
        [ResourceName("AddressPortText")]
        public string Properties
        {
            get
            {
                return this.connection.Properties;
            }
        }

        public virtual bool ShowBrowserEditControls
        {
            get
            {
                return false;
            }
        }

        [ColumnWidth(380)]
        [SubItemRenderer(typeof(DeviceStatusRenderer))]
        public StatusType Status
        {
            get
            {
                return this.connection.Status;
            }
        }

        /// <summary>
        /// Display type name taken from the class's resource name; DeviceManager uses it as the
        /// Name of the default device it creates.
        /// </summary>
        public string Type
        {
            get
            {
                return this.GetResourceName();
            }
        }

        /// <summary>
        /// Read by the ConnectionType setter, which the base constructor calls, so an override runs
        /// before the subclass constructor body and must not depend on values set there.
        /// </summary>
        protected virtual int DefaultPort
        {
            get
            {
                return 8080;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Re-raised from the connection's own event, with this device as sender.
        /// </summary>
        public event Action<Device, CommandData> CommandSent;

        public event Action<IDeviceElement> ElementRemoved;

        public event Action<IDeviceElement> ElementUpdated;

        public event Action ElementsChanged;

        public event Action<Device, CommandData> ResponseReceived;

        /// <summary>
        /// Raised only by Startup, and only after a connect attempt on a device with
        /// ConnectOnStartup set.
        /// </summary>
        public event Action<Device> StartupComplete;

        public event Action<Device> StatusChanged;

        #endregion

        #region Public Methods and Operators

        public virtual void AddElements(OpenFileDialog openFileDialog)
        {
        }

        public abstract CommandResult Execute(string command);

        public abstract CommandResult Execute(string command, int numResponses);

        /// <summary>
        /// Logs before and after enabling, so the log records the resulting status. It then calls
        /// RefreshElements so subclasses can reload their elements after the connection attempt.
        /// </summary>
        public virtual void Connect()
        {
            DeviceManager.Instance.Log(string.Format("Connecting to {0}", this.Name));
            this.connection.Enable();
            DeviceManager.Instance.Log(string.Format("{0}'s connection status: {1}", this.Name, this.Status));
            this.RefreshElements();
        }

        public virtual void Disconnect()
        {
            DeviceManager.Instance.Log(string.Format("Disconnecting from {0}", this.Name));
            this.connection.Disable();
            DeviceManager.Instance.Log(string.Format("{0}'s connection status: {1}", this.Name, this.Status));
        }

        /// <summary>
        /// Owner-draw entry point for list items; passes on the event's graphics, bounds, font and
        /// colors.
        /// </summary>
        public void DrawDevice(DrawItemEventArgs e)
        {
            this.DrawDevice(e.Graphics, e.Bounds, e.Font, e.ForeColor, e.BackColor);
        }

        public virtual IDeviceElement GetElement(string id)
        {
            return null;
        }

        public virtual string GetResponse(string command)
        {
            return this.connection.GetResponse(command);
        }

        public virtual string GetResponse(string command, TimeSpan timeout)
        {
            return this.connection.GetResponse(command, timeout);
        }

        public virtual void RemoveElements(IEnumerable<IDeviceElement> elements)
        {
        }

        /// <summary>
        /// DeviceManager runs this on a thread-pool thread for each device. When ConnectOnStartup
        /// is false, nothing connects and StartupComplete is not raised.
        /// </summary>
        public virtual void Startup()
        {
            if (this.ConnectOnStartup)
            {
                this.Connect();
                this.StartupComplete.DynamicRaise(this);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Scans Elements under ElementsLock and returns the first element with a matching Id, or
        /// null when none matches. Since the base Elements is empty, the base result is null.
        /// </summary>
        protected virtual IDeviceElement FindElement(string id)
        {
            lock (this.ElementsLock)
            {
                return this.Elements.FirstOrDefault(item => item.Id == id);
            }
        }

        protected void RaiseElementRemoved(IDeviceElement element)
        {
            this.ElementRemoved.DynamicRaise(element);
        }

        protected void RaiseElementUpdated(IDeviceElement element)
        {
            this.ElementUpdated.DynamicRaise(element);
        }

        protected void RaiseElementsChanged()
        {
            this.ElementsChanged.DynamicRaise();
        }

        protected virtual void RefreshElements()
        {
        }

        private void ConnectionCommandSent(OutgoingConnection connection, CommandData command)
        {
            this.CommandSent.DynamicRaise(this, command);
        }

        private void ConnectionResponseReceived(OutgoingConnection connection, CommandData command)
        {
            this.ResponseReceived.DynamicRaise(this, command);
        }

        private void ConnectionStatusChanged(AutomationConnection connection)
        {
            this.StatusChanged.DynamicRaise(this);
        }

        /// <summary>
        /// offset starts at 2 and is passed by ref to the image draw, which can advance it. Two
        /// more are added before the name is drawn at that offset, vertically centered in a copy of
        /// the bounds that is one unit shorter.
        /// </summary>
        private void DrawDevice(Graphics graphics, Rectangle bounds, Font font, Color foreColor, Color backColor)
        {
            var offset = 2;
            graphics.DrawImage(this.Image, bounds, ref offset);

            offset += 2;
            var nameRectangle = bounds.Clone();
            nameRectangle.Height--;
            graphics.DrawText(this.Name, font, nameRectangle, offset, foreColor, backColor, TextFormatFlags.VerticalCenter);
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// During XML loading, maps a Connection node to the connection class named by its Type
        /// child, "Network" or "Serial". Any other node, or a Connection whose Type is missing or
        /// unrecognized, yields null.
        /// </summary>
        Type IXmlTypeNameConverter.ConvertToType(XmlTypeNode child)
        {
            if (child.Name == "Connection")
            {
                var typeNode = child.GetNode("Type");
                if (typeNode != null)
                {
                    switch (typeNode.Text)
                    {
                        case "Network":
                            return typeof(OutgoingNetworkConnection);
                        case "Serial":
                            return typeof(OutgoingSerialConnection);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns an empty string for every type.
        /// </summary>
        string IXmlTypeNameConverter.ConvertToTypeName(Type type)
        {
            return string.Empty;
        }

        /// <summary>
        /// Two devices are equal when they share a DeviceId, so distinct instances with the same id
        /// count as the same device even if their other properties differ.
        /// </summary>
        public bool Equals(Device other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return other.DeviceId.Equals(this.DeviceId);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return this.Equals(obj as Device);
        }

        /// <summary>
        /// Hashes the same DeviceId that Equals compares, so equal devices produce equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode()
        {
            return this.DeviceId.GetHashCode();
        }

        #endregion
    }
}
