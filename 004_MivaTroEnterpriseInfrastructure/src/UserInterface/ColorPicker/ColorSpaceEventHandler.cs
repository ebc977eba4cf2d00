/*
 * An internal callback taking the ColorSpace that raised it plus EventArgs.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
	internal delegate void ColorSpaceEventHandler(ColorSpace sender, EventArgs e);
}
