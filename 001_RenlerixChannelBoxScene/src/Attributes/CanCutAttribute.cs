/*
 * Marks a member with a boolean cut flag that the ValueAttribute base stores; the parameterless
 * form passes true.
 */
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace Renlerix.ChannelBox.Scene.Attributes
{
    public class CanCutAttribute : ValueAttribute
    {
        public CanCutAttribute()
            : this(true)
        {
        }

        public CanCutAttribute(bool canCut)
            : base(canCut)
        {
        }
    }
}
