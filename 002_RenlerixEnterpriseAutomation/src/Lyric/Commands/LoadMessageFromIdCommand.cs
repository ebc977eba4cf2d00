using System;
using Renlerix.Enterprise.Automation.Lyric.Devices;

namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    /// <summary>
    /// Provides support for behavior that loads a playout message or node from the asset collection by id.
    /// </summary>
    public static class LoadMessageFromIdCommand
    {
        // "V\5\3\1\{0}\{1}\0\\"
        private const string Command = "V\\5\\3\\1\\{0}\\{1}\\0\\\\";

        /// <summary>
        /// Formats the specified message identifier.
        /// </summary>
        /// <param name="messageId">The message identifier.</param>
        /// <param name="frameBuffer">The frame buffer.</param>
        public static string Format(string messageId, int frameBuffer = 1)
        {
            // The frame buffer comes first in the format arguments because {0} is its slot in the
            // command.
            return string.Format(Command, frameBuffer, messageId);
        }

        /// <summary>
        /// Formats the specified message identifier.
        /// </summary>
        /// <param name="messageId">The message identifier.</param>
        /// <param name="frameBuffer">The frame buffer.</param>
        public static string Format(string messageId, FrameBufferType frameBuffer)
        {
            // Load needs a specific buffer number; Active has no number to send here.
            if (frameBuffer == FrameBufferType.Active)
                throw new ArgumentException("Invalid frame buffer argument. Frame buffer target must be specific (e.g. Fb1, Fb2, etc).");

            return string.Format(Command, (int)frameBuffer, messageId);
        }

        /// <summary>
        /// Expects two responses, as with play.
        /// </summary>
        public static int NumberOfResponses { get { return 2; } }
    }
}
