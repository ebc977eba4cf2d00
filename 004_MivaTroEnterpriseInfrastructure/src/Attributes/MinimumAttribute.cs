namespace MivaTro.Enterprise.Infrastructure.Attributes
{
    /// <summary>
    /// Defines a base attribute that stores an integer value.
    /// </summary>
    public class MinimumAttribute : ValueAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MinimumAttribute"/> class.
        /// </summary>
        /// <param name="minimum">The minimum to store.</param>
        public MinimumAttribute(int minimum) : base(minimum)
        {   
        }
    }
}
