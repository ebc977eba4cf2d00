/*
 * Visual states a control can be drawn in; Normal is 0 and so the default.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface
{
	public enum DrawState
	{
		Normal,
		Hot,
		Focused,
		Selected,
		HotSelected,
		SelectedNotFocused,
		Pressed,
		Disabled
	}
}
