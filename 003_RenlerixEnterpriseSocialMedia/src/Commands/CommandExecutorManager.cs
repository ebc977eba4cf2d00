/*
 * Collects delete and insert commands on posts and replays them as a batch. The store methods
 * append to a synchronized recent list. ExecuteRecentOn hands each stored command to the executor
 * registered for its exact runtime type. ClearRecent then moves the batch into LastCommands and
 * empties the queue, so each command runs in one batch only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MivaTro.Enterprise.Infrastructure.Objects;
using Renlerix.Enterprise.SocialMedia.Commands;
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.Commands {
  public class CommandExecutorManager {
    private readonly SynchronizedDictionary<Type, ICommandExecutor> executors;
    private readonly SynchronizedList<ICommand> recentCommands;

    public CommandExecutorManager() {
      executors = new SynchronizedDictionary<Type, ICommandExecutor> {
          {typeof(DeleteCommand), new DeleteCommandExecutor()},
          {typeof(InsertCommand), new InsertCommandExecutor()},
        };
      recentCommands = new SynchronizedList<ICommand>();
      LastCommands = new List<ICommand>();
    }

    public List<ICommand> RecentCommands {
      get { return recentCommands.ToList(); }
    }

    public List<ICommand> LastCommands { get; set; }

    private void ExecuteOn(ICommand command, List<UserPost> currentPosts, List<UserPost> newPosts, IEnumerable<ICommand> last) {
      ICommandExecutor executor;
      // A command whose runtime type has no registered executor is skipped without error.
      if (executors.TryGetValue(command.GetType(), out executor))
        executor.ExecuteOn(command, currentPosts, newPosts, last);
    }

    public void ExecuteRecentOn(List<UserPost> currentPosts, List<UserPost> newPosts, IEnumerable<ICommand> lastCommands) {
      // If every given command is already in LastCommands, the executors get an empty list
      // instead. This also holds for an empty sequence, since All is true there.
      if(lastCommands.All(LastCommands.Contains))
      {
        lastCommands = new List<ICommand>();
      } 

      foreach (var command in recentCommands)
        ExecuteOn(command, currentPosts, newPosts, lastCommands);
      ClearRecent();
    }

    private void ClearRecent() {
      // LastCommands is read from the queue before the queue is cleared, so it holds the batch
      // that just ran.
      LastCommands = RecentCommands;
      recentCommands.Clear();
    }

    private void StoreCommand(ICommand command) {
      recentCommands.Add(command);
    }

    /// <summary>
    /// A delete stores the same index as both its desired and its original index.
    /// </summary>
    public void StoreNewDeleteCommand(UserPost post, int index) {
      StoreCommand(new DeleteCommand {
        Post = post,
        DesiredIndex = index,
        OriginalIndex = index
      });
    }

    public void StoreNewInsertCommand(UserPost post, int originalIndex, int desiredIndex, string originalId) {
      StoreCommand(new InsertCommand {
        Post = post,
        DesiredIndex = desiredIndex,
        OriginalIndex = originalIndex,
        OriginalModId = originalId
      });
    }
  }
}
