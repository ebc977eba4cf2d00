/*
 * Modal dialog that collects an RSS feed's URL and display name. When the URL box is validated,
 * the feed is fetched and parsed; this fills the read-only title and description boxes and also
 * the name box, unless the user typed a different name. The resulting valid flag decides whether
 * OK closes the dialog. GetRssInfo shows the dialog and builds an RssFeedInfo from the boxes, or
 * returns null if the dialog is not accepted.
 */
using System;
using System.IO;
using System.ServiceModel.Syndication;
using System.Windows.Forms;
using System.Xml;
using Renlerix.Enterprise.SocialMedia.Common.Api;
using Renlerix.Enterprise.SocialMedia.Common.Enums;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.Workers.Api.Rss;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.AccountAuthentication
{
	public partial class RssInformationDialog : Form
	{
		private const string HttpFormat = "http://{0}";
		/// <summary>
		/// True once the name box holds non-empty text differing from the title; stops a fetch or
		/// clear from overwriting that name.
		/// </summary>
		private bool edited;
		/// <summary>
		/// Set only in UrlBoxValidated; true when the last fetch parsed as a feed.
		/// </summary>
		private bool valid;

		public RssInformationDialog()
		{
			InitializeComponent();
		    Font = ApplicationFont.Font;
		}

		public RssFeedInfo GetRssInfo()
		{
            nameBox.Select();
			if (ShowDialog() == DialogResult.OK)
			{
				// An empty name falls back to the feed title.
				if (string.IsNullOrEmpty(nameBox.Text))
				{
					nameBox.Text = titleBox.Text;
				}
				return new RssFeedInfo { Name = nameBox.Text, Title = titleBox.Text, Description = descriptionBox.Text, Url = urlBox.Text };
			}
			return null;
		}

		private void Button2Click(object sender, EventArgs e)
		{
			// Without a parsed feed, OK leaves the dialog open.
			if (!valid)
			{
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void ClearInfo()
		{
			if (!edited)
			{
				nameBox.Text = string.Empty;
			}
            titleBox.Text = string.Empty;
            descriptionBox.Text = string.Empty;
		}

		private bool IsValidUrl()
		{
			string url = urlBox.Text;
			if (!url.StartsWith("http") && !url.Contains("://"))
			{
				url = urlBox.Text = string.Format(HttpFormat, url);
			}
			try
			{
				Response response = ResponseFetcher.Fetch(url, Method.Get, string.Empty);
				if (response.Success)
				{
					using (var sr = new StringReader(response.Line))
					{
						using (XmlReader reader = XmlReader.Create(sr))
						{
                                SyndicationFeed feed = SyndicationFeed.Load(reader); // parse from xml
                                if (feed != null)
                                {
                                	titleBox.Text = RssApi.GetText(feed.Title); // display title
                                	descriptionBox.Text = RssApi.GetText(feed.Description); // display description
                                	if (!edited) 
                                	{
                                		nameBox.Text = titleBox.Text;
                                	}
                                    return true;
                                }
						}
					}
				}
			}
			catch
			{ 
			}
			// Reached on an unsuccessful response, a null feed, or any exception swallowed above.
			return false;
		}
		
		private void NameBoxTextChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(nameBox.Text))
			{
				edited = false;
				return;
			}
			// Text matching the title, such as the fetch's own write, is not a user edit.
			if (!titleBox.Text.Equals(nameBox.Text))
			{
				edited = true;
			}
		}

		private void UrlBoxValidated(object sender, EventArgs e)
		{
			if (IsValidUrl())
			{
				valid = true;
				errorProvider1.Clear();
				return;
			}
			valid = false;
			ClearInfo();
			errorProvider1.SetError(urlBox, Resources.InvalidRssUrlEntered);
		}
	}
}
