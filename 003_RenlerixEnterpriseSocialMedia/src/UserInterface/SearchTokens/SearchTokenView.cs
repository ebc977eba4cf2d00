/*
 * User control that pairs the search-token list with a toolbar for adding, removing and editing
 * tokens. Setting InitController creates the controller that fills and changes the list, and it
 * hands the token manager's GetAll to the edit box for duplicate checks. It must therefore be set
 * before refreshing the view or using the buttons. Rename and source-selector events are forwarded
 * straight to the inner controls, while add and remove events are raised here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens
{
  public class SearchTokenView : UserControl
  {
    #region Fields

    private SearchTokenViewController controller;
    private System.ComponentModel.IContainer components;
    private SearchTokenListView searchTokenListView;
    private ToolStrip filterToolStrip;
    private ToolStripLabel toolStripLabel2;
    private ToolStripButton hashtagButton;
    private ToolStripButton removeButton;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton editButton;
    private ToolStripSeparator toolStripSeparator2;
    private HelpButtonWithToolTipToolStripItem helpButtonWithToolTipToolStripItem1;

    #endregion

    #region Constructor

    public SearchTokenView()
    {
      InitializeComponent();
      Font = ApplicationFont.Font;

      helpButtonWithToolTipToolStripItem1.InitializeToolTip(Resources.SearchHelpTitle, Resources.SearchHelp);
      searchTokenListView.SelectedIndexChanged += OnSearchTokenListViewSelectedIndexChanged;

      toolStripLabel2.Font = ApplicationFont.BoldFont;
    }

    #endregion

    #region Events

    public event EventHandler<SearchTokenAddedEventArgs> SearchTokenAdded;

    /// <summary>
    /// Handlers are attached to the edit box itself, so they receive the edit box as sender, not
    /// this view.
    /// </summary>
    public event EventHandler<SearchTokenRenamedEventArgs> SearchTokenRenamed
    {
      add
      {
        searchTokenListView.EditTextBox.SearchTokenRenamed += value;
      }

      remove
      {
        searchTokenListView.EditTextBox.SearchTokenRenamed -= value;
      }
    }

    public event EventHandler<SearchTokensRemovedEventArgs> SearchTokensRemoved;

    /// <summary>
    /// Handlers are attached to the inner list view, which raises the event when an icon is
    /// toggled.
    /// </summary>
    public event EventHandler<SourceSelectorChangedEventArgs> SourceSelectorChanged
    {
      add
      {
        searchTokenListView.SourceSelectorChanged += value;
      }

      remove
      {
        searchTokenListView.SourceSelectorChanged -= value;
      }
    }

    #endregion

    #region Properties

    public ApplicationController InitController
    {
      set
      {
        // Each assignment builds a new controller; the property cannot be read.
        controller = new SearchTokenViewController(value, this);
        searchTokenListView.EditTextBox.RequestTokens = value.SearchTokenManager.GetAll;
      }
    }

    public IList<SearchTokenListViewItem> SelectedItems
    {
      get
      {
        // Returns a new list on each call, so changing it does not change the selection.
        return searchTokenListView.SelectedItems.Cast<SearchTokenListViewItem>().ToList();
      }
    }

    public bool ShowSourceSelectors
    {
      get
      {
        return searchTokenListView.ShowSourceSelectors;
      }
      set
      {
        searchTokenListView.ShowSourceSelectors = value;
      }
    }

    #endregion

    #region Methods

    public void AddSearchTokenItem(SearchTokenListViewItem item)
    {
      searchTokenListView.Items.Add(item);
    }

    public void ClearTokenList()
    {
      searchTokenListView.Items.Clear();
    }

    public void EditItem(SearchTokenListViewItem item)
    {
      searchTokenListView.EditTextBox.Edit(item);
    }

    public void RaiseSearchTokenAdded(SearchToken token)
    {
      var handler = SearchTokenAdded;
      if (handler != null)
      {
        handler(this, new SearchTokenAddedEventArgs(token));
      }
    }

    public void RefreshView()
    {
      controller.RefreshTokenList();
    }

    public void RefreshView(IEnumerable<SearchToken> searchTokens)
    {
      controller.RefreshTokenList(searchTokens);
    }

    private void AddSearchTokenClick(object sender, EventArgs e)
    {
      // Commits any open rename first, so it is applied before the new token is added.
      searchTokenListView.EditTextBox.Hide(false);
      controller.AddSearchToken();
    }

    private void OnEditButtonClick(object sender, EventArgs e)
    {
      var selectedItems = this.SelectedItems;
      var itemToEdit = selectedItems.FirstOrDefault();
      // Only one item is edited: the first selected item stays selected and the rest are
      // deselected. With nothing selected, Edit gets null and does nothing.
      foreach (var item in selectedItems.Where(i => i != itemToEdit))
      {
        item.Selected = false;
      }

      EditItem(itemToEdit);
    }

    private void OnSearchTokenListViewSelectedIndexChanged(object sender, EventArgs e)
    {
      // Enables editing whenever at least one item is selected.
      this.ToggleEditButton(false);
    }

    private void RaiseSearchTokensRemoved(SearchTokensRemovedEventArgs e)
    {
      var handler = SearchTokensRemoved;
      if (handler != null)
      {
        handler(this, e);
      }
    }

    private void RemoveSearchTokenClick(object sender, EventArgs e)
    {
      var removedTokens = controller.RemoveSelectedTokens();
      // On a null result, neither the edit box nor the listeners are touched.
      if (removedTokens != null)
      {
        // Cancels any open rename, so a removed token is not renamed afterwards.
        searchTokenListView.EditTextBox.Hide(true);
        RaiseSearchTokensRemoved(new SearchTokensRemovedEventArgs(removedTokens));
      }
    }

    public void ToggleEditButton(bool forceDisable)
    {
      // Trace: with two items selected and forceDisable false, the button is enabled; forceDisable
      // true or an empty selection disables it.
      this.editButton.Enabled = this.SelectedItems.Count > 0 && !forceDisable;
    }

    #endregion

    #region Component Designer Code

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-generated layout. Texts, sizes and docking come from the resource file, and
    /// OwnerDraw makes the list view paint its items through draw events.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchTokenView));
      this.filterToolStrip = new System.Windows.Forms.ToolStrip();
      this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.hashtagButton = new System.Windows.Forms.ToolStripButton();
      this.removeButton = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.editButton = new System.Windows.Forms.ToolStripButton();
      this.helpButtonWithToolTipToolStripItem1 = new Renlerix.Enterprise.SocialMedia.UserInterface.HelpButtonWithToolTipToolStripItem();
      this.searchTokenListView = new Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens.SearchTokenListView();
      this.filterToolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // filterToolStrip
      // 
      resources.ApplyResources(this.filterToolStrip, "filterToolStrip");
      this.filterToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.filterToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.toolStripSeparator1,
            this.hashtagButton,
            this.removeButton,
            this.toolStripSeparator2,
            this.editButton,
            this.helpButtonWithToolTipToolStripItem1});
      this.filterToolStrip.Name = "filterToolStrip";
      this.filterToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.filterToolStrip.ShowItemToolTips = false;
      // 
      // toolStripLabel2
      // 
      resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
      this.toolStripLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.toolStripLabel2.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.search;
      this.toolStripLabel2.Name = "toolStripLabel2";
      // 
      // toolStripSeparator1
      // 
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      // 
      // hashtagButton
      // 
      resources.ApplyResources(this.hashtagButton, "hashtagButton");
      this.hashtagButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.add2;
      this.hashtagButton.Name = "hashtagButton";
      this.hashtagButton.Click += new System.EventHandler(this.AddSearchTokenClick);
      // 
      // removeButton
      // 
      resources.ApplyResources(this.removeButton, "removeButton");
      this.removeButton.Name = "removeButton";
      this.removeButton.Click += new System.EventHandler(this.RemoveSearchTokenClick);
      // 
      // toolStripSeparator2
      // 
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      // 
      // editButton
      // 
      resources.ApplyResources(this.editButton, "editButton");
      this.editButton.Image = global::Renlerix.Enterprise.SocialMedia.Properties.Resources.edit;
      this.editButton.Name = "editButton";
      this.editButton.Click += new System.EventHandler(this.OnEditButtonClick);
      // 
      // helpButtonWithToolTipToolStripItem1
      // 
      resources.ApplyResources(this.helpButtonWithToolTipToolStripItem1, "helpButtonWithToolTipToolStripItem1");
      this.helpButtonWithToolTipToolStripItem1.Name = "helpButtonWithToolTipToolStripItem1";
      // 
      // searchTokenListView
      // 
      resources.ApplyResources(this.searchTokenListView, "searchTokenListView");
      this.searchTokenListView.FullRowSelect = true;
      this.searchTokenListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.searchTokenListView.Name = "searchTokenListView";
      this.searchTokenListView.OwnerDraw = true;
      this.searchTokenListView.ShowSourceSelectors = false;
      this.searchTokenListView.UseCompatibleStateImageBehavior = false;
      this.searchTokenListView.View = System.Windows.Forms.View.Details;
      // 
      // SearchTokenView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.searchTokenListView);
      this.Controls.Add(this.filterToolStrip);
      this.Name = "SearchTokenView";
      this.filterToolStrip.ResumeLayout(false);
      this.filterToolStrip.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
