/*
 * Bit flags that are combined with OR and passed as the flags argument of User32.AnimateWindow.
 */
namespace MivaTro.Enterprise.Infrastructure.Animation
{
    /// <summary>
    /// The AW_* flags that AnimateWindow takes.
    /// </summary>
    public static class AnimationConstants
    {
        public const int AW_HOR_POSITIVE = 0x00000001;
        public const int AW_HOR_NEGATIVE = 0x00000002;
        public const int AW_VER_POSITIVE = 0x00000004;
        public const int AW_VER_NEGATIVE = 0x00000008;
        public const int AW_CENTER = 0x00000010;
        /// <summary>
        /// Without AW_HIDE the call shows the window; with it, the window is hidden.
        /// </summary>
        public const int AW_HIDE = 0x00010000;
        public const int AW_ACTIVATE = 0x00020000;
        public const int AW_SLIDE = 0x00040000;
        public const int AW_BLEND = 0x00080000;
    }
}
