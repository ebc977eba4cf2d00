/*
 * List helpers that swap two entries in place and generate the first unused numbered name.
 */
namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public static class ListExtensions
    {
        public static void SwapValues(this IList list, int index1, int index2)
        {
            var item = list[index1];

            list[index1] = list[index2];
            list[index2] = item;
        }

        /// <summary>
        /// Formats pattern with 1, 2, 3 and so on, and rescans the whole list on each try. With
        /// "Item {0}" and items named "Item 1" and "Item 2", it returns "Item 3". Without a {0}
        /// placeholder every try yields the same text, so the loop ends only if that text is free.
        /// </summary>
        public static string GetUniqueName<T>(this IEnumerable<T> list, string pattern, Func<T, string> getName)
        {
            var counter = 1;

            while (true)
            {
                var name = string.Format(pattern, counter);
                if (list.Any(item => getName(item) == name) == false)
                {
                    return name;
                }

                ++counter;
            }
        }

        /// <summary>
        /// Runs the same search, but a name counts as taken under a culture comparison that ignores
        /// case and symbols, so an existing "item-1" blocks "Item 1".
        /// </summary>
        public static string GetUniqueNameWithoutSymbols<T>(this IEnumerable<T> list, string pattern, Func<T, string> getName)
        {
            var counter = 1;

            while (true)
            {
                var name = string.Format(pattern, counter);
                if (list.Any(item => getName(item).EqualsIgnoreSymbols(name)) == false)
                {
                    return name;
                }

                ++counter;
            }
        }
    }
}
