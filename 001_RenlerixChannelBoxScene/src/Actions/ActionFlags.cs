/*
 * Bit values marking an Action as default or native; None is zero.
 */
namespace Renlerix.ChannelBox.Scene.Actions
{
    public enum ActionFlags
    {
        None = 0x00,
        Default = 0x01,
        Native = 0x02
    }
}
