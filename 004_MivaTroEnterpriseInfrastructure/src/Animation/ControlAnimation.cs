using MivaTro.Enterprise.Infrastructure.Windows;
using System.Windows.Forms;

namespace MivaTro.Enterprise.Infrastructure.Animation
{
    /// <summary>
    /// Defines a class that handles animating controls.
    /// </summary>
    public static class ControlAnimation
    {
        /// <summary>
        /// Animates the showing or hiding of the control with the specified effect, direction, and speed.
        /// </summary>
        /// <param name="control">A control to animate.</param>
        /// <param name="effect">An <see cref="AnimationEffect"/> value that represents the effect of the animation.</param>
        /// <param name="direction">An <see cref="AnimationDirection"/> value that represents the direction of the animation.</param>
        /// <param name="time">The number of milliseconds the animation should take to animate.</param>
        public static void Animate(this Control control, AnimationEffect effect, AnimationDirection direction, int time)
        {
            // Roll is 0, so it adds no bit and acts as the absence of the other effects.
            var flag = (int)effect;
            // The current visibility decides the direction: a visible control is hidden, a hidden
            // one is shown and activated.
            flag |= control.Visible ? AnimationConstants.AW_HIDE : AnimationConstants.AW_ACTIVATE;
            flag |= (int)direction;
            // Reading Handle creates the window handle if it does not exist yet. The call returns
            // only after the animation runs for the given number of milliseconds. Where it is
            // missing (Mono), the control is shown or hidden without the animation.
            try
            {
                User32.AnimateWindow(control.Handle, time, flag);
            }
            catch (System.EntryPointNotFoundException)
            {
            }
            // Visible is flipped afterwards, so the Windows Forms state matches what the animation
            // left on screen.
            control.Visible = !control.Visible;
        }
    }
}
