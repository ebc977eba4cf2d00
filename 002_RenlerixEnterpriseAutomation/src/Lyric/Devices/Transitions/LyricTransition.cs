/*
 * Named transition with an animation length, used as the item type of LyricTransitionList.
 */
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Transitions
{
    public class LyricTransition
    {
        public int AnimationLength { get; set; }

        public string Name { get; set; }
    }
}
