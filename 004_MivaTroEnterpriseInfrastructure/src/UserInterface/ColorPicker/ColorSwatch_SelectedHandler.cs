/*
 * An internal callback carrying a sender and ColorSelectedEventArgs for a swatch selection.
 */
namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
	internal delegate void ColorSwatchSelectedHandler(object sender, ColorSelectedEventArgs e);
}
