/*
 * Answers the social-media API contract from posts the application has already output, reached
 * through the application controller passed in at construction. Account post queries find the user
 * tab by account name, and searches scan every output post in the tab controller's posts manager.
 * Both pass each post through Clone, so callers get separate objects marked as not yet output.
 * Authenticators are built new on every call, and list queries return new empty lists.
 */
namespace Renlerix.Enterprise.SocialMedia.Workers.Api
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Renlerix.Enterprise.SocialMedia.Common.Api;
    using Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary;
    using Renlerix.Enterprise.SocialMedia.Objects;
    using Renlerix.Enterprise.SocialMedia.Objects.Filters;
    using Renlerix.Enterprise.SocialMedia.UserInterface;
    using MivaTro.Enterprise.Infrastructure.Extensions;

    /// <summary>
    /// Implements IApi and Common.Api.IApi with the same public members, so a caller using either
    /// interface reaches this code.
    /// </summary>
    public class ShoutTabApi : IApi, Renlerix.Enterprise.SocialMedia.Common.Api.IApi
    {
        private readonly ApplicationController _applicationController;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ShoutTabApi" />class.
        /// </summary>
        /// <param name="applicationController">
        ///     The application controller.
        /// </param>
        public ShoutTabApi(ApplicationController applicationController)
        {
            this._applicationController = applicationController;
        }

        /// <summary>
        ///     Attempts to get the an authenticator for a given token.
        /// </summary>
        /// <param name="token">
        ///     The token securing the authenticator.
        /// </param>
        /// <param name="tokeSecret">
        ///     The token secret.
        /// </param>
        /// <returns>
        ///     A Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary.OAuthManager that can be used to authenticate an account.
        /// </returns>
        public OAuthManager GetAuthenticator(string token, string tokeSecret)
        {
            return new OAuthManager(token);
        }

        /// <summary>
        ///     Attempts to get the an authenticator.
        /// </summary>
        /// <returns>
        ///     A Renlerix.Enterprise.SocialMedia.Common.OAuthLibrary.OAuthManager that can be used to authenticate an account.
        /// </returns>
        public OAuthManager GetAuthenticator()
        {
            return new OAuthManager();
        }

        /// <summary>
        ///     Attempts to get the lists associated with an account.
        /// </summary>
        /// <param name="account">
        ///     The account to get the lists of.
        /// </param>
        /// <param name="page">
        ///     The page.
        /// </param>
        /// <returns>
        ///     A list of lists that the account owns.
        /// </returns>
        public List<UserList> GetListsFor(Account account, UserTabPage page)
        {
            // A new empty list is returned on every call, whatever the arguments, so a caller can
            // add to it without touching any shared collection.
            return new List<UserList>();
        }

        /// <summary>
        ///     Attempts to get posts from a given list.
        /// </summary>
        /// <param name="list">
        ///     The list to gather the posts from.
        /// </param>
        /// <param name="numPosts">
        ///     The number of posts to retrieve.
        /// </param>
        /// <param name="page">
        ///     The page.
        /// </param>
        /// <returns>
        ///     A list of posts that exist within the given list.
        /// </returns>
        public List<UserPost> GetPostsForList(UserList list, int numPosts, UserTabPage page)
        {
            // Like GetListsFor, this returns a new empty list on every call.
            return new List<UserPost>();
        }

        /// <summary>
        ///     Attempts to gather posts from a given account.
        /// </summary>
        /// <param name="account">
        ///     The account to gather the posts from.
        /// </param>
        /// <param name="numPosts">
        ///     The number of posts to retrieve.
        /// </param>
        /// <param name="page">
        ///     The page.
        /// </param>
        /// <returns>
        ///     A list of posts that exist within the given list.
        /// </returns>
        public List<UserPost> GetPostsForAccount(Account account, int numPosts, UserTabPage page)
        {
            // Tabs are matched by the account's Name. A missing tab yields an empty list rather
            // than null, so callers can enumerate the result directly.
            var tab = this._applicationController.UserTabManager.FindTab(account.Name);

            if (tab == null)
            {
                return new List<UserPost>();
            }

            // GetCopyOfOutput supplies the tab's output posts, and each one is cloned again, so
            // the returned post objects, with their reset Outputted flag, are separate from the
            // manager's. All of the tab's output posts come back.
            return
                this._applicationController.TabController.PostsManager.GetCopyOfOutput(tab).Select<UserPost, UserPost>(this.Clone).ToList();
        }

        /// <summary>
        /// Builds a separate UserPost holding the source's values through CloneFrom, then clears
        /// Outputted so the copy reads as not yet output while the source keeps its own flag.
        /// </summary>
        private UserPost Clone(UserPost post)
        {
            var clone = new UserPost();
            clone.CloneFrom(post);
            clone.Outputted = false;
            return clone;
        }

        /// <summary>
        ///     Attempts to search the output posts for the given tab for a given query.
        /// </summary>
        /// <param name="query">
        ///     The query to be search the tab posts for.
        /// </param>
        /// <param name="numPosts">
        ///     The number of posts to a return.
        /// </param>
        /// <param name="page">
        ///     The page.
        /// </param>
        /// <returns>
        ///     The posts within the given tab that matched the query.
        /// </returns>
        public List<UserPost> SearchFor(string query, int numPosts, UserTabPage page)
        {
            // Searches every output post the posts manager holds, not one tab's. A post matches
            // when its text contains the query or its user equals it, both ignoring case, and
            // matches are cloned before sorting.
            var list =
                this._applicationController.TabController.PostsManager.GetAllOutputPosts()
                    .Where(i => i.Text.ContainsIgnoreCase(query) || i.User.EqualsIgnoreCase(query))
                    .Select(this.Clone)
                    .ToList();

            // Comparing b to a sorts by CreatedAt in descending order, newest first.
            list.Sort(delegate(UserPost a, UserPost b) { return b.CreatedAt.CompareTo(a.CreatedAt); });

            // Take keeps the newest numPosts. With 5 matches and numPosts 3, the three latest come
            // back. A count of 0 or less returns an empty list, and a count above 5 returns all
            // five.
            return list.Take(numPosts).ToList();
        }
    }
}
