/*
 * Describes a named data source with icon and logo paths, all initialised to empty strings.
 */
using System;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace Renlerix.Enterprise.SocialMedia.Objects
{
    public class CustomDataSource
    {
        public CustomDataSource()
        {
            Name = String.Empty;
            IconPath = String.Empty;
            LogoPath = String.Empty;
        }

        public string Name { get; set; }
        public string IconPath { get; set; }
        public string LogoPath { get; set; }

        /// <summary>
        /// An empty or null Name never matches, even an empty argument; otherwise the test is
        /// delegated to EqualsIgnoreCase.
        /// </summary>
        public bool IsMatch(string name)
        {
            return !String.IsNullOrEmpty(Name) &&
                   Name.EqualsIgnoreCase(name);
        }
    }
}
