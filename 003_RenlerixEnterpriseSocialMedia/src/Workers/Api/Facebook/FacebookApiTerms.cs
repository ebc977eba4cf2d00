/*
 * Facebook API terms: posts, me, feed and comments.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook
{
  public enum FacebookApiTerms
  {
    Posts,
    Me,
    Feed,
    Comments
  }
}
