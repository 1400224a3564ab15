/*
 * Makes a quick structural check of JSON text. After trimming, the text must begin and end with a
 * matching pair of brackets or braces, contain at least one object, and leave the stack empty with
 * every closer matching its opener. Values are not parsed, so brackets inside string literals are
 * counted too, and a plain array such as "[1,2]" returns false.
 */
using System.Collections.Generic;

namespace DraneDex.Helpers.Common.Json
{
  public class JsonHelper
  {
    public static bool IsProbablyValidJson(string value)
    {
      if (string.IsNullOrEmpty(value))
        return false;

      value = value.Trim();
      if ((!value.StartsWith("[") || !value.EndsWith("]")) && (!value.StartsWith("{") || !value.EndsWith("}")))
        return false;

      var stack = new Stack<char>();
      var hasObject = false;

      foreach (var c in value)
      {
        switch (c)
        {
          case '{':
            hasObject = true;
            stack.Push(c);
            continue;
          case '[':
            stack.Push(c);
            continue;
          case ']':
            if (stack.Count == 0 || stack.Pop() != '[')
              return false;

            continue;
          case '}':
          {
            if (stack.Count == 0 || stack.Pop() != '{')
              return false;

            break;
          }
        }
      }

      return hasObject && stack.IsEmpty();
    }
  }
}
