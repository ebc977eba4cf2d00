/*
 * Kinds of Facebook id, named in lower case: post_id and object_id.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook {
  public enum FacebookIdType
  {
      post_id,
      object_id,
  }
}
