/*
 * Filters a list by matching filter words, case-insensitively, as substrings of each item's Name;
 * items that are not IElement are always dropped. And mode keeps the items that contain every
 * word, in their original order. Or mode keeps the items that contain any word, ranked by how many
 * words they contain. GetFirstFilteredElement takes the top result, or the list's first item when
 * nothing matches.
 */
using DraneDex.Model.Interfaces.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DraneDex.Helpers.Common.Filters
{
  public enum FilterMode
  {
    And,

    Or
  }

  public static class SytaDorElementFilter
  {
    public static T GetFirstFilteredElement<T>(this IList<T> elements, FilterMode filterMode, params string[] filterStrings)
    {
      var firstMatch = FilterElementNames(elements, filterMode, filterStrings).FirstOrDefault();
      return firstMatch != null ? firstMatch : elements.FirstOrDefault();
    }

    public static List<T> FilterElementNames<T>(IList<T> elements, FilterMode filterMode, params string[] filterStrings)
    {
      switch (filterMode)
      {
        case FilterMode.And:
          return AndFilter(elements, filterStrings);

        case FilterMode.Or:
          return OrFilter(elements, filterStrings);

        default:
          throw new ArgumentOutOfRangeException("filterMode", filterMode, new ArgumentOutOfRangeException().Message);
      }
    }

    private static List<T> AndFilter<T>(IList<T> elements, string[] filterStrings)
    {
      // With no filter words, All is true, so every IElement passes.
      return elements.Where(t => t is IElement element && filterStrings.All(n => element.Name.ToLower().Contains(n.ToLower()))).ToList();
    }

    private static List<T> OrFilter<T>(IList<T> elements, string[] filterStrings)
    {
      var dict = new Dictionary<T, int>();
      foreach (var filterString in filterStrings)
      foreach (var t in elements)
      {
        if (!(t is IElement element))
          continue;

        var name = element.Name.ToLower();
        if (!name.Contains(filterString.ToLower()))
          continue;

        // Example: with the words "wall" and "ext", "Ext Wall" counts 2 and "Wall" counts 1, so
        // "Ext Wall" ranks first. A repeated word is counted twice.
        if (dict.ContainsKey(t))
          dict[t]++;
        else
          dict.Add(t, 1);
      }

      return dict.OrderByDescending(n => n.Value).Select(n => n.Key).ToList();
    }
  }
}
