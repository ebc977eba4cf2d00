/*
 * Holds the input settings, which are the checked accounts and the search-token entries, both
 * starting as empty lists, and names InputOptionsControl as its editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;
using Renlerix.Enterprise.SocialMedia.UserInterface.SearchTokens;
using Renlerix.Enterprise.SocialMedia.Workers;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
	public class InputOptions : IOptions
	{
		public InputOptions()
		{
			Accounts = new List<Account>();
			SearchTokens = new List<SearchToken>();
		}

		public IList<Account> Accounts { get; set; }

		public Type EditorType
		{
			get { return typeof(InputOptionsControl); }
		}

		public Image Image
		{
			get { return Resources.input_24; }
		}

		public string Name
		{
			get { return Resources.InputTitle; }
		}

		public List<SearchToken> SearchTokens { get; set; }

		/// <summary>
		/// Builds a probe token from the name and source, then returns the first stored entry that
		/// SearchToken.Equals treats as equal to it, or null when none matches.
		/// </summary>
		public SearchToken FindSearchToken(string name, Objects.FilterType source)
		{
			var temp = new SearchToken() {Name = name, FilterType = source};
			return SearchTokens.FirstOrDefault(i => i.Equals(temp));
		}
	}
}
