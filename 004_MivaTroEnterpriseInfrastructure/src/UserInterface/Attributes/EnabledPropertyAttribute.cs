using MivaTro.Enterprise.Infrastructure.Attributes;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.Attributes
{
    /// <summary>
    /// Marks the bool property that a list view editor shows as the row checkbox instead of a
    /// column. The stored value is always true.
    /// </summary>
    public class EnabledPropertyAttribute : ValueAttribute
    {
        public EnabledPropertyAttribute()
            : base(true)
        {
        }
    }
}
