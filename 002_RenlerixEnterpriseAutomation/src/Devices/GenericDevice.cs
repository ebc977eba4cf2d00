/*
 * Plain device that sends raw text commands over its connection, optionally appending a terminator
 * and optionally waiting for a reply.
 */
namespace Renlerix.Enterprise.Automation.Devices
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Renlerix.Enterprise.Automation.Automation.Connections;
    using MivaTro.Enterprise.Infrastructure.Resources;

    [Description("Generic")]
    [ResourceName("GenericText")]
    [ResourceImageName("monitor")]
    public class GenericDevice : Device
    {
        #region Fields

        /// <summary>
        /// Always empty, so EventTypes returns no types regardless of any attribute on the class.
        /// </summary>
        private readonly Type[] eventTypes = new Type[] { };

        private bool addTerminator;

        private string terminator;

        #endregion

        #region Constructors

        /// <summary>
        /// Fields are set directly, so the connection's own terminator settings are not changed
        /// here; only the AddTerminator and Terminator setters pass values on. The terminator is
        /// kept in the readable form that the Terminator setter converts.
        /// </summary>
        public GenericDevice()
        {
            this.terminator = "<CR><LF>";
            this.addTerminator = true;
            this.WaitForResponse = true;
        }

        #endregion

        #region Public Properties

        public bool AddTerminator
        {
            get
            {
                return this.addTerminator;
            }

            set
            {
                this.addTerminator = value;

                if (this.Connection != null)
                {
                    this.Connection.AddTerminator = value;
                }
            }
        }

        public override IEnumerable<Type> EventTypes
        {
            get
            {
                return this.eventTypes;
            }
        }

        public string Terminator
        {
            get
            {
                return this.terminator;
            }

            // Keeps the readable text in the field but hands the connection the form returned by
            // ControlCharacters.ConvertControlCharacters; with a null connection only the text is
            // kept.
            set
            {
                this.terminator = value;

                if (this.Connection != null)
                {
                    this.Connection.Terminator = ControlCharacters.ConvertControlCharacters(this.terminator);
                }
            }
        }

        public bool WaitForResponse { get; set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Same as Execute with one expected response.
        /// </summary>
        public override CommandResult Execute(string command)
        {
            return this.Execute(command, 1);
        }

        /// <summary>
        /// Returns AutomationNotConnected when the connection is disabled. Otherwise it sends the
        /// command through GetResponse, discards any reply and reports Success.
        /// </summary>
        public override CommandResult Execute(string command, int numResponses)
        {
            if (!this.Connection.Enabled)
            {
                return CommandResult.AutomationNotConnected;
            }
            this.GetResponse(command);
            return CommandResult.Success;
        }

        /// <summary>
        /// When WaitForResponse is set, returns the connection's reply; otherwise it only sends the
        /// command and returns an empty string.
        /// </summary>
        public override string GetResponse(string command)
        {
            if (this.WaitForResponse)
            {
                return this.Connection.GetResponse(command);
            }

            this.Connection.SendCommand(command);
            return string.Empty;
        }
        #endregion
    }
}
