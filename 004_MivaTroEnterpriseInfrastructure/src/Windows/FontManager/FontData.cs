/*
 * Collects the styles enumerated for one font family. It skips duplicates, and skips vertical
 * styles when FontManager.IgnoreVerticalFonts is set. A style can be looked up by bold and italic
 * flags or by file name. A 10-point sample Font is created on first access; Reset disposes it, and
 * the next access creates a new one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace MivaTro.Enterprise.Infrastructure.Windows.FontManager
{
    /// <summary>
    /// One font family and the sub-families (styles) enumerated for it.
    /// </summary>
    public class FontData
    {
        private readonly List<FontSubFamily> subFamilies;
        private Font font;

        public FontData(String name)
        {
            this.Name = name;
            this.subFamilies = new List<FontSubFamily>();
        }

        public String Name { get; private set; }

        public Font Font
        {
            get { return font ?? (font = new Font(Name, 10f)); }
        }

        public IEnumerable<String> Files
        {
            // Styles without a file are skipped. ToArray returns a snapshot, so later AddSubFamily
            // calls don't change it.
            get { return subFamilies.Where(subFamily => subFamily.File != null).Select(subFamily => subFamily.File).ToArray(); }
        }

        public void AddSubFamily(String file, EnumLogFontEx logFont, NewTextMetric textMetric)
        {
            // The style is named by the full name in the enumerated LOGFONT.
            var subFamily = new FontSubFamily(logFont.elfFullName, file, logFont, textMetric);

            // The duplicate test relies on FontSubFamily equality, and the check happens before
            // the style is stored.
            if ((FontManager.IgnoreVerticalFonts && subFamily.Vertical) || subFamilies.Contains(subFamily)) return;

            subFamilies.Add(subFamily);
        }

        public FontSubFamily FindSubFamily(Boolean bold, Boolean italic)
        {
            // If several styles match, the first one added wins.
            return subFamilies.FirstOrDefault(subFamily => subFamily.Bold == bold && subFamily.Italic == italic);
        }

        public FontSubFamily FindSubFamily(String file)
        {
            return subFamilies.FirstOrDefault(subFamily => file.EqualsIgnoreCase(subFamily.File));
        }

        public void Reset()
        {
            if (font != null)
            {
                font.Dispose();
                font = null;
            }
        }
    }
}
