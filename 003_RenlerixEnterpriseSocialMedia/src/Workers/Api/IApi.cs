/*
 * Extends the common IApi with list lookup and with post fetching by list, account or search
 * query. The fetch methods take a post count, and every call takes a UserTabPage.
 */
using Renlerix.Enterprise.SocialMedia.UserInterface;
using System.Collections.Generic;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.Workers.Api {
  public interface IApi: Common.Api.IApi {
    List<UserList> GetListsFor(Account account, UserTabPage page);
    List<UserPost> GetPostsForList(UserList list, int numPosts, UserTabPage page);
    List<UserPost> GetPostsForAccount(Account account, int numPosts, UserTabPage page);
    List<UserPost> SearchFor(string query, int numPosts, UserTabPage page);
  }
}
