/*
 * Contract for a filter: its name, id, gathered posts, access token, source and filter kind, plus
 * a Clone method.
 */
using System.Collections.Generic;

namespace Renlerix.Enterprise.SocialMedia.Objects.Filters {
  public interface IFilterType {
    string Name { get; set; }
    string Id { get; set; }
    List<UserPost> Posts { get; set; }
    string AccessToken { get; }
    SocialMediaDataSourceType SocialMediaDataSourceType { get; set; }
    FilterType FilterType { get; set; }
    IFilterType Clone();
  }
}
