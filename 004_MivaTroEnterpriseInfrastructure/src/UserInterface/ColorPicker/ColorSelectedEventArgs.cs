/*
 * Carries the color chosen in the picker to its handlers and cannot change after construction.
 */
using System;
using System.Drawing;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    internal class ColorSelectedEventArgs : EventArgs
    {
        internal ColorSelectedEventArgs(Color color)
        {
            Color = color;
        }

        internal Color Color { get; private set; }
    }
}
