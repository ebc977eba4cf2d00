/*
 * Marks a member with a boolean rename flag that the ValueAttribute base stores; the parameterless
 * constructor means true.
 */
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace Renlerix.ChannelBox.Scene.Attributes
{
    public class CanRenameAttribute : ValueAttribute
    {
        public CanRenameAttribute()
            : this(true)
        {
        }

        public CanRenameAttribute(bool canRename)
            : base(canRename)
        {
        }
    }
}
