/*
 * Event data holding the SearchToken that was added, fixed at construction.
 */
using System;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens
{
    public class SearchTokenAddedEventArgs : EventArgs
    {
        public SearchTokenAddedEventArgs(SearchToken token)
        {
            Token = token;
        }

        public SearchToken Token { get; private set; }
    }
}
