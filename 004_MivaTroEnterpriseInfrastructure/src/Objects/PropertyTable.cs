/*
 * Specializes the generic property table so that CreateEntry makes plain PropertyEntry objects.
 */
namespace MivaTro.Enterprise.Infrastructure.Objects
{
    public class PropertyTable : PropertyTable<PropertyEntry, IProperty>
    {
        public PropertyTable(IPropertyList parent)
            : base(parent)
        {
        }

        protected override PropertyEntry CreateEntry()
        {
            return new PropertyEntry();
        }
    }
}
