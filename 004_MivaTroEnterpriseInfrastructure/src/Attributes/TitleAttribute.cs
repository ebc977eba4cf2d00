namespace MivaTro.Enterprise.Infrastructure.Attributes
{
    /// <summary>
    /// Defines a base attribute that stores an text value.
    /// </summary>
    public class TitleAttribute : ValueAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TitleAttribute"/> class.
        /// </summary>
        /// <param name="title">The title to store.</param>
        public TitleAttribute(string title)
            : base(title)
        {
        }
    }
}
