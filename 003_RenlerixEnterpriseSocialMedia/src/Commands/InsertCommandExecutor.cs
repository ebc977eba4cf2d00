/*
 * Applies an insert command to newPosts. It removes the post's old entry and shifts DesiredIndex
 * by an offset computed from the previous batch and currentPosts. It then clamps that index into
 * range and inserts the post there.
 */
using System.Collections.Generic;
using System.Linq;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.UserInterface.Helpers;

namespace Renlerix.Enterprise.SocialMedia.Commands {
  public class InsertCommandExecutor : ICommandExecutor {
    public void ExecuteOn(ICommand command, List<UserPost> currentPosts, List<UserPost> newPosts, IEnumerable<ICommand> lastCommands) {
      var postToMove = command.Post;

      RemovePost(command, newPosts);

      var offset = FindOffset(command, currentPosts, lastCommands);
      var desiredIndex = FindIndex(command, newPosts, offset);

      newPosts.Insert(desiredIndex, postToMove);
    }

    private void RemovePost(ICommand command, List<UserPost> newPosts) {
      var postToMove = command.Post;

      // A mod post is found by OriginalModId rather than by reference. If nothing matches, nothing
      // is removed.
      if (postToMove.IsMod) {
        var realCommand = command as InsertCommand;
        if (realCommand == null)
          return;
        
        var index = newPosts.FindIndex(t => t.Id.Equals(realCommand.OriginalModId));

        if (index != -1) {
          newPosts.RemoveAt(index);
          return;
        }
      } else {
        newPosts.Remove(postToMove);
      }
    }

    private int FindIndex(ICommand command, List<UserPost> newPosts, int offset) {
      var desiredIndex = command.DesiredIndex + offset;
      // Clamps the index into [0, Count]. For example, DesiredIndex 5 with offset -1 on 3 posts
      // gives 4, which is capped to 3, so the post is appended.
      if (desiredIndex < 0)
        desiredIndex = 0;
      else if (desiredIndex > newPosts.Count)
        desiredIndex = newPosts.Count;
      return desiredIndex;
    }

    private int FindOffset(ICommand thisCommand, List<UserPost> currentPosts, IEnumerable<ICommand> lastCommands) {
      var offset = 0;
      // search through commands for commands that seem to have rearranged the list
      foreach (var lastCommand in lastCommands) {
        var otherOriginal = lastCommand.OriginalIndex;
        var otherDesired = lastCommand.DesiredIndex;
        var otherPost = lastCommand.Post;

        // A delete whose post is still in currentPosts and lies before the target moves the target
        // back by one. For example, target 5 with a delete at 2 gives -1.
        if (lastCommand is DeleteCommand) {
          if (currentPosts.Contains(otherPost) && otherOriginal < thisCommand.DesiredIndex)
            offset--;
        } else if (otherOriginal == -1) {
          if (!currentPosts.ContainsAt(otherPost, otherDesired) && otherDesired < thisCommand.DesiredIndex)
            offset++;
        } else if (currentPosts.ContainsAt(otherPost, otherOriginal)) {
          if (otherOriginal < thisCommand.DesiredIndex && otherDesired > thisCommand.DesiredIndex)
            offset--;
        } else if (otherDesired < thisCommand.DesiredIndex && otherOriginal > thisCommand.DesiredIndex)
          offset++;
      }
      return offset;
    }
  }
}
