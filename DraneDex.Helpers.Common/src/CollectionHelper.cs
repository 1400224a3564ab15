using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DraneDex.Helpers.Common
{
    public static class CollectionHelper
    {
        public static bool IsEmpty<T>(this IEnumerable<T> source) => !source.Any();

        /// <summary>Adds every item; on a dictionary each pair is added by its key.</summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source) => new ObservableCollection<T>(source);

        /// <summary>Each item preceded by the separator, e.g. "\n\t" gives one indented line per item; null for null.</summary>
        public static string EnumerableToString<T>(this IEnumerable<T> source, string separator)
        {
            return source == null ? null : string.Concat(source.Select(n => separator + n));
        }

        /// <summary>Adds the value to the key's list unless it is there already; creates the list on first use.</summary>
        public static void AddToListValueUnique<TKey, TValue>(this IDictionary<TKey, IList<TValue>> dictionary, TKey key, TValue value)
        {
            if (!dictionary.TryGetValue(key, out var list))
                dictionary.Add(key, list = new List<TValue>());

            if (!list.Contains(value))
                list.Add(value);
        }

        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}
