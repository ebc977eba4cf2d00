using MivaTro.Enterprise.Infrastructure.Attributes;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.Attributes
{
    /// <summary>
    /// The width in pixels of the column a list view editor makes for the property.
    /// </summary>
    public class ColumnWidthAttribute : ValueAttribute
    {
        public ColumnWidthAttribute(int width)
            : base(width)
        {
        }
    }
}
