using Renlerix.Enterprise.Automation.Lyric.Devices;

namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides support for behavior that plays a loaded node or message.
    /// </summary>
    /// <remarks>
    /// 2-part: On result 1) "Y\Õ÷5\\" which selects the frame buffer for subsequent operations, 2) V\6\{0}\1\\"
    /// </remarks>
    public static class PlayGenericMessageCommand
    {
        // "V\6\{0}\1\\"
        private const string Command = "V\\6\\{0}\\1\\\\";
        /// <summary>
        /// Set to Fb1.
        /// </summary>
        private const FrameBufferType DefaultFrameBuffer = FrameBufferType.Fb1;

        /// <summary>
        /// The number of bytes expected in response
        /// </summary>
        public static int NumberOfResponses { get { return 2; } }

        /// <summary>
        /// Formats the specified frame buffer.
        /// </summary>
        /// <param name="frameBuffer">The frame buffer.</param>
        public static string Format(FrameBufferType frameBuffer)
        {
            // Play needs a specific buffer number, so Active is rejected.
            if (frameBuffer == FrameBufferType.Active) 
                throw new System.ArgumentException("Invalid frame buffer argument. Frame buffer target must be specific (e.g. Fb1, Fb2, etc).");

            return string.Format(Command, (int)frameBuffer);
        }
    }
}
