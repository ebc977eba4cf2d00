/*
 * Groups the ten pages of the global preferences dialog into one object. Each page is exposed as
 * an XML element property and also listed, in display order, for the options editor. The pages are
 * created once in the constructor, and the same instances back both the typed properties and List.
 * Editing a page through either route therefore changes the same object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class GlobalOptionsList : IOptionsList
    {
        /// <summary>
        /// Holds the same instances as the properties. Only the constructor assigns those private
        /// setters, so the list and the properties stay in step.
        /// </summary>
        private readonly IList<IOptions> options;

        /// <summary>
        /// The display order built below differs from the order of the property declarations; for
        /// example, Appearance comes after Gpi in the editor.
        /// </summary>
        public GlobalOptionsList()
        {
            // Initialize
            Accounts = new AccountsOptions();
            Search = new SearchOptions();
            Filters = new FiltersOptions();
            FindReplace = new FindReplaceOptions();
            Appearance = new AppearanceOptions();
            Playback = new GlobalPlaybackOptions();
            Logos = new LogosOptions();
            Gpi = new GpiOptions();
            Languages = new LanguagesOptions();
            Internet = new InternetOptions();

            // Set the order in which we want to show the options
            options = new List<IOptions>
                          {
                              Accounts,
                              Search,
                              Filters,
                              FindReplace,
                              Playback,
                              Logos,
                              Gpi,
                              Appearance,
                              Languages,
                              Internet
                          };
        }


        [XmlElement]
        public GlobalPlaybackOptions Playback { get; private set; }

        [XmlElement]
        public AccountsOptions Accounts { get; private set; }

        [XmlElement]
        public FindReplaceOptions FindReplace { get; private set; }

        [XmlElement]
        public SearchOptions Search { get; private set; }

        [XmlElement]
        public FiltersOptions Filters { get; private set; }

        [XmlElement]
        public AppearanceOptions Appearance { get; private set; }

        [XmlElement]
        public LogosOptions Logos { get; private set; }

        [XmlElement]
        public GpiOptions Gpi { get; private set; }

        [XmlElement]
        public LanguagesOptions Languages { get; private set; }

        [XmlElement]
        public InternetOptions Internet { get; private set; }


        public String Name
        {
            get { return Resources.PreferencesTitle; }
        }

        public Icon Icon
        {
            get { return Resources.preferencesIcon; }
        }

        /// <summary>
        /// Returns the internal list itself, typed as IEnumerable, so callers get the fixed display
        /// order without a way to add or remove pages through this property.
        /// </summary>
        public IEnumerable<IOptions> List
        {
            get { return options; }
        }
    }
}
