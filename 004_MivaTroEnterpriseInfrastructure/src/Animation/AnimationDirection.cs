namespace MivaTro.Enterprise.Infrastructure.Animation
{
    /// <summary>
    /// Defines the animation effect configuration for a window.
    /// </summary>
    public enum AnimationDirection
    {
        /// <summary>
        /// Animates the window from left to right.
        /// </summary>
        Right = AnimationConstants.AW_HOR_POSITIVE,

        /// <summary>
        /// Animates the window from right to left.
        /// </summary>
        Left = AnimationConstants.AW_HOR_NEGATIVE,

        /// <summary>
        /// Animates the window from top to bottom.
        /// </summary>
        Down = AnimationConstants.AW_VER_POSITIVE,

        /// <summary>
        /// Animates the window from bottom to top.
        /// </summary>
        Up = AnimationConstants.AW_VER_NEGATIVE
    }
}
