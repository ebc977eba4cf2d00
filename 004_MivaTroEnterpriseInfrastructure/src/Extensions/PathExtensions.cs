/*
 * String helpers for file paths: case-insensitive comparison and prefix tests, combining into full
 * paths, relative paths between absolute locations, and guessing whether a path is a directory or
 * network path.
 */
using System;
using System.IO;

namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    public static class PathExtensions
    {
        [Obsolete("Use PathEquals instead")]
        public static bool EqualsPath(this string path, string root)
        {
            return path.EqualsIgnoreCase(root);
        }

        public static bool PathEquals(this string path, string root)
        {
            return path.EqualsIgnoreCase(root);
        }

        [Obsolete("Use PathContains instead")]
        public static bool ContainsPath(this string path, string root)
        {
            return path.ToLower().StartsWith(root.ToLower());
        }

        /// <summary>
        /// A plain prefix test after lowering both strings, so segment boundaries are not checked;
        /// a null path or root throws.
        /// </summary>
        public static bool PathContains(this string path, string root)
        {
            return path.ToLower().StartsWith(root.ToLower());
        }

        public static string CombinePath(this string directory, string path)
        {
            if (string.IsNullOrEmpty(directory))
                return path;

            // GetFullPath resolves a relative directory against the current directory and
            // normalises segments such as ..; a rooted path replaces directory inside Combine.
            return Path.GetFullPath(Path.Combine(directory, path));
        }

        public static string GetRelativePath(this string fromPath, string toPath)
        {
            if (string.IsNullOrEmpty(fromPath))
                return toPath;

            if (string.IsNullOrEmpty(toPath))
                return toPath;

            try
            {
                // Both paths must be absolute, or Uri throws and toPath is returned. From C:\a\b\
                // to C:\a\c\d.txt gives ..\c\d.txt; without the trailing slash, b counts as a file
                // and gives c\d.txt.
                var from = new Uri(fromPath);
                var to = new Uri(toPath);
                return Uri.UnescapeDataString(from.MakeRelativeUri(to).ToString()).Replace('/', Path.DirectorySeparatorChar);
            }
            catch
            {
                return toPath;
            }
        }

        public static bool IsDirectory(this string path)
        {
            try
            {
                var info = new DirectoryInfo(path);

                if (info.Exists && info.Attributes != (FileAttributes) (-1))
                    return info.Attributes.HasFlag(FileAttributes.Directory);

                // A path that does not exist is judged by its name: C:\x\readme counts as a
                // directory, C:\x\a.txt does not.
                return !Path.HasExtension(path);
            }
            catch
            {
                return false;
            }
        }

        public static bool IsNetworkPath(this string path)
        {
            return path.StartsWith(@"\\") || path.StartsWith(@"//");
        }
    }
}
