/*
 * String helpers for filtering digits, capitalizing, comparing while ignoring case or symbols, and
 * replacing case-insensitively, plus emptiness tests that accept null and pass-throughs to
 * RijndaelSimple. Replacement finds ordinal case-insensitive matches and splices in text with
 * Remove and Insert.
 */
namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    using System;
    using System.Globalization;
    using System.Text;
    using MivaTro.Enterprise.Infrastructure.Security;

    public static class StringExtensions
    {
        /// <summary>
        /// char.IsDigit keeps Unicode decimal digits, so "(555) 123-4567" gives "5551234567"; null
        /// text throws.
        /// </summary>
        public static string RemoveNonDigits(this string text)
        {
            var buffer = new StringBuilder();
            foreach (var c in text)
            {
                if (char.IsDigit(c))
                {
                    buffer.Append(c);
                }
            }

            return buffer.ToString();
        }

        public static string CapitalizeFirstLetter(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            // ToUpper uses the current culture, so the upper form of the first letter can depend
            // on it.
            return text.Substring( 0, 1 ).ToUpper() + text.Substring( 1, text.Length - 1 );
        }

        public static bool EqualsIgnoreCase(this string value, string other)
        {
            return value != null && value.Equals(other, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Compares with the given comparison, which need not ignore case; a null value gives
        /// false.
        /// </summary>
        public static bool EqualsIgnoreCase(this string value, string other, StringComparison comparison)
        {
            return value != null && value.Equals(other, comparison);
        }

        public static bool EqualsIgnoreSymbols(this string value, string other)
        {
            // string.Compare treats two nulls as equal. IgnoreSymbols skips spaces and
            // punctuation, so "a-b" equals "A B".
            return string.Compare(value, other, CultureInfo.CurrentCulture, CompareOptions.IgnoreCase | CompareOptions.IgnoreSymbols) == 0;
        }

        /// <summary>
        /// Replaces only the first match: "Hello hello" with find "HELLO" and replace "Hi" gives
        /// "Hi hello".
        /// </summary>
        public static string ReplaceIgnoreCase(this string original, string find, string replace)
        {
            var index = original.IndexOf(find, StringComparison.OrdinalIgnoreCase);
            if (index > -1)
            {
                original = original.Remove(index, find.Length);
                original = original.Insert(index, replace);
            }

            return original;
        }

        public static string ReplaceAllIgnoreCase(this string original, string find, string replace)
        {
            return ReplaceAllIgnoreCase(original, find, replace, true);
        }

        public static string ReplaceAllIgnoreCase(this string original, string find, string replace, bool ignoreCaseCheck)
        {
            // Returns early when there is nothing to search. With ignoreCaseCheck it also returns
            // early when find and replace differ only in case, so a case-only replacement needs
            // ignoreCaseCheck set to false.
            if (string.IsNullOrEmpty(original) || string.IsNullOrEmpty(find) || find.Equals(replace) || (ignoreCaseCheck && EqualsIgnoreCase(find, replace)))
            {
                return original;
            }

            // Each search starts after the inserted text, so a replacement that contains find is
            // not matched again. Tracing "axbxc" with find "X" and replace "--": index 1 gives
            // "a--bxc", the next search from 3 finds 4 and gives "a--b--c", and the search from 6
            // finds nothing.
            for (var index = original.IndexOf(find, StringComparison.OrdinalIgnoreCase); index > -1; index += replace.Length, index = original.IndexOf(find, index, StringComparison.OrdinalIgnoreCase))
            {
                original = original.Remove(index, find.Length);
                original = original.Insert(index, replace);

                // Stops once the inserted text ends the string, since nothing is left to search.
                if (index + replace.Length >= original.Length)
                {
                    break;
                }
            }

            return original;
        }

        public static bool EndsWithIgnoreCase(this string text, string other)
        {
            return text.EndsWith(other, StringComparison.OrdinalIgnoreCase);
        }

        public static bool StartsWithIgnoreCase(this string text, string other)
        {
            return text.StartsWith(other, StringComparison.OrdinalIgnoreCase);
        }

        public static bool ContainsIgnoreCase(this string text, string other)
        {
            return text.IndexOf(other, StringComparison.OrdinalIgnoreCase) > -1;
        }

        public static string Encrypt(this string plainText)
        {
            return RijndaelSimple.Encrypt(plainText);
        }

        public static string Decrypt(this string encryptedText)
        {
            return RijndaelSimple.Decrypt(encryptedText);
        }

        /// <summary>
        /// An extension method is a static call, so this works on a null receiver and returns true.
        /// </summary>
        public static bool IsNullOrEmpty(this String text)
        {
            return String.IsNullOrEmpty(text);
        }

        public static bool IsNotNullOrEmpty(this String text)
        {
            return !String.IsNullOrEmpty(text);
        }
    }
}
