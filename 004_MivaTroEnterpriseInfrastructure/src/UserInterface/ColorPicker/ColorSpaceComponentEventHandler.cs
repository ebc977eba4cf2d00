/*
 * An internal callback taking the ColorSpaceComponent that raised it plus EventArgs.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
	internal delegate void ColorSpaceComponentEventHandler(ColorSpaceComponent sender, EventArgs e);
}
