/*
 * Dictionary lookup that returns default(K), such as null or 0, when the key is absent instead of
 * throwing.
 */
using System.Collections.Generic;

namespace MivaTro.Enterprise.Infrastructure.Extensions
{
    public static class DictionaryExtensions
    {
        public static K GetOrDefault<T, K>(this Dictionary<T, K> dictionary, T key)
        {
            return dictionary.TryGetValue(key, out K result) ?
                result :
                default(K);
        }
    }
}
