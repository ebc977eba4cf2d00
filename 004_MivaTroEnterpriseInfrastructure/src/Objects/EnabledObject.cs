using System;
using MivaTro.Enterprise.Infrastructure.UserInterface.Attributes;

namespace MivaTro.Enterprise.Infrastructure.Objects
{
    [Serializable]
    public class EnabledObject
    {
        /// <summary>
        /// Objects start disabled. Enabled is virtual, so derived classes may add behaviour beyond
        /// this field.
        /// </summary>
        protected bool enabled = false;

        /// <summary>
        /// Gets or sets the flag indicating if the given object is enabled 
        /// </summary>
        [EnabledProperty()]
        public virtual bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
    }
}
