namespace Renlerix.Enterprise.SocialMedia.Objects.Filters
{
    using MivaTro.Enterprise.Infrastructure.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Contains information about a search token
    /// </summary>
    public class SearchToken : IFilterType
    {
        /// <summary>
        /// ID that identifies the search filter
        /// </summary>
        public const String SearchTokenId = "SearchToken";

        /// <summary>
        /// Backing field so that setting the filter type can also set the source type.
        /// </summary>
        private FilterType filterType;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchToken"/> class
        /// </summary>
        public SearchToken()
        {
            Posts = new List<UserPost>();
            Id = SearchTokenId;
            // Set before the filter type; the FilterType setter below sets it to the same value
            // again.
            SocialMediaDataSourceType = SocialMediaDataSourceType.TwitterAccount;
            // Default the filter type to Twitter search
            FilterType = FilterType.TwitterSearch;
            // Starts empty, so the token is not included in any output tab until a filter is
            // toggled on.
            EnabledFilters = new List<FilterType>();
        }

        /// <summary>
        /// Not used in this class
        /// </summary>
        [XmlIgnore]
        public String AccessToken
        {
            // Search tokens have no service login, so the token is always empty.
            get
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Filters that are applied to output tabs to allow a user to determine whether or not this token is included in the tab output
        /// </summary>
        public List<FilterType> EnabledFilters
        {
            get; 
            set;
        }

        /// <summary>
        /// The type of filter
        /// </summary>
        public FilterType FilterType
        {
            get
            {
                return filterType;
            }
            set
            {
                // Stored first, then the matching source type is set; the two must be changed
                // together.
                filterType = value;

                // Types not listed leave SocialMediaDataSourceType as it was, so an object
                // initializer that sets both can end up with values that do not match.
                switch(filterType)
                {
                    case FilterType.TwitterSearch:
                        SocialMediaDataSourceType = SocialMediaDataSourceType.TwitterAccount;
                        break;

                    case FilterType.InstagramSearch:
                        SocialMediaDataSourceType = SocialMediaDataSourceType.Instagram;
                        break;

                    case FilterType.FacebookSearch:
                        SocialMediaDataSourceType = SocialMediaDataSourceType.FacebookAccount;
                        break;

                    case FilterType.ShoutTab: 
                        SocialMediaDataSourceType = SocialMediaDataSourceType.ShoutTab;
                        break;
                }
            }
        }

        /// <summary>
        /// ID that identifies a filter
        /// </summary>
        public String Id
        {
            get; 
            set;
        }

        /// <summary>
        /// The name given by the social media service to the filter
        /// </summary>
        public String Name
        {
            get; 
            set;
        }

        /// <summary>
        /// All the posts collected by the filter
        /// </summary>
        public List<UserPost> Posts
        {
            get; 
            set;
        }

        /// <summary>
        /// Type of social media account that this filter contains posts for
        /// </summary>
        public SocialMediaDataSourceType SocialMediaDataSourceType
        {
            get; 
            set;
        }
        

        public IFilterType Clone()
        {
            // The source type is set before FilterType, so for the listed types the setter
            // overwrites it with the one that matches the filter.
            return new SearchToken
                       {
                           Id = Id,
                           Name = Name,
                           Posts = new List<UserPost>(),
                           SocialMediaDataSourceType = SocialMediaDataSourceType,
                           FilterType = FilterType,
                           EnabledFilters = EnabledFilters.ToList()
                       };
        }

        public Boolean Equals(SearchToken other)
        {
            if(ReferenceEquals(null, other))
            {
                return false;
            }
            if(ReferenceEquals(this, other))
            {
                return true;
            }
            // Name match ignores case; a token with a null Name is never equal to another token,
            // even one with the same null name.
            return Equals(other.FilterType, FilterType) && (Name != null && Name.EqualsIgnoreCase(other.Name));
        }

        public override Boolean Equals(Object obj)
        {
            if(ReferenceEquals(null, obj))
            {
                return false;
            }
            if(ReferenceEquals(this, obj))
            {
                return true;
            }
            // Exact type check, so a subclass instance is never equal to a SearchToken.
            if(obj.GetType() != typeof(SearchToken))
            {
                return false;
            }
            return Equals((SearchToken)obj);
        }

        public override Int32 GetHashCode()
        {
            // Overflow wraps. The name hash ignores case to match Equals, so "News" and "news"
            // hash the same.
            unchecked
            {
                return (FilterType.GetHashCode() * 397) ^ (Name != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(Name) : 0);
            }
        }

        /// <summary>
        /// Determines if the filter has a particular data source selected
        /// </summary>
        /// <param name="source">The filter in question</param>
        /// <returns>True if the FilterType is selected, else False</returns>
        public Boolean IsFilterSelected(FilterType source)
        {
            return EnabledFilters.Contains(source);
        }

        /// <summary>
        /// Gets the name of the current instance
        /// </summary>
        /// <returns>Name of current instance</returns>
        public override String ToString()
        {
            return Name;
        }

        /// <summary>
        /// Toggles a filter
        /// </summary>
        /// <param name="source">The filter in question</param>
        public void ToggleFilter(FilterType source)
        {
            if(IsFilterSelected(source))
            {
                EnabledFilters.Remove(source);
            }
            else
            {
                EnabledFilters.Add(source);
            }
        }
    }
}
