using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Commands;
using Renlerix.Enterprise.SocialMedia.UserInterface;
using Renlerix.Enterprise.SocialMedia.UserInterface.EditPosts;
using Xunit;

namespace Shout.Tests.SocialMedia
{
    /// <summary>
    /// Two running copies over the same working directory: what one copy writes to a tab's output
    /// reaches the other through the tab's control file and its file watchers.
    /// </summary>
    public class SyncTests
    {
        // Copy A approves a moderator message into output; copy B, started over the same data,
        // sees the post in its own output of the same tab.
        [Fact]
        public void SecondCopySeesFirstCopysOutput()
        {
            var first = ShoutSession.Start();
            var tabA = TabsTests.AddTab(first, "Shared");
            var second = ShoutSession.Start(clearData: false);
            var appB = second.Controller.ApplicationController;
            var tabB = appB.UserTabManager.FindTab("Shared");
            // Copy B is left to finish loading: a copy that writes holds its own watchers off.
            ShoutSession.WaitForIdle(appB.UserTabManager.GetPage(tabB));

            var pageA = first.Controller.ApplicationController.UserTabManager.GetPage(tabA).Controller;
            ShoutSession.WithDialog<EditModeratorPostDialog>(pageA.AddNewModeratorMessage,
                form => ShoutSession.Find<Button>(form, "okButton").PerformClick());
            var viewA = first.Controller.ApplicationController.UserTabManager.GetPage(tabA);
            // Moves are ignored while the tab writes its files.
            Assert.True(ShoutSession.WaitFor(() => !viewA.Updating && !viewA.LockMove));
            pageA.MoveToOutput(new[] {viewA.InputPosts.First()}, 0);

            Assert.True(ShoutSession.WaitFor(() => appB.TabController.PostsManager.GetCopyOfOutput(tabB).Count == 1, 20000));
            // The control file names copy A: A ignores its own write, B takes it.
            Assert.False(first.Controller.ApplicationController.ValidateSyncAttempt(tabA));
            Assert.True(appB.ValidateSyncAttempt(tabB));
            // While a copy writes, the cleared control file holds every copy back.
            first.Controller.ApplicationController.WriteInstanceControl(tabA, true, new List<ICommand>());
            Assert.False(appB.ValidateSyncAttempt(tabB));
            second.Dispose();
            first.Dispose();
        }
    }
}
