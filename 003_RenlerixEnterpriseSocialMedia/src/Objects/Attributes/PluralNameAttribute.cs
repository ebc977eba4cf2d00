/*
 * Attribute that carries a plural name as text; Name returns the base class's stored value
 * converted back to a string.
 */
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace Renlerix.Enterprise.SocialMedia.Objects.Attributes
{
    public class PluralNameAttribute : ValueAttribute
    {
        public PluralNameAttribute(string text) : base(text)
        {
        }

        public string Name
        {
            get { return value.ToString(); }
        }
    }
}
