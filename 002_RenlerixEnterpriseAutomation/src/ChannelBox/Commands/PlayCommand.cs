namespace Renlerix.Enterprise.Automation.ChannelBox.Commands
{
    /// <summary>
    /// Plays a loaded scene; the device answers "*".
    /// </summary>
    public static class PlayCommand
    {
        // "Play{<scene>}"
        private const string Command = "Play{{{0}}}";

        public static string Format(string sceneId)
        {
            return string.Format(Command, sceneId);
        }
    }
}
