/*
 * Contracts for post commands and for executors, which apply one command to a new post list given
 * the current posts and the previous batch.
 */
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Commands {
  public interface ICommand {
    UserPost Post { get; set; }
    int DesiredIndex { get; set; }
    int OriginalIndex { get; set; }
  }

  public interface ICommandExecutor {
    void ExecuteOn(ICommand command, List<UserPost> currentPosts, List<UserPost> newPosts,
                   IEnumerable<ICommand> lastCommands);
  }
}
