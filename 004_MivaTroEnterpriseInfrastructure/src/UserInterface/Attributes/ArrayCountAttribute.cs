using MivaTro.Enterprise.Infrastructure.Attributes;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.Attributes
{
    /// <summary>
    /// The number of elements of a list property that get a column each.
    /// </summary>
    public class ArrayCountAttribute : ValueAttribute
    {
        public ArrayCountAttribute(int count)
            : base(count)
        {
        }
    }
}
