/*
 * Command that records a post to delete and its indexes. Two commands are equal when both indexes
 * match and their posts are equal.
 */
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Commands {
  public class DeleteCommand : ICommand {
    public UserPost Post { get; set; }
    public int DesiredIndex { get; set; }
    public int OriginalIndex { get; set; }

    public bool Equals(DeleteCommand other) {
      if (other == null)
        return false;

      if (ReferenceEquals(this, other))
        return true;

      return other.DesiredIndex == DesiredIndex && other.OriginalIndex == OriginalIndex && Equals(other.Post, Post);
    }

    public override bool Equals(object obj) {
      if (obj == null)
        return false;

      if (ReferenceEquals(this, obj))
        return true;

      // The check is on the exact type, so an instance of a subclass never equals a DeleteCommand.
      if (obj.GetType() != typeof(DeleteCommand))
        return false;

      return Equals((DeleteCommand)obj);
    }

    public override int GetHashCode() {
      unchecked {
        // Combines the fields with the multiplier 397 in unchecked arithmetic, so overflow wraps.
        // A null Post adds 0.
        return (DesiredIndex * 397 ^ OriginalIndex) * 397 ^ (Post != null ? Post.GetHashCode() : 0);
      }
    }
  }
}
