/*
 * Exposes AutoFocusToolStrip under the plain ControlDesigner, and only through the
 * container-taking constructor.
 */
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
    [System.ComponentModel.DesignerAttribute(typeof(ControlDesigner))]
    public class InheritableAutoFocusToolStrip : AutoFocusToolStrip
    {
        public InheritableAutoFocusToolStrip(IContainer container) : base(container)
        {
        }
    }
}
