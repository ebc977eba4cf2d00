/*
 * Output data formats, text or XML, each with a ResourceName and with ResourceEnumConverter as the
 * type converter.
 */
using System.ComponentModel;
using Renlerix.Enterprise.Automation.Automation.Connections;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.SocialMedia.Objects.Playback {
  [TypeConverter(typeof(ResourceEnumConverter))]
  public enum DataOutputType {
    [ResourceName("TextText")]
    Text,
    [ResourceName("XmlText")]
    Xml
  }
}
