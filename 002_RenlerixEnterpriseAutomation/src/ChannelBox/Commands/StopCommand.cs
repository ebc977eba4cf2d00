namespace Renlerix.Enterprise.Automation.ChannelBox.Commands
{
    /// <summary>
    /// Stops a playing scene; the device answers "*".
    /// </summary>
    public static class StopCommand
    {
        // "Stop{<scene>}"
        private const string Command = "Stop{{{0}}}";

        public static string Format(string sceneId)
        {
            return string.Format(Command, sceneId);
        }
    }
}
