/*
 * Attribute carrying a boolean delete permission; the parameterless form passes true to the base
 * value.
 */
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace Renlerix.ChannelBox.Scene.Attributes
{
    public class CanDeleteAttribute : ValueAttribute
    {
        public CanDeleteAttribute() : this(true) { }
        public CanDeleteAttribute(bool canDelete) : base(canDelete) { }
    }
}
