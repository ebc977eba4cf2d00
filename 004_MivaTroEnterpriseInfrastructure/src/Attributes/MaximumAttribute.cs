namespace MivaTro.Enterprise.Infrastructure.Attributes
{
    /// <summary>
    /// Defines a base attribute that stores an integer value.
    /// </summary>
    public class MaximumAttribute : ValueAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MaximumAttribute"/> class.
        /// </summary>
        /// <param name="maximum">The maximum to store.</param>
        public MaximumAttribute(int maximum) : base(maximum)
        {   
        }
    }
}
