/*
 * Keeps a process-wide catalog of installed fonts, keyed by GDI face name, and ties each face's
 * styles to a file on disk. RefreshFonts first fills a name-to-file map from the registry Fonts
 * key and the files those entries point at. It then clears the catalog and rebuilds it in two
 * EnumFontFamiliesEx passes: one collects face names, the other enumerates each face so
 * FontEnumerated can resolve a file and record a sub-family. The map is emptied afterwards.
 * InstallFont copies a .ttf or .ttc file into the fonts folder, registers it, feeds its names back
 * into the map, enumerates only those faces and broadcasts WM_FONTCHANGE. All state is static and
 * shared, with no locking in this code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using MivaTro.Enterprise.Infrastructure.Extensions;

namespace MivaTro.Enterprise.Infrastructure.Windows.FontManager
{
    public static class FontManager
    {
        /// <summary>
        /// Shape of the GDI enumeration callback; both EnumerateFaceNames and FontEnumerated are
        /// passed as it, and a nonzero return tells GDI to keep enumerating.
        /// </summary>
        internal delegate int EnumFontExDelegate(ref EnumLogFontEx logFont, ref NewTextMetricEx textMetric, int fontType, int lParam);

        // C:\Windows\Fonts; under Mono, which has no system folder, ~/.fonts.
        public static readonly string WindowsFontDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);

        /// <summary>
        /// HKLM subkey whose value names are display names with a type suffix and whose data are
        /// file names, which are combined with the fonts folder to form full paths.
        /// </summary>
        private const string FontsKeyLocation = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts";

        private static readonly IDictionary<string, string> FolderFontFilenames;

        /// <summary>
        /// Catalog of faces ordered by the default string comparer, so Fonts and FontNames come out
        /// in that order.
        /// </summary>
        private static readonly SortedDictionary<string, FontData> fonts;
        /// <summary>
        /// Font name to full file path; it holds entries only while RefreshFonts or InstallFont is
        /// running, since RefreshFonts clears it once enumeration ends.
        /// </summary>
        private static readonly IDictionary<string, string> fontFiles;
        /// <summary>
        /// Face names from the first enumeration pass; with DEFAULT_CHARSET GDI reports a face once
        /// per character set, and the set keeps one copy of each.
        /// </summary>
        private static readonly HashSet<string> faceNames;

        /// <summary>
        /// Lists faces, or the styles and charsets of one face when the log font names it, calling
        /// the callback synchronously for each.
        /// </summary>
        [DllImport("gdi32.dll", CharSet=CharSet.Auto, ExactSpelling=false, EntryPoint="EnumFontFamiliesEx")]
        private static extern int EnumFontFamiliesEx([In] IntPtr hdc, [In] IntPtr pLogfont, EnumFontExDelegate lpEnumFontFamExProc, IntPtr lParam, uint dwFlags);

        [DllImport("gdi32.dll", SetLastError=true)]
        private static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        /// <summary>
        /// The maps are created before RefreshFonts because it writes into them;
        /// WindowsFontDirectory is already set, since field initializers run before this body.
        /// </summary>
        static FontManager()
        {
            fontFiles = new Dictionary<string, string>();
            FolderFontFilenames = new Dictionary<string, string>();
            
            fonts = new SortedDictionary<string, FontData>();
            faceNames = new HashSet<string>();

            RefreshFonts();
        }

        public static event Action<FontData> FontAdded;
        public static event Action<FontData> FontReset;
        /// <summary>
        /// Raised at the end of each RefreshFonts; the first one runs inside the static
        /// constructor, before any handler can be attached.
        /// </summary>
        public static event Action FontsRefreshed;
        
        /// <summary>
        /// Returns an array snapshot, so a later refresh or install doesn't change a sequence
        /// already obtained.
        /// </summary>
        public static IEnumerable<string> FontNames
        {
            get { return Fonts.Select(font => font.Name).ToArray(); }
        }

        public static IEnumerable<FontData> Fonts
        {
            get { return fonts.Values.ToArray(); }
        }

        public static Boolean IgnoreVerticalFonts { get; set; }

        /// <summary>
        /// Looks the name up with the catalog's comparer and asks that face for the style; returns
        /// null when the face or the matching sub-family is absent, and a null name throws from
        /// TryGetValue.
        /// </summary>
        public static String GetFilename(String fontName, Boolean bold, Boolean italic)
        {
            FontData font = null;

            if (fonts.TryGetValue(fontName, out font))
            {
                FontSubFamily subFamily = font.FindSubFamily(bold, italic);
                
                if (subFamily != null)
                {
                    return subFamily.File;
                }
            }

            return null;
        }

        public static Font GetFont(String name)
        {
            FontData font = GetFontData(name);
            return font != null ? font.Font : null;
        }

        public static FontData GetFontData(String name)
        {
            FontData font = null;
            return fonts.TryGetValue(name, out font) ? font : null;
        }

        /// <summary>
        /// Scans faces in sorted order and returns the first sub-family tied to the file, so a file
        /// shared by several faces resolves to the first of them.
        /// </summary>
        public static FontSubFamily GetSubFamily(String file)
        {
            foreach (FontData font in fonts.Values)
            {
                FontSubFamily subFamily = font.FindSubFamily(file);
                if (subFamily != null) return subFamily;
            }

            return null;
        }

        /// <summary>
        /// Returns false when the file yields no font names (any extension but .ttf or .ttc) or
        /// when any step throws; returns true if the font ends up registered or was already
        /// catalogued.
        /// </summary>
        public static Boolean InstallFont(String filename, Boolean overwrite)
        {
            try
            {
                ICollection<String> fontNames = FetchFontNames(filename);
                if (fontNames.Count == 0) return false;

                String fileName = Path.GetFileName(filename);
                String windowsFilename = GetWindowsFontFilename(fileName);

                // Skips all work when a catalogued sub-family already points at the target path,
                // compared with EqualsIgnoreCase.
                if (!overwrite && FontInstalled(windowsFilename)) return true;
                
                // Without overwrite, an existing uncatalogued file in the fonts folder is kept and
                // registered as it is.
                if (!File.Exists(windowsFilename) || overwrite)
                {
                    File.Copy(filename, windowsFilename, overwrite);
                }

                // Registering the file with GDI first lets the later enumeration of its faces find
                // it.
                Gdi32.AddFontResource(windowsFilename);

                foreach (String fontName in fontNames)
                {
                    // The " (TrueType)" suffix matches what PopulateFilenamesFromRegistry strips
                    // off, so a refresh maps the name back to this file.
                    Kernel32.WriteProfileString("fonts", fontName + " (TrueType)", fileName);
                    // The name-to-file map is emptied after the startup enumeration, so the new
                    // font's file is put in for its own enumeration.
                    fontFiles[fontName] = windowsFilename;
                    // Enumerates only this face; FontEnumerated adds a new FontData or a
                    // sub-family to an existing one, and the map entry stays until the next
                    // refresh.
                    PopulateFont(fontName);
                }

                // Broadcast so other top-level windows know the set of fonts has changed.
                User32.SendMessage(User32.HWND_BROADCAST, User32.WM_FONTCHANGE, 0, 0);

                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Counts files for which InstallFont returned true, already-installed ones included; an
        /// error from Directory.GetFiles propagates, while per-file failures only lower the count.
        /// </summary>
        public static Int32 InstallFonts(String path, Boolean recursive, Boolean overwrite)
        {
            SearchOption option = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            return Directory.GetFiles(path, "*.*", option).Count(file => InstallFont(file, overwrite));
        }
        
        /// <summary>
        /// The map must be filled before enumeration because FontEnumerated resolves files from it;
        /// clearing the catalog first drops faces that are no longer installed.
        /// </summary>
        public static void RefreshFonts()
        {
            PopulateFilenamesFromRegistry();

            fonts.Clear();
            PopulateFonts();

            fontFiles.Clear();
            FolderFontFilenames.Clear();

            RaiseFontsRefreshed();
        }

        /// <summary>
        /// First-pass callback: it records each face name once and always continues.
        /// </summary>
        internal static Int32 EnumerateFaceNames(ref EnumLogFontEx logFont, ref NewTextMetricEx lpntme, Int32 fontType, Int32 lParam)
        {
            if (!faceNames.Contains(logFont.elfLogFont.FaceName))
            {
                faceNames.Add(logFont.elfLogFont.FaceName);
            }

            return 1;
        }

        internal static Int32 FontEnumerated(ref EnumLogFontEx logFont, ref NewTextMetricEx lpntme, Int32 fontType, Int32 lParam)
        {
            try
            {
                String typeFaceName = logFont.elfLogFont.FaceName;
                FontData font = null;
                String fileLocation = GetFileFromRegistry(logFont.elfFullName.TrimStart('@'));

                if (fileLocation == null)
                {
                    typeFaceName = typeFaceName.TrimStart('@');
                    fileLocation = GetFileFromRegistry(typeFaceName);
                }

                if (fileLocation == null)
                {
                    typeFaceName = typeFaceName.TrimStart('.');
                    fileLocation = GetFileFromRegistry(typeFaceName);
                }

                if (fileLocation == null)
                {
                    typeFaceName = typeFaceName.Replace(" ", "");
                    fileLocation = GetFileFromRegistry(typeFaceName);
                }

                // The unaltered name is the catalog key, so a vertical "@" face stays separate
                // from its horizontal twin.
                typeFaceName = logFont.elfLogFont.FaceName;

                if(!fonts.TryGetValue(typeFaceName, out font))
                {
                    font = new FontData(typeFaceName);
                    fonts[typeFaceName] = font;
                }
                
                if (font != null)
                {
                    font.AddSubFamily(fileLocation, logFont, lpntme.ntmTm);
                }
            }
            catch{ }

            // Failures are swallowed and 1 returned so one bad face doesn't end enumeration of the
            // rest.
            return 1;
        }

        /// <summary>
        /// Reads family names through a private font collection; only .ttf and .ttc are read, so
        /// .otf and any failure give an empty list.
        /// </summary>
        private static ICollection<String> FetchFontNames(String filename)
        {
            List<String> fontNames = new List<String>();
            try
            {
                String extension = Path.GetExtension(filename).ToLower();

                if (extension == ".ttf" || extension == ".ttc")
                {
                    using (var fonts = new System.Drawing.Text.PrivateFontCollection())
                    {
                        fonts.AddFontFile(filename);

                        fontNames.AddRange(fonts.Families.Select(family => family.Name));
                    }
                }
            }
            catch { }

            return fontNames;
        }

        private static Boolean FontInstalled(String filename)
        {
            return fonts.Values.Any(font => font.Files.Any(file => file.EqualsIgnoreCase(filename)));
        }

        /// <summary>
        /// Path.Combine returns an already rooted file unchanged, so stored full paths pass through
        /// it as they are.
        /// </summary>
        private static String GetWindowsFontFilename(String file)
        {
            return Path.Combine(WindowsFontDirectory, file);
        }

        private static void InsertFont(FontData font)
        {
            if (fonts.ContainsKey(font.Name))
            {
                font.Reset();
            }
            else
            {
                fonts[font.Name] = font;
            }

            RaiseFontAdded(font);
        }

        /// <summary>
        /// Exact match first; otherwise the first key starting with the name, in the dictionary's
        /// unsorted enumeration order, e.g. "Segoe UI" can match "Segoe UI Bold". The map values
        /// are already rooted, so combining them again keeps them unchanged.
        /// </summary>
        private static String GetFileFromRegistry(String name)
        {
            String file = null;
            if (fontFiles.TryGetValue(name, out file))
            {
                return file;
            }

            return (from entry in fontFiles.Where(entry => entry.Key.StartsWith(name)) select GetWindowsFontFilename(entry.Value)).FirstOrDefault();
        }

        private static Boolean IsFontValid(Font font)
        {
            using (var bitmap = new Bitmap(1, 1))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    IntPtr deviceContext = graphics.GetHdc();
                    SelectObject(deviceContext, font.ToHfont());
                    Boolean valid = Font.FromHdc(deviceContext).Name == font.Name;
                    graphics.ReleaseHdc(deviceContext);

                    return valid;
                }
            }
        }

        private static IEnumerable<String> GetWindowsFolderFonts()
        {
            return Directory.GetFiles(WindowsFontDirectory).Where(i => i.EndsWithIgnoreCase(".ttf") || i.EndsWithIgnoreCase(".otf") || i.EndsWithIgnoreCase(".ttc"));
        }
        
        private static Boolean HasFontFile(String file)
        {
            return fontFiles.Values.Any(item => item.EqualsIgnoreCase(file));
        }

        private static void PopulateFilenamesFromFolder()
        {
            try
            {
                foreach (String file in GetWindowsFolderFonts())
                {
                    if (HasFontFile(file)) continue;

                    foreach (String fontName in FetchFontNames(file))
                    {
                        if (!String.IsNullOrEmpty(fontName) && !fontFiles.ContainsKey(fontName))
                        {
                            fontFiles[fontName] = file;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// For value "Cambria &amp; Cambria Math (TrueType)" with data "cambria.ttc", the key
        /// becomes "Cambria &amp; Cambria Math" and both names map to the full path. Family names
        /// read from the file map there too, and the registry names, written last, win on a clash.
        /// </summary>
        private static void PopulateFilenamesFromRegistry()
        {
            // A missing key leaves the map unchanged; any exception ends the pass, keeping entries
            // already added.
            try
            {
                using (var fontsKey = Registry.LocalMachine.OpenSubKey(FontsKeyLocation))
                {
                    if (fontsKey == null) return;

                    String[] fonts = fontsKey.GetValueNames();
                    String[] split = new String[] { " & " };

                    foreach (String fontName in fonts)
                    {
                        String key = fontName.Replace(" (TrueType)", String.Empty).Replace(" (OpenType)", String.Empty).Replace(".fon", "");
                        String value = GetWindowsFontFilename(fontsKey.GetValue(fontName).ToString());
                        String[] names = key.Split(split, StringSplitOptions.None);

                        foreach (String name in FetchFontNames(value))
                        {
                            fontFiles[name] = value;
                        }

                        foreach (String name in names)
                        {
                            fontFiles[name] = value;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Collects every face name from the screen device context, then enumerates each face not
        /// yet catalogued.
        /// </summary>
        private static void PopulateFonts()
        {
            faceNames.Clear();
            try
            {
                var logFont = Gdi32.GetDefaultLogFont();
                logFont.CharacterSet = FontCharSet.DEFAULT_CHARSET;

                // The import takes a pointer, so the log font is copied to unmanaged memory first.
                IntPtr pLogfont = Marshal.AllocHGlobal(Marshal.SizeOf(logFont));
                Marshal.StructureToPtr(logFont, pLogfont, true);

                Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
                IntPtr deviceContext = graphics.GetHdc();

                EnumFontFamiliesEx(deviceContext, pLogfont, EnumerateFaceNames, IntPtr.Zero, 0);
                Marshal.DestroyStructure(pLogfont, typeof(LogFont));
                // FontEnumerated doesn't touch faceNames, so iterating it while the second pass
                // runs is allowed.
                foreach (String fontName in faceNames)
                {
                    if(!fonts.ContainsKey(fontName))
                    {
                        PopulateFont(fontName, deviceContext);
                    }
                }

                graphics.ReleaseHdc(deviceContext);
            }
            catch { }
        }

        /// <summary>
        /// Opens a screen device context for a single face, as InstallFont needs; PopulateFonts
        /// reuses its own context instead.
        /// </summary>
        private static void PopulateFont(String name)
        {
            Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
            IntPtr deviceContext = graphics.GetHdc();

            PopulateFont(name, deviceContext);

            graphics.ReleaseHdc(deviceContext);
        }

        private static void PopulateFont(String name, IntPtr deviceContext)
        {
            var logFont = Gdi32.GetDefaultLogFont();
            logFont.CharacterSet = FontCharSet.DEFAULT_CHARSET;
            // Naming the face limits enumeration to that face's styles and charsets, each
            // delivered to FontEnumerated.
            logFont.FaceName = name;

            IntPtr pLogfont = Marshal.AllocHGlobal(Marshal.SizeOf(logFont));
            Marshal.StructureToPtr(logFont, pLogfont, true);
            EnumFontFamiliesEx(deviceContext, pLogfont, FontEnumerated, IntPtr.Zero, 0);

            Marshal.DestroyStructure(pLogfont, typeof(LogFont));
        }

        private static Font CreateFont(String faceName, float emSize, FontStyle style = FontStyle.Regular)
        {
            var currentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                return new Font(faceName, emSize, style);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            { 
                System.Threading.Thread.CurrentThread.CurrentUICulture = currentUICulture; 
            }
        }

        private static void RaiseFontAdded(FontData font)
        {
            if (FontAdded != null)
            {
                FontAdded(font);
            }
        }

        private static void RaiseFontReset(FontData font)
        {
            if (FontReset != null)
            {
                FontReset(font);
            }
        }

        /// <summary>
        /// Handlers run synchronously on the refreshing thread; an exception from one propagates
        /// out of RefreshFonts, and out of the static constructor during the first refresh.
        /// </summary>
        private static void RaiseFontsRefreshed()
        {
            if (FontsRefreshed != null)
            {
                FontsRefreshed();
            }
        }
    }
}
