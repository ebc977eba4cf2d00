/*
 * Marks a member with a yes/no copy flag; the parameterless form passes true to ValueAttribute.
 */
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace Renlerix.ChannelBox.Scene.Attributes
{
    public class CanCopyAttribute : ValueAttribute
    {
        public CanCopyAttribute()
            : this(true)
        {
        }

        public CanCopyAttribute(bool canCopy)
            : base(canCopy)
        {
        }
    }
}
