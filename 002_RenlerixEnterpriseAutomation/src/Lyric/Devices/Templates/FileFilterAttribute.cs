/*
 * Attribute that carries a file filter string, passed unchanged to the ValueAttribute base
 * constructor.
 */
using MivaTro.Enterprise.Infrastructure.Attributes;

namespace Renlerix.Enterprise.Automation.Lyric.Devices.Templates
{
    public class FileFilterAttribute : ValueAttribute
    {
        public FileFilterAttribute(string filter) : base(filter) { }
    }
}
