/*
 * Search page of the options dialog. It holds the list of search tokens along with the page's
 * title, its icon image from the resources, and SearchOptionsControl as its editor type.
 */
using System;
using System.Collections.Generic;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Objects.Filters;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class SearchOptions : IOptions
    {
        public SearchOptions()
        {
            // Starts as an empty list rather than null, so a new instance has no tokens.
            Tokens = new List<SearchToken>();
        }

        public IList<SearchToken> Tokens { get; set; }

        public string Name
        {
            get { return Resources.SearchTitle; }
        }

        public System.Drawing.Image Image
        {
            get { return Resources.search_24; }
        }

        public Type EditorType
        {
            get { return typeof (SearchOptionsControl); }
        }
    }
}
