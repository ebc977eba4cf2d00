/*
 * Holds the incoming automation links, reads them from the settings file and passes their events
 * on. The constructor builds the link list with a type table that pairs the names "Network" and
 * "SerialGpi" with the two incoming link classes, and it subscribes to the list's add and remove
 * events. Each added link gets the shared command processor, and its command, response and status
 * events are re-raised through the manager's own events. Removing a link detaches those handlers.
 * Startup reads the file when it exists and then enables every link flagged EnableOnStartup.
 */
namespace Renlerix.Enterprise.Automation.Automation
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;
    using Renlerix.Enterprise.Automation.Automation.Connections;
    using MivaTro.Enterprise.Infrastructure.Extensions;
    using MivaTro.Enterprise.Infrastructure.Objects;
    using MivaTro.Enterprise.Infrastructure.Xml;

    /// <summary>
    /// Keeps the incoming links, saves them to the settings file and hands what they receive to
    /// the caller's command processor.
    /// </summary>
    public class AutomationManager : BaseManager
    {
        #region Static Fields

        /// <summary>
        /// Set only by the first constructor call, so Instance stays null until a manager has been
        /// built.
        /// </summary>
        private static AutomationManager instance;

        #endregion

        #region Fields

        /// <summary>
        /// Readonly: the list object is never replaced, so the add and remove handlers attached in
        /// the constructor stay in force for its whole life.
        /// </summary>
        private readonly ListObject<IncomingConnection> incomingConnections;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The first manager created becomes Instance; later managers do not replace it.
        /// </summary>
        public AutomationManager(string settingsFile, ICommandProcessor commandProcessor) : base(settingsFile)
        {
            if (instance == null)
            {
                instance = this;
            }

            // Every link added to the list later receives this same processor, and there is no
            // public setter to change it afterwards.
            this.CommandProcessor = commandProcessor;
            // The type table pairs the names "Network" and "SerialGpi" with the two incoming link
            // classes that this list holds.
            this.incomingConnections = new ListObject<IncomingConnection>
                {
                    TypeNameTable = new Dictionary<string, Type>
                        {
                            { "Network", typeof(IncomingNetworkConnection) },
                            { "SerialGpi", typeof(IncomingSerialGpiConnection) }
                        }
                };
            // Hooking both list events here means that every link added to the list afterwards is
            // wired up, and later unwired, by the two handlers below.
            this.incomingConnections.ItemAdded += this.IncomingConnectionsItemAdded;
            this.incomingConnections.ItemRemoved += this.IncomingConnectionsItemRemoved;
        }

        #endregion

        #region Public Properties

        public static AutomationManager Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Kept out of the XML settings, because the caller supplies it at construction.
        /// </summary>
        [XmlIgnore]
        public ICommandProcessor CommandProcessor { get; private set; }

        /// <summary>
        /// Serialized as an XML element. It has no setter and always returns the one list built in
        /// the constructor.
        /// </summary>
        [XmlElement]
        public ListObject<IncomingConnection> IncomingConnections
        {
            get
            {
                return this.incomingConnections;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when any managed link reports a received command; the argument is that link.
        /// </summary>
        public event Action<IncomingConnection> IncomingCommandReceived;

        public event Action<IncomingConnection> IncomingResponseSent;

        public event Action<AutomationConnection> StatusChanged;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Reads the settings file when it exists and enables the links marked EnableOnStartup.
        /// </summary>
        public void Startup()
        {
            // A missing file is not an error: the list stays as it is, and only links already in
            // it can be enabled.
            if (File.Exists(this.SettingsFile))
            {
                this.ReadObject(this.SettingsFile);
            }

            // Runs after the read, so that links loaded from the file are included.
            foreach (var connection in this.incomingConnections)
            {
                if (connection.EnableOnStartup)
                {
                    connection.Enable();
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each of the three forwarders re-raises a link's event through the manager's event of the
        /// same kind, passing the link along.
        /// </summary>
        private void ConnectionCommandReceived(IncomingConnection connection)
        {
            this.IncomingCommandReceived.DynamicRaise(connection);
        }

        private void ConnectionResponseSent(IncomingConnection connection)
        {
            this.IncomingResponseSent.DynamicRaise(connection);
        }

        private void ConnectionStatusChanged(AutomationConnection connection)
        {
            this.StatusChanged.DynamicRaise(connection);
        }

        private void IncomingConnectionsItemAdded(IncomingConnection connection)
        {
            this.Log(string.Format("New {0} added: {1}", connection.GetType(), connection.Name));
            // Each link takes the manager's processor, so the commands it receives reach the
            // caller's command handling.
            connection.CommandProcessor = this.CommandProcessor;
            connection.CommandReceived += this.ConnectionCommandReceived;
            connection.ResponseSent += this.ConnectionResponseSent;
            connection.StatusChanged += this.ConnectionStatusChanged;
        }

        /// <summary>
        /// Detaches the same three handlers so a removed link no longer raises manager events. Its
        /// CommandProcessor is left as it was.
        /// </summary>
        private void IncomingConnectionsItemRemoved(IncomingConnection connection)
        {
            this.Log(string.Format("Existing {0} removed: {1}", connection.GetType(), connection.Name));
            connection.CommandReceived -= this.ConnectionCommandReceived;
            connection.ResponseSent -= this.ConnectionResponseSent;
            connection.StatusChanged -= this.ConnectionStatusChanged;
        }

        #endregion
    }
}
