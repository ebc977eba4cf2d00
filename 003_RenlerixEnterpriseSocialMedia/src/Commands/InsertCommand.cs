/*
 * Command that records a post to move or insert, its original and desired indexes and an
 * OriginalModId. Two commands are equal when all four match.
 */
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Commands {
  public class InsertCommand : ICommand {
    public string OriginalModId { get; set; }
    public UserPost Post { get; set; }
    public int DesiredIndex { get; set; }
    public int OriginalIndex { get; set; }

    public bool Equals(InsertCommand other) {
      if (other == null)
        return false;

      if (ReferenceEquals(this, other))
        return true;

      return other.DesiredIndex == DesiredIndex && other.OriginalIndex == OriginalIndex && Equals(other.OriginalModId, OriginalModId) && Equals(other.Post, Post);
    }

    public override bool Equals(object obj) {
      if (obj == null)
        return false;

      if (ReferenceEquals(this, obj))
        return true;

      // The check is on the exact type, so an InsertCommand never equals a DeleteCommand, even
      // when the fields match.
      if (obj.GetType() != typeof(InsertCommand))
        return false;

      return Equals((InsertCommand)obj);
    }

    public override int GetHashCode() {
      unchecked {
        // Uses the same 397-multiplier fold as DeleteCommand, with OriginalModId added. Null
        // fields add 0.
        return ((DesiredIndex * 397 ^ OriginalIndex) * 397 ^ (OriginalModId != null ? OriginalModId.GetHashCode() : 0)) * 397 ^ (Post != null ? Post.GetHashCode() : 0);
      }
    }
  }
}
