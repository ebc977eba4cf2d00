using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.Attributes
{
    /// <summary>
    /// Names the property whose edits make this property's cell refresh.
    /// </summary>
    public class DependentPropertyAttribute : ValueAttribute
    {
        public DependentPropertyAttribute([Localizable(false)]string propertyName)
            : base(propertyName)
        {
        }
    }
}
