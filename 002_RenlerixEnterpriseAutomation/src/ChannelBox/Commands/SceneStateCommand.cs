namespace Renlerix.Enterprise.Automation.ChannelBox.Commands
{
    /// <summary>
    /// Asks for a scene's state; the device answers Loaded, Loading, NonExistent, Playing or Stopping.
    /// </summary>
    public static class SceneStateCommand
    {
        // "SceneState{<scene>}"
        private const string Command = "SceneState{{{0}}}";

        public static string Format(string sceneId)
        {
            return string.Format(Command, sceneId);
        }
    }
}
