namespace Renlerix.Enterprise.Automation.ChannelBox.Commands
{
    /// <summary>
    /// Loads a scene, ready to play; the device answers "*", or "NonExistent" when it has no such scene.
    /// </summary>
    public static class LoadCommand
    {
        // "Load{<scene>}"
        private const string Command = "Load{{{0}}}";

        public static string Format(string sceneId)
        {
            return string.Format(Command, sceneId);
        }
    }
}
