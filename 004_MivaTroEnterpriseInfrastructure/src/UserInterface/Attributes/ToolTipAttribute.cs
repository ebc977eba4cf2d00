using MivaTro.Enterprise.Infrastructure.Attributes;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.Attributes
{
    /// <summary>
    /// Gives a property's tooltip text directly, ahead of any tooltip resource.
    /// </summary>
    public class ToolTipAttribute : ValueAttribute
    {
        public ToolTipAttribute(string toolTip)
            : base(toolTip)
        {
        }
    }
}
