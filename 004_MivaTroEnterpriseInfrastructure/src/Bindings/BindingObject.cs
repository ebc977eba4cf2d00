using System;
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Objects;
using System.Xml.Serialization;

namespace MivaTro.Enterprise.Infrastructure.Bindings
{
    /// <summary>
    /// Defines an object that can be bound to a target based on changes in value.
    /// </summary>
    public class BindingObject : IBinding
    {
        /// <summary>
        /// Backing field that lets the setter move the NameChanged subscription between targets.
        /// </summary>
        private IPropertyList target;

        /// <summary>
        /// Instantiates a new binding based upon the specified target.
        /// </summary>
        /// <param name="parent">An <see cref="IBindingParent"/> that is the parent of the binding.</param>
        public BindingObject(IBindingParent parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// Gets the image of this object.
        /// </summary>
        public virtual Image Image { get; protected set; }

        /// <summary>
        /// Gets the parent of this binding.
        /// </summary>
        [XmlIgnore]
        public IBindingParent Parent { get; private set; }

        /// <summary>
        /// Gets or sets the object that is bound to this binding.  Implementers are responsible for updating the return 
        /// value of Value based upon this property.
        /// </summary>
        [XmlIgnore]
        public virtual IPropertyList Target
        {
            get { return target; }
            set
            {
                // The old target is detached first, so renaming it after replacement no longer
                // raises TargetChanged.
                if (target != null)
                {
                    target.NameChanged -= OnTargetNameChanged;
                }
                target = value;
                if (target != null)
                {
                    target.NameChanged += OnTargetNameChanged;
                }
                // Raised on every set, including null or the same target.
                RaiseTargetChanged();
            }
        }

        /// <summary>
        /// The property of <see cref="Target"/> that is bound to this binding.  Values of <see cref="Target"/> are stored into 
        /// <see cref="Value"/>.
        /// </summary>
        [XmlIgnore]
        public virtual string Property { get; set; }

        /// <summary>
        /// Gets or sets the protocol-specific string representation of this binding.
        /// </summary>
        [XmlAttribute("Target")]
        public virtual string Text { get; set; }

        /// <summary>
        /// Gets the value of this binding.  The value of this binding is either stored directly or retrieved from the target each time it is accessed.  
        /// </summary>
        public virtual object Value
        {
            get
            {
                // Read live through the indexer on each access. The value is null when either
                // Target or Property is null.
                if (Target != null && Property != null)
                {
                    return Target[Property];
                }
                return null;
            }
        }

        /// <summary>
        /// Raised when the object of this binding has changed.
        /// </summary>
        public event EventHandler<BindingNotificationEventArgs> TargetChanged;

        /// <summary>
        /// Raised when the value of this binding has changed.
        /// </summary>
        public event EventHandler<BindingNotificationEventArgs> TargetValueChanged;

        /// <summary>
        /// Updates the <see cref="Value"/> property of this binding.
        /// </summary>
        /// <param name="value">The new value.</param>
        public virtual void UpdateValue(object value)
        {
            // The base stores nothing and only notifies, so overrides must keep the value
            // themselves.
            RaiseTargetValueChanged();
        }

        /// <summary>
        /// Raises the <see cref="TargetChanged"/> event.
        /// </summary>
        protected void RaiseTargetChanged()
        {
            TargetChanged.Raise(this, new BindingNotificationEventArgs(this));
        }

        /// <summary>
        /// Raises the <see cref="TargetValueChanged"/> event.
        /// </summary>
        protected void RaiseTargetValueChanged()
        {
            TargetValueChanged.Raise(this, new BindingNotificationEventArgs(this));
        }

        /// <summary>
        /// A rename of the target is reported as a target change, not a value change.
        /// </summary>
        private void OnTargetNameChanged(IPropertyList parent, string previousName)
        {
            RaiseTargetChanged();
        }
    }
}
