namespace MivaTro.Enterprise.Infrastructure.Attributes
{
    /// <summary>
    /// Defines a base attribute that stores an integer value.
    /// </summary>
    public class DecimalPlacesAttribute : ValueAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DecimalPlacesAttribute"/> class.
        /// </summary>
        /// <param name="value">The value to store.</param>
        public DecimalPlacesAttribute(int value) : base(value)
        {
        }
    }
}
