/*
 * Edits a user post at the given font size and returns the result.
 */
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.EditPosts {
  public interface IPostEditor {
    EditPostResult EditPost(UserPost userPost, float fontSize);
  }
}
