namespace MivaTro.Enterprise.Infrastructure.Attributes
{
    /// <summary>
    /// Defines a base attribute that stores an text value.
    /// </summary>
    public class NameAttribute : ValueAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NameAttribute"/> class.
        /// </summary>
        /// <param name="name">The name to store.</param>
        public NameAttribute(string name)
            : base(name)
        {
        }
    }
}
