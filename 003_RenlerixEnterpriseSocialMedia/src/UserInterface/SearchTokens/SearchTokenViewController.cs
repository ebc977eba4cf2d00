using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens
{
  /// <summary>
  /// Fills a SearchTokenView from the application's search tokens and carries its adds, renames and
  /// removals to the token manager and to every tab. The rows hold the manager's own tokens, so an
  /// edit in the view is an edit of the stored token.
  /// </summary>
  public class SearchTokenViewController
  {
    private readonly ApplicationController applicationController;

    private readonly SearchTokenView view;

    public SearchTokenViewController(ApplicationController applicationController, SearchTokenView view)
    {
      this.applicationController = applicationController;
      this.view = view;

      view.SearchTokenRenamed += OnSearchTokenRenamed;
    }

    /// <summary>
    /// A new token gets the first free name, is stored and listed, is announced, and then opens
    /// for editing.
    /// </summary>
    public void AddSearchToken()
    {
      var tokens = applicationController.SearchTokenManager.GetAll();
      var token = new SearchToken { Name = tokens.GetUniqueName(Resources.NewSearchTermFormat, i => i.Name) };

      applicationController.SearchTokenManager.Add(token);
      var item = AddItem(token);
      view.RaiseSearchTokenAdded(token);
      view.EditItem(item);
    }

    /// <summary>
    /// All stored tokens, without source selections.
    /// </summary>
    public void RefreshTokenList()
    {
      view.ClearTokenList();

      foreach (var token in applicationController.SearchTokenManager.GetAll())
      {
        AddItem(token);
      }
    }

    /// <summary>
    /// All stored tokens, each showing as selected the sources under which the given tokens (one
    /// per name and source) hold its name.
    /// </summary>
    public void RefreshTokenList(IEnumerable<SearchToken> searchTokens)
    {
      var selected = searchTokens.ToList();
      view.ClearTokenList();

      foreach (var token in applicationController.SearchTokenManager.GetAll())
      {
        var name = token.Name;
        token.EnabledFilters = selected.Where(i => i.Name.EqualsIgnoreCase(name)).Select(i => i.FilterType).Distinct().ToList();
        AddItem(token);
      }
    }

    /// <summary>
    /// Removes the selected tokens from the view, the manager and every tab once the user agrees.
    /// Returns null when nothing was selected or the user declined.
    /// </summary>
    public IList<SearchToken> RemoveSelectedTokens()
    {
      var items = view.SelectedItems;
      if (items.Count == 0)
      {
        return null;
      }

      if (MessageBoxFactory.Show(Resources.AreYouSureDelete, Resources.AreYouSureTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        return null;
      }

      var removed = new List<SearchToken>();
      foreach (var item in items)
      {
        item.Remove();
        applicationController.SearchTokenManager.Remove(item.SearchToken);
        applicationController.RemoveSearchTokenFromTabs(item.SearchToken);
        removed.Add(item.SearchToken);
      }

      view.ToggleEditButton(false);
      return removed;
    }

    private SearchTokenListViewItem AddItem(SearchToken token)
    {
      var item = new SearchTokenListViewItem(token);
      view.AddSearchTokenItem(item);
      // The selectors' tooltips need the item to be in its list first.
      item.CreateToolTips();
      return item;
    }

    private void OnSearchTokenRenamed(object sender, SearchTokenRenamedEventArgs e)
    {
      applicationController.RenameSearchTokenInTabs(e.OldName, e.NewName);
    }
  }
}
