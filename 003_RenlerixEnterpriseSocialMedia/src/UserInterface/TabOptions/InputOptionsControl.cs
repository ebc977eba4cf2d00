/*
 * Edits an InputOptions instance through an accounts list and a search-token view, writing each
 * user change straight into that instance. Assigning Options refreshes both views. After that, the
 * handlers keep options.Accounts and options.SearchTokens in step with checkbox, rename, removal,
 * add and source-selector events, and each handler raises the shared NeedsRefreshing flag on
 * TabOptionsEditorFormController. InjectController passes the application controller to both
 * views.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;

using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
	public partial class InputOptionsControl : UserControl, IControlledOptionsEditor
	{
		private InputOptions options;

		public InputOptionsControl()
		{
			options = new InputOptions();
			InitializeComponent();
			Font = ApplicationFont.Font;
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AccountsView AccountView
		{
			get { return accountsView1; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IOptions Options
		{
			get { return options; }
			// Values that are not InputOptions, null included, are ignored and leave the current
			// options and views unchanged.
			set
			{
				if(value is InputOptions)
				{
					options = value as InputOptions;
					UpdateControls();
				}
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SearchTokenView SearchTokenView
		{
			get { return searchTokenView1; }
		}

		public void InjectController(ApplicationController controller)
		{
			accountsView1.InitController = controller;
			searchTokenView1.InitController = controller;
		}

		/// <summary>
		/// Swaps in an empty InputOptions without refreshing the views, so the views keep showing
		/// whatever was loaded before.
		/// </summary>
		public void PrepareForDefaultOptions()
		{
			options = new InputOptions();
		}

		/// <summary>
		/// Each item's Tag carries its Account, so checking an item adds that account to the
		/// options and unchecking removes it.
		/// </summary>
		private void AccountsView1ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (e.Item.Checked)
			{
				options.Accounts.Add((Account)e.Item.Tag);
			}
			else
			{
				options.Accounts.Remove((Account)e.Item.Tag);
			}

			TabOptionsEditorFormController.NeedsRefreshing = true;
		}

		/// <summary>
		/// A new token has its TwitterSearch filter toggled, and then an entry for that source is
		/// added or removed to match the toggled state.
		/// </summary>
		private void OnSearchTokenAdded(object sender, SearchTokenAddedEventArgs e)
		{
			e.Token.ToggleFilter(Objects.FilterType.TwitterSearch);
			UpdateSelectedSources(e.Token, Objects.FilterType.TwitterSearch);
		}

		/// <summary>
		/// Names compare case-insensitively, and every stored entry with the old name is renamed,
		/// one entry per source it was selected for.
		/// </summary>
		private void OnSearchTokenRenamed(object sender, SearchTokenRenamedEventArgs e)
		{
			foreach (var token in options.SearchTokens.Where(i => i.Name.EqualsIgnoreCase(e.OldName)))
			{
				token.Name = e.NewName;
			}

			TabOptionsEditorFormController.NeedsRefreshing = true;
		}

		private void OnSearchTokenViewSourceSelectorChanged(object sender, SourceSelectorChangedEventArgs e)
		{
			UpdateSelectedSources(e.Token, e.Source);
		}

		/// <summary>
		/// Drops every stored entry whose name matches a removed token, ignoring case, whatever
		/// source the entry belongs to.
		/// </summary>
		private void OnSearchTokensRemoved(object sender, SearchTokensRemovedEventArgs e)
		{
			foreach (var removedToken in e.Tokens)
			{
				SearchToken token = removedToken;

				options.SearchTokens.RemoveAll(i => i.Name.EqualsIgnoreCase(token.Name));
			}

			TabOptionsEditorFormController.NeedsRefreshing = true;
		}

		private void RegisterHandlers()
		{
			accountsView1.ItemChecked += new ItemCheckedEventHandler(AccountsView1ItemChecked);
			searchTokenView1.SourceSelectorChanged += OnSearchTokenViewSourceSelectorChanged;
			searchTokenView1.SearchTokenRenamed += OnSearchTokenRenamed;
			searchTokenView1.SearchTokensRemoved += OnSearchTokensRemoved;
			searchTokenView1.SearchTokenAdded += OnSearchTokenAdded;
		}

		private void UnregisterHandlers()
		{
			accountsView1.ItemChecked -= new ItemCheckedEventHandler(AccountsView1ItemChecked);
			searchTokenView1.SourceSelectorChanged -= OnSearchTokenViewSourceSelectorChanged;
			searchTokenView1.SearchTokenRenamed -= OnSearchTokenRenamed;
			searchTokenView1.SearchTokensRemoved -= OnSearchTokensRemoved;
			searchTokenView1.SearchTokenAdded -= OnSearchTokenAdded;
		}

		/// <summary>
		/// Handlers are detached while the views are refilled, so events raised during the refill
		/// do not reach the handlers and edit the options being displayed.
		/// </summary>
		private void UpdateControls()
		{
			UnregisterHandlers();

			accountsView1.RefreshView(options.Accounts);
			searchTokenView1.RefreshView(options.SearchTokens);

			RegisterHandlers();
		}
		
		/// <summary>
		/// Options hold one entry per name and source: a clone with FilterType set to that source
		/// and EnabledFilters emptied. For example, selecting TwitterSearch on the token news adds
		/// such a clone unless one already exists. Clearing it removes the found entry, and when
		/// none exists Remove receives null and the list stays unchanged.
		/// </summary>
		private void UpdateSelectedSources(SearchToken token, FilterType source)
		{
			var existingToken = options.FindSearchToken(token.Name, source);

			if (token.IsFilterSelected(source) == false)
			{
				options.SearchTokens.Remove(existingToken);
			}
			else
			{
				if (existingToken == null)
				{
					var selectedToken = token.Clone() as SearchToken;
					selectedToken.FilterType = source;
					selectedToken.EnabledFilters.Clear();
					options.SearchTokens.Add(selectedToken);
				}
			}

			TabOptionsEditorFormController.NeedsRefreshing = true;
		}
	}
}
