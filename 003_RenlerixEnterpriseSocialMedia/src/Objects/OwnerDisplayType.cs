/*
 * How a post owner is shown: username, real name or both. Each member has a ResourceName, and
 * ResourceEnumConverter is the type converter.
 */
using System.ComponentModel;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.SocialMedia.Objects {
  [TypeConverter(typeof(ResourceEnumConverter))]
  public enum OwnerDisplayType {
    [ResourceName("UsernameOnlyText")]
    Username,
    [ResourceName("RealNameOnlyText")]
    RealName,
    [ResourceName("BothText")]
    Both
  }
}
