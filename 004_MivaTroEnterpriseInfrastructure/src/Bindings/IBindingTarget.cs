using System;
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.Bindings
{
    /// <summary>
    /// Defines an object that can be bound to an text source based on changes in value.
    /// </summary>
    public interface IBindingTarget : IEquatable<IBindingTarget>
    {
        /// <summary>
        /// Raised when the text of this binding has changed.
        /// </summary>
        event EventHandler TargetChanged;

        /// <summary>
        /// Gets the category of this source.
        /// </summary>
        string Category { get; }

        /// <summary>
        /// Gets a <see cref="Image"/> that represents this source.
        /// </summary>
        Image Image { get; }
        
        /// <summary>
        /// Gets the text of this source.
        /// </summary>
        string Text {get; set;}

        /// <summary>
        /// Gets the value that is reprsented by this target.
        /// </summary>
        object Value { get; }
    }
}
