/*
 * Saves a tab's last-synced Guid and its recent commands. UserTab is marked XmlIgnore and is left
 * out of XML serialization.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects.Preservables
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using Renlerix.Enterprise.SocialMedia.Commands;

    public class ControlPreservable : IPreservable
    {
        public ControlPreservable()
        {
            // Starts at Guid.Empty, the same value default(Guid) gives.
            LastToSync = Guid.Empty;
            LastCommands = new List<ICommand>();
        }

        public Guid LastToSync
        {
            get;
            set;
        }

        public List<ICommand> LastCommands
        {
            get;
            set;
        }

        [XmlIgnore]
        public UserTab UserTab
        {
            get;
            set;
        }
    }
}
