/*
 * Supplies a fixed script command that calls tocanvas on each scene in the active frame buffer's
 * Scenes(2) collection. The canvas-clearing command, by contrast, deletes scenes from Scenes(1).
 */
namespace Renlerix.Enterprise.Automation.Lyric.Commands
{
    public static class ClearOutputCommand
    {
        // "E\'Clear Output~for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(2)~scene.tocanvas~next\\"
        private const string Command = "E\\" + @"'Clear Output~" +
                                       "for each scene in FrameBuffer(ActiveFrameBuffer).Scenes(2)~" +
                                       "scene.tocanvas~" +
                                       "next\\\\";

        /// <summary>
        /// The script has no placeholders, so the constant is returned as is, without a
        /// string.Format pass.
        /// </summary>
        public static string Format()
        {
            return Command;
        }

        public static int NumberOfResponses { get { return 1; } }
    }
}
