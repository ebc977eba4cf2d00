/*
 * Builds a fixed script command that deletes every scene in the active frame buffer's Scenes(1)
 * collection. Callers send the result of Format and expect NumberOfResponses replies.
 */
namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    public class ClearCanvasCommand
    {
        // "E\'Clear Canvas~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(1)~call FrameBuffer(ActiveFrameBuffer).DeleteScene(scene)~next~\\"
        private const string Command = "E\\" + @"'Clear Canvas~" +
                                 "for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(1)~" +
                                 "call FrameBuffer(ActiveFrameBuffer).DeleteScene(scene)~" +
                                 "next~\\\\";

        /// <summary>
        /// No escaping pass is needed because no caller-supplied text enters this string.
        /// </summary>
        public static string Format()
        {
            return Command;
        }

        public static int NumberOfResponses { get { return 1; } }
    }
}
