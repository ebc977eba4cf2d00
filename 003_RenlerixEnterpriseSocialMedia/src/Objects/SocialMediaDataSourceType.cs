/*
 * Kinds of data source. Members for the same service share a ResourceName, as the two Twitter, two
 * Facebook and two Instagram entries do. MassRelevance, Custom and None have no ResourceName.
 */
using MivaTro.Enterprise.Infrastructure.Resources;

namespace Renlerix.Enterprise.SocialMedia.Objects {
  public enum SocialMediaDataSourceType {
    [ResourceName("TwitterText")]
    TwitterAccount,
    [ResourceName("TwitterText")]
    TwitterList,
    [ResourceName("FacebookText")]
    FacebookAccount,
    [ResourceName("FacebookText")]
    FacebookPage,
    [ResourceName("RssText")]
    RssFeed,
    MassRelevance,
    [ResourceName("InstagramText")]
    Instagram,
    [ResourceName("YouTooText")]
    YouToo,
    [ResourceName("ShoutText")]
    ShoutTab,
    [ResourceName("InstagramText")]
    InstagramUser,
    [ResourceName("ModeratorUser")]
    Moderator,
    Custom,
    None
  }
}
