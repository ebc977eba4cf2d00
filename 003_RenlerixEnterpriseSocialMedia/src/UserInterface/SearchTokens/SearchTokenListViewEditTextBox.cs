/*
 * Inline editor that renames a search token. Edit places the box over an item's drawn text, loads
 * the known tokens through RequestTokens and selects the current name. Every text change re-checks
 * for a duplicate name and shows a balloon warning if one is found. Return or losing focus commits
 * through Hide, Escape cancels, and a commit sets the token's Name before raising
 * SearchTokenRenamed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Extensions;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens
{
  public class SearchTokenListViewEditTextBox : TextBox
  {
    /// <summary>
    /// Supplies the tokens used for the duplicate check. It is read once per Edit, so tokens added
    /// during an edit are not seen; if it is left null, the previous list is kept.
    /// </summary>
    public Func<IList<SearchToken>> RequestTokens;

    private readonly ToolTip toolTip;

    private SearchTokenListViewItem editingItem;

    private IList<SearchToken> existingTokens;

    public SearchTokenListViewEditTextBox()
    {
      KeyDown += OnKeyDown;
      TextChanged += OnTextChanged;
      // Starts empty, so a TextChanged before the first Edit finds no match and never reads
      // editingItem.
      existingTokens = new List<SearchToken>();
      toolTip = new ToolTip
      {
        UseFading = true,
        UseAnimation = true,
        IsBalloon = true,
        AutoPopDelay = 5000,
        InitialDelay = 200,
        ReshowDelay = 200
      };
    }

    public event EventHandler<SearchTokenRenamedEventArgs> SearchTokenRenamed;

    private string NewName
    {
      get
      {
        return Text.Trim();
      }
      set
      {
        Text = value;
      }
    }

    public void Edit(SearchTokenListViewItem item)
    {
      if (item == null)
      {
        return;
      }

      editingItem = item;
      FetchTokens();
      Left = item.TextBounds.Left;
      Top = item.TextBounds.Top - 3;
      Width = item.Bounds.Width - 45;
      NewName = editingItem.SearchToken.Name;
      Visible = true;

      Leave += OnLeave;

      SelectAll();
      Focus();
    }

    public void Hide(bool cancel, bool cancelIfExists = false)
    {
      // Detached first, so a later Edit attaches it only once.
      Leave -= OnLeave;
      HideToolTip();

      // Nothing is committed on a cancel, when the box is not open, or when the name is empty
      // after trimming; the box just closes.
      if (!Visible || editingItem == null || string.IsNullOrEmpty(NewName) || cancel)
      {
        Visible = false;
        return;
      }

      // A duplicate keeps the box open with its warning so the name can be corrected, unless
      // cancelIfExists asks to close it without renaming.
      if (TokenAlreadyExists())
      {
        if (cancelIfExists)
        {
          HideToolTip();
          Visible = false;
        }

        return;
      } 

      Visible = false;

      // The name is the same as before, so the box closes with no event. The comparison is
      // case-sensitive, so a change of case alone counts as a rename.
      if (NewName.Equals(editingItem.SearchToken.Name))
      {
        return;
      }

      var previousName = editingItem.SearchToken.Name;
      editingItem.SearchToken.Name = NewName;
      RaiseSearchTokenRenamed(new SearchTokenRenamedEventArgs(NewName, previousName));
    }

    private void FetchTokens()
    {
      if (RequestTokens != null)
      {
        existingTokens = RequestTokens();
      }
    }

    private void HideToolTip()
    {
      toolTip.Active = false;
      toolTip.Hide(this);
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Return:
          Hide(false);
          break;
        case Keys.Escape:
          Hide(true);
          break;
        case Keys.A | Keys.Control:
          SelectAll();
          break;
        default:
          return;
      }

      e.SuppressKeyPress = true;
    }

    private void OnLeave(object sender, EventArgs e)
    {
      Hide(false);
    }

    private void OnTextChanged(object sender, EventArgs e)
    {
      TokenAlreadyExists();
    }

    private void RaiseSearchTokenRenamed(SearchTokenRenamedEventArgs e)
    {
      var handler = SearchTokenRenamed;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    private bool TokenAlreadyExists()
    {
      HideToolTip();

      if (existingTokens.Any(token => token.Name.EqualsIgnoreCase(NewName) && token != editingItem.SearchToken))
      {
        toolTip.Active = true;
        toolTip.SetToolTip(this, Resources.SearchTermExists);
        toolTip.Show(Resources.SearchTermExists, this, Width / 2, Height);
        return true;
      }

      return false;
    }
  }
}
