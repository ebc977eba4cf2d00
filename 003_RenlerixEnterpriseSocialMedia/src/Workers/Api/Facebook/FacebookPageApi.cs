/*
 * Reuses FacebookAccountApi for pages, addressing the page by the account's Name instead of the
 * current user. A page's lists come from its posts edge, and its posts come from its feed edge;
 * reading a list's comments is inherited unchanged.
 */
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.UserInterface;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api.Facebook
{
    public class FacebookPageApi : FacebookAccountApi 
    {

        public FacebookPageApi(ApiController apiController, ApplicationController applicationController) : base(apiController, applicationController) { }

        public override System.Collections.Generic.List<UserList> GetListsFor(Account account, UserTabPage page)
        {
            return GetUserListsFor(account.Name, FacebookApiTerms.Posts.ToString(), account, page);
        }

        public override System.Collections.Generic.List<UserPost> GetPostsForAccount(Account account, int numPosts, UserTabPage page)
        {
            return GetUserPostsFor(account.Name, FacebookApiTerms.Feed.ToString(), account, numPosts, page);
        }
    }
}
