using Renlerix.Enterprise.Automation.Lyric.Devices;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides support for behavior that selects a frame buffer.
    /// </summary>
    public static class SelectFrameBufferCommand
    {
        // "Y\Õ÷{0}\\"
        private const string Command = "Y\\Õ÷{0}\\\\";

        public static int NumberOfResponses { get { return 1; } }

        /// <summary>
        /// Fails when Active is passed, because only a specific buffer number can be sent.
        /// </summary>
        public static string Format(FrameBufferType frameBuffer)
        {
            // Frame buffer type does not support "Active" which is not selectable by this command
            if (frameBuffer == FrameBufferType.Active) 
                throw new ArgumentException("Cannot select the active frame buffer");

            return string.Format(Command, (int)frameBuffer);
        }
    }
}
