/*
 * Carries the data for three search-token notifications: which tokens were removed, a rename given
 * as the new and previous name, and a token whose source filter was switched, together with that
 * filter type. Each value is set once in the constructor and is read-only afterwards.
 */
using System.Collections.Generic;
using System;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens
{
  public class SearchTokensRemovedEventArgs : EventArgs
  {
    public SearchTokensRemovedEventArgs(IEnumerable<SearchToken> tokens)
    {
      Tokens = tokens;
    }

    public IEnumerable<SearchToken> Tokens { get; private set; }
  }

  public class SearchTokenRenamedEventArgs : EventArgs
  {
    public SearchTokenRenamedEventArgs(string newName, string oldName)
    {
      NewName = newName;
      OldName = oldName;
    }

    public string NewName { get; private set; }

    public string OldName { get; private set; }
  }

  public class SourceSelectorChangedEventArgs : EventArgs
  {
    public SourceSelectorChangedEventArgs(SearchToken token, FilterType source)
    {
      this.Token = token;
      this.Source = source;
    }

    public FilterType Source { get; private set; }

    public SearchToken Token { get; private set; }
  }
}
