namespace MivaTro.Enterprise.Infrastructure.Attributes
{
    /// <summary>
    /// Defines a base attribute that stores an text value.
    /// </summary>
    public class MessageAttribute : ValueAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageAttribute"/> class.
        /// </summary>
        /// <param name="message">The message to store.</param>
        public MessageAttribute(string message)
            : base(message)
        {
        }
    }
}
