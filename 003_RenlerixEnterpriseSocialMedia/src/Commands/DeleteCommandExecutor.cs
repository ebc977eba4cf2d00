/*
 * Removes the first match of the command's post from newPosts and does nothing if it is absent.
 * The other arguments are unused.
 */
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Commands {
  public class DeleteCommandExecutor : ICommandExecutor {
    public void ExecuteOn(ICommand command, List<UserPost> currentPosts, List<UserPost> newPosts, IEnumerable<ICommand> lastCommands) {
      newPosts.Remove(command.Post);
    }
  }
}
