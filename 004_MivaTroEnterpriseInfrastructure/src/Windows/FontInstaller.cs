using System;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace MivaTro.Enterprise.Infrastructure.Windows
{
	/// <summary>
	/// Installs font files into the Windows Fonts directory and looks up installed font file names.
	/// </summary>
	[Obsolete("FontInstaller has been deprecated on 7/31/2013, please use FontManager instead.")]
	public class FontInstaller
	{
		public static readonly string WindowsFontDirectory;
		private const string FontMatchPattern = "^{0}\\s*[(].*[)]";
		private const string FontsKeyLocation = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";
		private static readonly System.Collections.Generic.IDictionary<string, string> FontCollection;
		private readonly string[] fontNames;
		private readonly RegistryKey fontsKey;

		static FontInstaller()
		{
			// The system's Fonts folder, C:\Windows\Fonts; under Mono, which has no system folder,
			// ~/.fonts.
			WindowsFontDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
			FontCollection = new System.Collections.Generic.Dictionary<string, string>();
			// Runs once per AppDomain, reading every .ttf and .otf file in the Fonts directory.
			PopulateFonts();
		}

		public FontInstaller()
		{
			fontsKey = Registry.LocalMachine.OpenSubKey(FontsKeyLocation);
			// A missing registry key leaves an empty name list, so lookups fall through to the
			// scanned collection.
			fontNames = fontsKey != null ? fontsKey.GetValueNames() : new string[0];
		}

		/// <summary>
		/// The registry key is held for the object's lifetime and released only by the finalizer.
		/// </summary>
		~FontInstaller()
		{
			if (fontsKey != null)
			{
				fontsKey.Close();
			}
		}

		/// <summary>
		/// Registry value names look like "Arial (TrueType)", and the pattern matches the name
		/// followed by a parenthesised suffix, ignoring case. When no entry matches, the first
		/// entry that contains the name is used. After that the scanned collection is tried, and
		/// last of all fontName + ".ttf".
		/// </summary>
		public string FetchFilename(string fontName)
		{
			var pattern = string.Format(FontMatchPattern, fontName);
			var matches = fontNames.Where(i => i.Contains(fontName)).ToList();
			foreach (var match in matches)
			{
				if (Regex.IsMatch(match, pattern, RegexOptions.IgnoreCase))
				{
					// Registry values hold file names relative to the Fonts directory.
					return GetWindowsFontFilename(fontsKey.GetValue(match).ToString());
				}
			}
			var bestMatch = matches.FirstOrDefault();
			return string.IsNullOrEmpty(bestMatch) ? FetchFilenameFromCollection(fontName) : GetWindowsFontFilename(fontsKey.GetValue(bestMatch).ToString());
		}

		public void InstallFont(string filename, bool overwrite)
		{
			try
			{
				var fontName = FetchFontName(filename);
				// Without overwrite, unreadable files and fonts already installed under the same
				// family name are skipped.
				if (!overwrite && (string.IsNullOrEmpty(fontName) || FontInstalled(fontName)))
				{
					return;
				}
				var file = Path.GetFileName(filename);
				var windowsFilename = GetWindowsFontFilename(file);
				// The copy is skipped when the file is already present and overwrite is off; the
				// font is still registered.
				if (!File.Exists(windowsFilename) | overwrite)
				{
					File.Copy(filename, windowsFilename, overwrite);
				}
				Gdi32.AddFontResource(windowsFilename);
				// The " (TrueType)" suffix gives the same name form that FetchFilename matches.
				Kernel32.WriteProfileString("fonts", fontName + " (TrueType)", file);
				// Broadcasting WM_FONTCHANGE tells running applications to reload their font
				// lists.
				User32.SendMessage(new IntPtr(User32.HWND_BROADCAST), User32.WM_FONTCHANGE, IntPtr.Zero, IntPtr.Zero);
			}
			catch (Exception)
			{
				throw;
			}
		}

		public void InstallFonts(string path, bool recursive, bool overwrite)
		{
			var searchOption = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
			// Every file is tried. Files that are not fonts give an empty name and are skipped
			// unless overwrite is set.
			foreach (var filename in Directory.GetFiles(path, "*.*", searchOption))
			{
				InstallFont(filename, overwrite);
			}
		}

		private static string FetchFontName(string filename)
		{
			try
			{
				using (var pfc = new PrivateFontCollection())
				{
					pfc.AddFontFile(filename);
					if (pfc.Families.Length > 0)
					{
						// Only the first family of the file is used. Any failure gives an empty
						// string.
						return pfc.Families[0].Name;
					}
				}
			}
			catch
			{
			}
			return string.Empty;
		}

		private static bool FontInstalled(string fontName)
		{
			using (var installedFonts = new InstalledFontCollection())
			{
				// An exact, case-sensitive comparison of family names.
				return installedFonts.Families.Select(i => i.Name).Contains(fontName);
			}
		}

		private static string GetWindowsFontFilename(string file)
		{
			return Path.Combine(WindowsFontDirectory, file);
		}

		private static void PopulateFonts()
		{
			try
			{
				// EndsWith is case-sensitive here, so ".TTF" files are not scanned. Errors leave
				// the collection partly filled.
				var files = Directory.GetFiles(WindowsFontDirectory).Where(i => i.EndsWith(".ttf") || i.EndsWith(".otf"));
				foreach (var file in files)
				{
					var name = FetchFontName(file);
					if (string.IsNullOrEmpty(name))
					{
						continue;
					}
					// When two files share a family name, the last one scanned wins.
					FontCollection[name] = file;
				}
			}
			catch (Exception)
			{
			}
		}

		private string FetchFilenameFromCollection(string fontName)
		{
			string filename;
			return FontCollection.TryGetValue(fontName, out filename) ? filename : GetWindowsFontFilename(fontName + ".ttf");
		}
	}
}
