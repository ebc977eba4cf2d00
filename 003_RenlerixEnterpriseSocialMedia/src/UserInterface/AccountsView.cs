namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Renlerix.Enterprise.SocialMedia.Common.Helpers;
    using Renlerix.Enterprise.SocialMedia.Objects;
    using Renlerix.Enterprise.SocialMedia.Objects.Filters;
    using Renlerix.Enterprise.SocialMedia.Workers;

    /// <summary>
    /// Allows users to add, remove, update and authenticate accounts.
    /// </summary>
    public partial class AccountsView : UserControl
    {
        /// <summary>
        /// Account View Controller instance.
        /// </summary>
        private AccountsViewController controller;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AccountsView()
        {
            this.InitializeComponent();
            // The font is applied after InitializeComponent so it overrides the designer
            // resources. The label font is set last for the same reason.
            this.Font = ApplicationFont.Font;
            
            // Each add menu item carries its data source type in Tag so the single shared click
            // handler can tell them apart. A new menu item needs a tag here, or clicking it will
            // fail the cast in the handler.
            this.rssFeedButton.Tag = SocialMediaDataSourceType.RssFeed;
            this.twitterToolStripMenuItem.Tag = SocialMediaDataSourceType.TwitterAccount;
            this.twitterListToolStripMenuItem.Tag = SocialMediaDataSourceType.TwitterList;
            this.facebookToolStripMenuItem.Tag = SocialMediaDataSourceType.FacebookAccount;
            this.facebookPageToolStripMenuItem.Tag = SocialMediaDataSourceType.FacebookPage;
            this.massRelevanceToolStripMenuItem.Tag = SocialMediaDataSourceType.MassRelevance;
            this.instagramToolStripMenuItem.Tag = SocialMediaDataSourceType.Instagram;
            this.youTooToolStripMenuItem.Tag = SocialMediaDataSourceType.YouToo;
            this.shoutTabToolStripMenuItem.Tag = SocialMediaDataSourceType.ShoutTab;
            this.instagramUserToolStripMenuItem.Tag = SocialMediaDataSourceType.InstagramUser;
            
            this.toolStripLabel1.Font = ApplicationFont.BoldFont;
        }

        /// <summary>
        /// This event is trigger when an item is removed from accounts list view.
        /// </summary>
        public event EventHandler ItemRemovedEventHandler = (object a, EventArgs b) => { };

        /// <summary>
        /// Item checked event forwarded from ListView.
        /// </summary>
        public event ItemCheckedEventHandler ItemChecked
        {
            // Subscribers attach directly to the inner list view, so the sender they receive is
            // that list view, not this control.
            add
            {
                this.listView1.ItemChecked += value;
            }

            remove
            {
                this.listView1.ItemChecked -= value;
            }
        }

        /// <summary>
        /// Sets the availability of Facebook Pages.
        /// </summary>
        public bool AllowFacebookPage
        {
            set
            {
                // This only enables or disables the menu entry; the item stays visible. Each of
                // these availability properties is write-only.
                this.facebookPageToolStripMenuItem.Enabled = value;
            }
        }

        /// <summary>
        /// Sets the availability of Twitter Lists.
        /// </summary>
        public bool AllowTwitterList
        {
            set
            {
                this.twitterListToolStripMenuItem.Enabled = value;
            }
        }

        /// <summary>
        /// Sets the availability of Instagram users.
        /// </summary>
        public bool AllowInstagramUser
        {
            set
            {
                this.instagramUserToolStripMenuItem.Enabled = value;
            }
        }

        /// <summary>
        /// Sets he view to allow adding checkboxes to the view items.
        /// </summary>
        public bool Checkboxes
        {
            get
            {
                return this.listView1.CheckBoxes;
            }

            set
            {
                this.listView1.CheckBoxes = value;
            }
        }

        /// <summary>
        /// Allows the initialization of the controller instance.
        /// </summary>
        public ApplicationController InitController
        {
            set
            {
                // The controller exists only after this setter runs. Before that, RefreshView, the
                // menu clicks, selection changes, remove and authenticate all dereference a null
                // controller.
                this.controller = new AccountsViewController(value, this);
            }
        }

        /// <summary>
        /// Gets the reference of the accounts ListView.
        /// </summary>
        public ListView ListView
        {
            get
            {
                return this.listView1;
            }
        }

        /// <summary>
        /// Sets the visibility of the authentication button.
        /// </summary>
        public bool ShowAuthenticationButton
        {
            set
            {
                // The separator is hidden along with the button so that no stray divider is left
                // at the end of the toolbar.
                this.toolStripSeparator3.Visible = this.authenticateButton.Visible = value;
            }
        }

        /// <summary>
        /// Adds the specified item to accounts list view.
        /// </summary>
        /// <param name="item">The item tha will be added in listview.</param>
        public void AddAccountItem(ListViewItem item)
        {
            this.listView1.Items.Add(item);
        }

        /// <summary>
        /// Clear all items from accounts list.
        /// </summary>
        public void ClearAccountList()
        {
            this.listView1.Items.Clear();
        }

        /// <summary>
        /// Refreshes the contents of accounts list.
        /// </summary>
        public void RefreshView()
        {
            this.controller.RefreshAccountList();
        }

        /// <summary>
        /// Refreshes the contents of accounts list.
        /// </summary>
        /// <param name="accounts">The accounts to be added in the list view.</param>
        public void RefreshView(IList<Account> accounts)
        {
            this.controller.RefreshAccountList(accounts);
        }

        /// <summary>
        /// Removes the specified item from accounts list view.
        /// </summary>
        /// <param name="item">The item that will be removed from accounts list view.</param>
        public void RemoveAccountFromList(ListViewItem item)
        {
            this.listView1.Items.Remove(item);
        }

        /// <summary>
        /// Occurs when an account has been added.
        /// </summary>
        /// <param name="sender">Message sender</param>
        /// <param name="e">Additional information</param>
        private void AddAccountToolStripMenuItemClick(object sender, EventArgs e)
        {
            var toolStripMenuItem = sender as ToolStripMenuItem;

            // Every sender wired in the designer is a menu item, so this check only guards against
            // being called with some other sender.
            if (toolStripMenuItem == null)
            {
                return;
            }
            
            // Only the menu items tagged in the constructor may be wired here, since an untagged
            // item would make this unboxing cast throw. Every add item shares this one handler,
            // and the type to add comes from the tag.
            this.controller.AddAccount((SocialMediaDataSourceType)toolStripMenuItem.Tag);
        }

        /// <summary>
        /// This event handler is triggered when an item is selected or unselected in account list.
        /// </summary>
        /// <param name="sender">Message provider</param>
        /// <param name="e">Event details</param>
        private void ListView1ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // This runs once for every item whose selection state changes, so a single click that
            // moves the selection can call the controller twice. The whole current selection is
            // passed each time, not just the changed item.
            this.controller.ShowAuthenticationButton(this.listView1.SelectedItems);
        }

        /// <summary>
        /// This event handler deletes the selected items from accounts list.
        /// </summary>
        /// <param name="sender">Message provider</param>
        /// <param name="e">Event details</param>
        private void OnRemoveButtonClick(object sender, EventArgs e)
        {
            if (this.controller.RemoveSelectedAccounts())
            {
                // Listeners hear about a removal only when the controller reports that something
                // was removed, so a cancelled or empty removal raises nothing.
                ItemRemovedEventHandler.Invoke(sender, e);
            }
        }

        /// <summary>
        /// This event handler authenticates the selected accounts.
        /// </summary>
        /// <param name="sender">Message provider</param>
        /// <param name="e">Event details</param>
        private void OnAuthenticateButtonClick(object sender, EventArgs e)
        {
            // Only the selected items are handed over; checkbox state plays no part in
            // authentication.
            this.controller.AuthenticateAccounts(this.listView1.SelectedItems);
        }
    }
}
