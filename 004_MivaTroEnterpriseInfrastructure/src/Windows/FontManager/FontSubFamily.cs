/*
 * Describes one style of a font family as GDI reported it. It wraps the enumerated log font and
 * text metrics and exposes the weight, italic flag, metrics and character set. Equality and
 * hashing use name, style, weight, italic, vertical and character set but not the file, so the
 * same style coming from two files compares equal.
 */
using System;

namespace MivaTro.Enterprise.Infrastructure.Windows.FontManager
{
    public class FontSubFamily
    {
        private EnumLogFontEx logFont;
        private NewTextMetric textMetric;

        public FontSubFamily(String name, String file, EnumLogFontEx logFont, NewTextMetric textMetric)
        {
            this.Name = name;
            this.File = file;
            this.logFont = logFont;
            this.textMetric = textMetric;
            // GDI prefixes the faces of vertical-writing fonts with '@'.
            this.Vertical = logFont.elfLogFont.FaceName.StartsWith("@");
        }

        public String Name { get; private set; }
        public String Style { get { return logFont.elfStyle; } }
        public String File { get; private set; }
        /// <summary>
        /// True only for exactly FontWeight.Bold; lighter and heavier weights both read as not
        /// bold.
        /// </summary>
        public Boolean Bold { get { return logFont.elfLogFont.Weight == FontWeight.Bold; } }
        public Boolean Italic { get { return logFont.elfLogFont.Italic; } }
        public FontWeight Weight { get { return logFont.elfLogFont.Weight; } }
        public Boolean Vertical { get; private set; }
        public Int32 UnitsPerEm { get { return textMetric.SizeEM; } }
        public Int32 Ascent { get { return textMetric.Ascent; } }
        public Int32 Descent { get { return textMetric.Descent; } }
        public FontCharSet CharacterSet { get { return logFont.elfLogFont.CharacterSet; } }

        /// <summary>
        /// Hashes the same fields that Equals compares, so equal objects always have equal hashes.
        /// A null Name or Style throws here.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode()
                ^ Style.GetHashCode()
                ^ Weight.GetHashCode()
                ^ Italic.GetHashCode()
                ^ Vertical.GetHashCode()
                ^ CharacterSet.GetHashCode();
        }

        public override bool Equals(object value)
        {
            FontSubFamily subFamily = value as FontSubFamily;
            if (subFamily != null) return 
                Name == subFamily.Name &&
                Style == subFamily.Style &&
                Weight == subFamily.Weight &&
                Italic == subFamily.Italic &&
                Vertical == subFamily.Vertical &&
                CharacterSet == subFamily.CharacterSet;
            // Falls back to reference equality, so anything that is not a FontSubFamily, including
            // null, is never equal.
            return base.Equals(value);
        }
    }
}
