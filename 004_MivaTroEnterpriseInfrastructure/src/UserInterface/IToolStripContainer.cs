/*
 * A contract for something exposing a ToolStrip and a visibility toggle.
 */
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	public interface IToolStripContainer
	{
		ToolStrip ToolStrip { get; }
		bool Visible { get; set; }
	}
}
