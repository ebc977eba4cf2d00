namespace Renlerix.Enterprise.Automation.ChannelBox.Commands
{
    /// <summary>
    /// Asks for the device's scenes; the device answers with the XML of its scene list on one
    /// line.
    /// </summary>
    public static class ListScenesCommand
    {
        private const string Command = "ListScenes";

        public static string Format()
        {
            return Command;
        }
    }
}
