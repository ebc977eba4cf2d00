/*
 * Kinds of post filter across Twitter, Facebook, Instagram, RSS and other sources. Declaration
 * order fixes each member's integer value.
 */
namespace Renlerix.Enterprise.SocialMedia.Objects
{
  public enum FilterType
  {
    TwitterAccount,
    TwitterSearch,
    TwitterList,
    FacebookAccount,
    FacebookPage,
    FacebookStatus,
    FacebookSearch,
    Moderator,
    AllPosts,
    RssFeed,
    MassRelevance,
    InstagramAccount,
    InstagramList,
    InstagramSearch,
    YouToo,
    Favorites,
    ShoutTab,
    InstagramUser
  }
}
