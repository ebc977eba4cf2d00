/*
 * A roll text object that adds nothing of its own; all of its behaviour comes from
 * ScrollingTextObjectBase.
 */
using Renlerix.ChannelBox.Scene.Properties;
using MivaTro.Enterprise.Infrastructure.Xml;
using MivaTro.Enterprise.Infrastructure;
using MivaTro.Enterprise.Infrastructure.TimeCode;
using Renlerix.ChannelBox.Scene.Keyframes;

namespace Renlerix.ChannelBox.Scene.Graphics
{
    public class RollObject : ScrollingTextObjectBase
    {
        public RollObject()
        {
        }
    }
}
