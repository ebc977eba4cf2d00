/*
 * Tab, Comma and Pipe equal the character codes of the characters they name. Custom is 256, which
 * lies outside the single-byte range.
 */
using MivaTro.Enterprise.Infrastructure.Resources;
using System.ComponentModel;

namespace Renlerix.Enterprise.SocialMedia.Objects.Playback {
  [TypeConverter(typeof(ResourceEnumConverter))]
  public enum DelimiterType {
    Tab = 9,
    Comma = 44,
    Pipe = 124,
    Custom = 256
  }
}
