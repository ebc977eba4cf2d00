/*
 * Holds the general settings page as a plain property bag. The constructor seeds nonzero defaults
 * for refresh time, post counts, retained posts, the direct-to-air minimum, output throttle and
 * post location. Every other flag or count starts at its language default of false, zero or null.
 * The options framework reads EditorType, Image and Name to build the page, with
 * GeneralOptionsControl as the editor and the title and icon taken from resources.
 */
using System;
using System.Drawing;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Objects;

using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
	public class GeneralOptions : IOptions
	{
		/// <summary>
		/// Only these seven values differ from their defaults, so Username and WorkingDirectory
		/// stay null until something assigns them.
		/// </summary>
		public GeneralOptions()
		{
			RefreshTime = 60;
			NumberPosts = 25;
			NumberOfFbStatusesToDownload = 10;
			KeepLatestPosts = 500;
			DirectToAirAutoRefreshMinimumPostCount = 10;
			OutputThrottle = 1000;
			ShowPostLocation = true;
		}

		public bool AutoRefresh { get; set; }

		public bool DirectToAir { get; set; }
		
		public bool DirectToAirAutoRefresh { get; set; }

		public int DirectToAirAutoRefreshMinimumPostCount { get; set; }
		
		public bool PostImagesOnly { get; set; }

		public Type EditorType
		{
			get { return typeof(GeneralOptionsControl); }
		}

		public bool HidePostImage { get; set; }

		public Image Image
		{
			get { return Resources.gears_24; }
		}

		public int KeepLatestPosts { get; set; }

		public string Name
		{
			get { return Resources.GeneralTitle; }
		}

		public int NumberOfFbStatusesToDownload { get; set; }

		public int NumberPosts { get; set; }
		
		public int OutputThrottle { get; set; }

		public OwnerDisplayType OwnerDisplayType { get; set; }

		public int RefreshTime { get; set; }

		public bool RemoveUrlsInOutput { get; set; }

		public bool RestoreUrlsInInput { get; set; }

		public bool ShowPostTimeInstead { get; set; }
		
		public bool ShowRefreshOnToolbar { get; set; }

		public string Username { get; set; }

		public string WorkingDirectory { get; set; }

		public bool ShowCharacterCount { get; set; }
		
		public bool ShowPlayCount { get; set; }
		
		public bool DownloadVideos { get; set; }
		
		public bool ShowPostLocation { get; set; }
	}
}
