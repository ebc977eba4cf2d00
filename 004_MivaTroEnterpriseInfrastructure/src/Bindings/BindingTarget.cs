using MivaTro.Enterprise.Infrastructure.Extensions;
using System;
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.Bindings
{
    /// <summary>
    /// Defines an object that can be bound to an text source based on changes in value.
    /// </summary>
    public class BindingTarget : IBindingTarget
    {
        private string text;

        /// <summary>
        /// Creates a new binding target instance with the specified name.
        /// </summary>
        /// <param name="name">The name of the target.</param>
        public BindingTarget(string name)
        {
            // Assigning Text raises TargetChanged, but no handler can be attached yet during
            // construction.
            Text = name;
        }

        /// <summary>
        /// Creates a new binding target instance with the specified name, category, and image.
        /// </summary>
        /// <param name="name">The name of the target.</param>
        /// <param name="category">The category of the target.</param>
        /// <param name="image">A <see cref="Image"/> that represents the target.</param>
        public BindingTarget(string name, string category, Image image)
        {
            Text = name;
            Category = category;
            Image = image;
        }

        /// <summary>
        /// Raised when the text of this binding has changed.
        /// </summary>
        public event EventHandler TargetChanged;

        /// <summary>
        /// Gets the category of this source.
        /// </summary>
        public string Category { get; private set; }

        /// <summary>
        /// Gets a <see cref="Image"/> that represents this source.
        /// </summary>
        public Image Image { get; private set; }

        /// <summary>
        /// Gets or sets the text of this binding.
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                // Raised on every set, even when the text is unchanged.
                TargetChanged.DynamicRaise(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets the value of this binding is not applicable for a target.
        /// </summary>
        public object Value
        {
            // A target carries no value, so this is always null.
            get { return null; }
        }

        #region IEquatable<IBindingTarget> Members

        /// <summary>
        /// Determines whether the specified <see cref="IBindingTarget"/> is equal to the current <see cref="IBindingTarget"/>.
        /// </summary>
        /// <param name="other">The <see cref="IBindingTarget"/> to compare with the current <see cref="IBindingTarget"/>.</param>
        /// <returns>true if the specified <see cref="IBindingTarget"/> is equal to the current <see cref="IBindingTarget"/>; otherwise, false.</returns>
        public bool Equals(IBindingTarget other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Equality uses Category and Text only, compared ordinally and case-sensitively. Image
            // is ignored. Two null categories compare equal.
            return String.Equals(Category, other.Category) && String.Equals(Text, other.Text);
        }

        #endregion IEquatable<IBindingTarget> Members

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="Object"/>.
        /// </summary>
        /// <param name="other">The <see cref="object"/> to compare with the current <see cref="object"/>.</param>
        /// <returns>true if the specified <see cref="object"/> is equal to the current <see cref="object"/>; otherwise, false.</returns>
        public override bool Equals(object other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // This overload requires the exact same runtime type. The IBindingTarget overload
            // compares any implementation by Category and Text.
            return other.GetType() == GetType() && Equals((IBindingTarget)other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>A hash code for the current <see cref="Object"/>.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // The hash uses the same two fields as Equals. Multiplying by 397 spreads Category
                // before the XOR, and unchecked lets overflow wrap instead of throw. Because Text
                // is settable, changing it changes the hash, so an instance changed while inside a
                // hashed collection can no longer be found there.
                return ((Category != null ? Category.GetHashCode() : 0) * 397) ^ (Text != null ? Text.GetHashCode() : 0);
            }
        }
    }
}
