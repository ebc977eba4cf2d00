using System;

namespace MivaTro.Enterprise.Infrastructure.Attributes
{
    /// <summary>
    /// Defines a base attribute that stores some object.
    /// </summary>
    public class ValueAttribute : Attribute
    {
        /// <summary>
        /// The value of this attribute.
        /// </summary>
        protected object value;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueAttribute"/> class.
        /// </summary>
        /// <param name="value">The value to store.</param>
        public ValueAttribute(object value)
        {
            // Stored as object, so readers must cast Value to the type the subclass passed, such
            // as int or string.
            this.value = value;
        }

        /// <summary>
        /// Gets the value of this attribute.
        /// </summary>
        public object Value
        {
            get { return value; }
        }
    }
}
