using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace MivaTro.Enterprise.Infrastructure.UserInterface.ColorPicker
{
    /// <summary>
    /// The swatches of a swatch panel and the file they are kept in: one line per customized
    /// swatch with its column, row and ARGB value, for example "3,0,-65536" for red in column 3.
    /// </summary>
    internal class ColorManager
    {
        internal ColorManager()
        {
            Colors = new List<ColorSwatchItem>();
        }

        internal List<ColorSwatchItem> Colors { get; private set; }

        /// <summary>
        /// Null when no swatch sits in that cell.
        /// </summary>
        internal ColorSwatchItem GetItem(int column, int row)
        {
            return Colors.FirstOrDefault(item => item.Column == column && item.Row == row);
        }

        /// <summary>
        /// Replaces the swatches with those in the file; a missing file leaves none.
        /// </summary>
        internal void ReadFromFile(string path)
        {
            Colors.Clear();

            if (!File.Exists(path))
                return;

            foreach (string line in File.ReadAllLines(path))
            {
                string[] values = line.Split(',');
                Colors.Add(new ColorSwatchItem(Color.FromArgb(int.Parse(values[2], CultureInfo.InvariantCulture)), true,
                    int.Parse(values[0], CultureInfo.InvariantCulture), int.Parse(values[1], CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Blank swatches are left out, since reading fills empty cells with blanks again.
        /// </summary>
        internal void WriteToFile(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, Colors.Where(item => item.Customized)
                .Select(item => string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", item.Column, item.Row, item.Color.ToArgb())).ToArray());
        }
    }
}
