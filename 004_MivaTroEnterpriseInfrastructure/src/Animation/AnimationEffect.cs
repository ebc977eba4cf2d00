namespace MivaTro.Enterprise.Infrastructure.Animation
{
    /// <summary>
    /// Defines the animation effect configuration for a window.
    /// </summary>
    public enum AnimationEffect
    {
        /// <summary>
        /// Use roll animation based on the <see cref="AnimationDirection"/> given to an animate method.
        /// </summary>
        Roll = 0,

        /// <summary>
        /// Use outward animation from the center of the window.
        /// </summary>
        Center = AnimationConstants.AW_CENTER,

        /// <summary>
        /// Use slide animation based on the <see cref="AnimationDirection"/> given to an animate method.
        /// </summary>
        Slide = AnimationConstants.AW_SLIDE,

        /// <summary>
        /// Use alpha fade animation when showing or hiding from one window to another.
        /// </summary>
        Blend = AnimationConstants.AW_BLEND
    }
}
