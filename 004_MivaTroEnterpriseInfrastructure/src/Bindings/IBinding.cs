using System;
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Objects;
using System.Xml.Serialization;

namespace MivaTro.Enterprise.Infrastructure.Bindings
{
    /// <summary>
    /// Used to bind a <see cref="IPropertyList"/> source property to another source property's values.
    /// </summary>
    public interface IBinding
    {
        /// <summary>
        /// Raised when the object of this binding has changed.
        /// </summary>
        event EventHandler<BindingNotificationEventArgs> TargetChanged;

        /// <summary>
        /// Raised when the value of this binding has changed.
        /// </summary>
        event EventHandler<BindingNotificationEventArgs> TargetValueChanged;

        /// <summary>
        /// Gets a <see cref="Image"/> that represents this binding.
        /// </summary>
        Image Image { get; }

        /// <summary>
        /// Gets the parent of this binding.
        /// </summary>
        [XmlIgnore]
        IBindingParent Parent { get; }
        /// <summary>
        /// Gets the property of <see cref="Target"/> that is bound to this binding.  Values of <see cref="Target"/> are stored into 
        /// <see cref="Value"/>.
        /// </summary>
        [XmlIgnore]
        string Property { get; }

        /// <summary>
        /// Gets the object that is bound to this binding.  Implementers are responsible for updating the return 
        /// value of Value based upon this property.
        /// </summary>
        [XmlIgnore]
        IPropertyList Target { get; }

        /// <summary>
        /// Gets or sets the protocol-specific string representation of this binding.
        /// </summary>
        [XmlAttribute]
        string Text { get; set; }

        /// <summary>
        /// Gets the value of this binding.  The value of this binding is either stored directly or retrieved from the target each time it is accessed.  
        /// </summary>
        /// <exception cref="ExpressionException">The value of this binding could not be evaluated.</exception>
        object Value { get; }

        /// <summary>
        /// Updates the <see cref="Value"/> property of this binding.
        /// </summary>
        /// <param name="value">The new value.</param>
        void UpdateValue(object value);
    }
}
