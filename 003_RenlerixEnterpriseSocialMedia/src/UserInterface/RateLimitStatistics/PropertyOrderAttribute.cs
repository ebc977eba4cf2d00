using MivaTro.Enterprise.Infrastructure.Attributes;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.RateLimitStatistics
{
    /// <summary>
    /// Position of a property's column in the statistics view, lowest first.
    /// </summary>
    public class PropertyOrderAttribute : ValueAttribute
    {
        public PropertyOrderAttribute(int order) : base(order)
        {
        }

        public int Order
        {
            get { return (int)value; }
        }
    }
}
