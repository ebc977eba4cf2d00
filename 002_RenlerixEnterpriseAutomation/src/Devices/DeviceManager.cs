/*
 * Owns the device list and its settings file, creates the device manager form, and starts each
 * device in the background. The first manager constructed becomes the static Instance that devices
 * log through. Devices added to or removed from the list have their status, command and response
 * events hooked or unhooked, and the manager re-raises those events to its own subscribers.
 * Startup must run before ImportDevice or ShowSettings, because it creates the form those methods
 * refresh.
 */
using System.Collections.Generic;
namespace Renlerix.Enterprise.Automation.Devices
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Xml.Serialization;
    using Renlerix.Enterprise.Automation.Automation;
    using Renlerix.Enterprise.Automation.Automation.Connections;
    using Renlerix.Enterprise.Automation.Devices.UserInterface;
    using MivaTro.Enterprise.Infrastructure.Extensions;
    using MivaTro.Enterprise.Infrastructure.Xml;

    public class DeviceManager : BaseManager
    {
        #region Static Fields

        /// <summary>
        /// Backs Instance; Device.Connect and Disconnect log through it.
        /// </summary>
        private static DeviceManager instance;

        #endregion

        #region Fields

        private readonly IEnumerable<Type> deviceTypes;
        private readonly DeviceList devices;
        private DeviceManagerForm deviceManagerForm;
        /// <summary>
        /// Copied from Startup's argument and read when a device finishes startup without being
        /// connected.
        /// </summary>
        private bool showFormOnConnectionFailure;

        #endregion

        #region Constructors and Destructors

        public DeviceManager(string settingsFile, IEnumerable<Type> deviceTypes) : base(settingsFile)
        {
            this.deviceTypes = deviceTypes;
            // Only the first manager constructed becomes Instance; later ones leave it in place.
            if (instance == null)
            {
                instance = this;
            }

            this.devices = new DeviceList(deviceTypes);

            // Hooked before any settings load, so each device added to the list has its events
            // forwarded from then on.
            this.devices.ItemAdded += this.DevicesItemAdded;
            this.devices.ItemRemoved += this.DevicesItemRemoved;
            // Display defaults; these flags are marked XmlIgnore and are not serialized.
            this.ShowLyricBottomPanel = true;
            this.MaximumAvailableFrameBuffers = 4;
            this.HideLyricAvailableFrameBufferPanel = false;
            this.HideLyricFrameBufferPanel = false;
        }

        #endregion

        #region Public Properties

        public static DeviceManager Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Returns true for an empty list, since All holds when there is nothing to test.
        /// </summary>
        public bool AllConnected
        {
            get
            {
                return this.devices.All(item => item.Connected);
            }
        }

        public IEnumerable<Type> DeviceTypes
        {
            get
            {
                return this.deviceTypes;
            }
        }

        [XmlElement]
        public DeviceList Devices
        {
            get
            {
                return this.devices;
            }
        }

        [XmlIgnore]
        public bool HideLyricFrameBufferPanel { get; set; }

        [XmlIgnore]
        public int MaximumAvailableFrameBuffers { get; set; }

        [XmlIgnore]
        public bool HideLyricAvailableFrameBufferPanel { get; set; }

        [XmlIgnore]
        public bool ShowLyricBottomPanel { get; set; }

        #endregion

        #region Events

        public event Action<Device, CommandData> CommandSent;

        public event Action<Device, CommandData> ResponseReceived;

        public event Action<Device> StatusChanged;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns the first device whose name matches exactly, or null.
        /// </summary>
        public Device FindDevice(string name)
        {
            return this.devices.FirstOrDefault(item => item.Name == name);
        }
        /// <summary>
        /// Attempts to find a Device using its connection information
        /// </summary>
        public Device FindDeviceMatchingConnection(OutgoingNetworkConnection connection)
        {
            // Compares only address, port, encoding and EnableOnStartup; names are ignored, and
            // devices without a network connection are skipped. Returns the first match, or null.
            foreach (var device in this.devices)
            {
                var deviceConnection = device.Connection as OutgoingNetworkConnection;
                if (deviceConnection != null)
                {
                    if (deviceConnection.Address == connection.Address && deviceConnection.Port == connection.Port &&
                        deviceConnection.Encoding == connection.Encoding &&
                        deviceConnection.EnableOnStartup == connection.EnableOnStartup)
                        return device;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches the exact runtime type, so a subclass of type does not match.
        /// </summary>
        public Device FindFirstDeviceType(Type type)
        {
            return this.devices.FirstOrDefault(item => item.GetType() == type);
        }

        public Device GetDeviceFromId(Guid guid)
        {
            return this.devices.FirstOrDefault(device => device.DeviceId == guid);
        }

        /// <summary>
        /// Looks the type up by its Description text. An unknown name falls back to the first
        /// registered type, and an empty type list makes First throw.
        /// </summary>
        public Type GetDeviceType(string name)
        {
            foreach (var type in this.deviceTypes)
            {
                var attribute = type.GetAttribute<System.ComponentModel.DescriptionAttribute>();
                if (attribute != null && attribute.Description == name)
                {
                    return type;
                }
            }

            return this.deviceTypes.First();
        }

        /// <summary>
        /// A device whose DeviceId is already in the list is ignored. Otherwise it is added, the
        /// settings file is rewritten and the form's items are reloaded, which needs the form that
        /// Startup creates.
        /// </summary>
        public void ImportDevice(Device device)
        {
            if (this.Devices.Contains(device)) { return; }
            this.Devices.Add(device);
            this.SaveSettings();
            deviceManagerForm.ResetItems();
        }
        /// <summary>
        /// Reloads the form's items before showing it, so the list matches the current devices.
        /// </summary>
        public override void ShowSettings()
        {
            deviceManagerForm.ResetItems();
            base.ShowSettings();
        }

        public void Startup(bool alwaysShowForm = false, bool showFormIfDeviceCountIsZero = true,
            bool showFormIfDeviceFailsToConnect = true)
        {
            this.showFormOnConnectionFailure = showFormIfDeviceFailsToConnect;

            // Loads saved devices when the settings file exists; otherwise the list starts empty.
            if (File.Exists(this.SettingsFile))
            {
                this.ReadObject(this.SettingsFile);
            }

            // With no devices, creates one of the first registered type, names it after its
            // display type name and saves at once, so a fresh settings file starts with one
            // device.
            if (this.devices.FirstOrDefault() == null)
            {
                var device = Activator.CreateInstance(this.deviceTypes.First()) as Device;
                device.Name = device.Type;
                this.devices.Add(device);
                this.WriteObject(this.SettingsFile);
            }

            this.ManagerForm = this.deviceManagerForm = new DeviceManagerForm(this);
            // Reading Handle forces the form's window handle to be created now, on this thread, so
            // DeviceStartupComplete can Invoke onto it from thread-pool threads.
            var temp = deviceManagerForm.Handle;
            foreach (var device in this.devices)
            {
                // The handler is attached before the work item is queued, so even a fast startup
                // is observed; each device then connects on its own pool thread.
                device.StartupComplete += this.DeviceStartupComplete;
                ThreadPool.QueueUserWorkItem(this.ConnectDevice, device);
            }

            // && binds tighter than ||, so this reads as (showFormIfDeviceCountIsZero and no
            // devices) or alwaysShowForm.
            if (showFormIfDeviceCountIsZero && this.devices.Count == 0 || alwaysShowForm)
            {
                this.deviceManagerForm.Show();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Thread-pool callback; any value that is not a Device is ignored.
        /// </summary>
        private void ConnectDevice(object value)
        {
            if (value is Device)
            {
                (value as Device).Startup();
            }
        }

        /// <summary>
        /// Passes device events on to the manager's subscribers when there are any.
        /// </summary>
        private void DeviceCommandSent(Device device, CommandData command)
        {
            if (this.CommandSent != null)
            {
                this.CommandSent(device, command);
            }
        }

        private void DeviceResponseReceived(Device device, CommandData command)
        {
            if (this.ResponseReceived != null)
            {
                this.ResponseReceived(device, command);
            }
        }

        /// <summary>
        /// Runs on the pool thread that started the device. Shows the form, marshalled to the UI
        /// thread through Invoke, only when the device was meant to connect on startup, is still
        /// not connected, the form is hidden and Startup asked for this.
        /// </summary>
        private void DeviceStartupComplete(Device device)
        {
            if (device.ConnectOnStartup && !device.Connected && !this.deviceManagerForm.Visible &&
                this.showFormOnConnectionFailure)
            {
                this.deviceManagerForm.Invoke(new Action(() =>
                {
                    this.deviceManagerForm.Show();
                }));
            }
        }

        private void DeviceStatusChanged(Device device)
        {
            if (this.StatusChanged != null)
            {
                this.StatusChanged(device);
            }
        }

        /// <summary>
        /// Called for each device added to the list to subscribe the manager's forwarders;
        /// DevicesItemRemoved undoes exactly these three subscriptions.
        /// </summary>
        private void DevicesItemAdded(Device device)
        {
            this.Log(string.Format("New {0} added: {1}", device.GetType(), device.Name));
            device.StatusChanged += this.DeviceStatusChanged;
            device.CommandSent += this.DeviceCommandSent;
            device.ResponseReceived += this.DeviceResponseReceived;
        }

        private void DevicesItemRemoved(Device device)
        {
            this.Log(string.Format("Existing {0} removed: {1}", device.GetType(), device.Name));
            device.StatusChanged -= this.DeviceStatusChanged;
            device.CommandSent -= this.DeviceCommandSent;
            device.ResponseReceived -= this.DeviceResponseReceived;
        }

        #endregion
    }
}
