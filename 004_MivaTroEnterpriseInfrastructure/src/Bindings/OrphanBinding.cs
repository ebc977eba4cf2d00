using System;
using System.Drawing;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Objects;
using MivaTro.Enterprise.Infrastructure.Properties;

namespace MivaTro.Enterprise.Infrastructure.Bindings
{
    /// <summary>
    /// Defines an unknown binding.
    /// </summary>
    public class OrphanBinding : IBinding
    {
        private readonly IBindingParent parent;
        private readonly IPropertyList properties;

        /// <summary>
        /// Instantiates a new binding based upon the specified <see cref="IBindingParent"/>.
        /// </summary>
        public OrphanBinding(IBindingParent parent)
        {
            // The parent is kept only to answer Parent.
            this.parent = parent;
            // A fresh, empty property list, so Target is never null for an orphan.
            properties = new PropertyList();
        }

        /// <summary>
        /// Raised when the target of this binding has changed.
        /// </summary>
        public event EventHandler<BindingNotificationEventArgs> TargetChanged;

        /// <summary>
        /// Raised when the value of this binding has changed.
        /// </summary>
        public event EventHandler<BindingNotificationEventArgs> TargetValueChanged;

        /// <summary>
        /// Gets a <see cref="Image"/> that represents this binding.
        /// </summary>
        public Image Image
        {
            // Always the warning image, which marks the binding as unresolved wherever bindings
            // are shown.
            get { return Properties.Resources.warning; }
        }

        /// <summary>
        /// Gets the parent of this binding.
        /// </summary>
        public IBindingParent Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// Gets the property of this binding.
        /// </summary>
        public string Property
        {
            // Empty rather than null, so callers that only check for null treat an orphan as
            // having a property.
            get { return String.Empty; }
        }

        /// <summary>
        /// Gets the target of this binding.
        /// </summary>
        public IPropertyList Target
        {
            get { return properties; }
        }

        /// <summary>
        /// Gets or sets the protocol-specific string representation of this source.
        /// </summary>
        [XmlAttribute("Target")]
        public string Text { get; set; }

        /// <summary>
        /// Gets the value of this binding.  The value of this binding is either stored directly or retrieved from the target each time it is accessed.  
        /// </summary>
        public object Value
        {
            // An orphan never supplies a value.
            get { return null; }
        }

        /// <summary>
        /// Update.
        /// </summary>
        /// <param name="value">The new value.</param>
        public void UpdateValue(object value)
        {
        }
    }
}
