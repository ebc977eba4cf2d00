using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.PopupMenu.Controls
{
	/// <summary>
	/// All three members are settable, so a container can swap its parent control or its menu.
	/// </summary>
	public interface IPopupMenuContainer
	{
		Control Control { get; set; }

		// Gets or sets a value that indicates whether the pop-up menu is aligned with
		// respect to the right/left edge of its parent control.
		LeftRightAlignment MenuAlignment { get; set; }

		// Gets or sets the PopupMenuControlBase used to show contextual options to
		// the user.
		PopupMenuControlBase PopupMenuControlBase { get; set; }
	}
}
