/*
 * Provides static helpers that compare and hash IElement instances by Id alone, and that derive a
 * follow-on name by incrementing a trailing number.
 */
using System;
using System.Linq;
using DraneDex.Model.Interfaces.Common;


namespace DraneDex.Model.Elements.Helpers
{
    public class ElementHelper
    {
        #region Public Methods

        

        public static string GetNewName(string name)
        {
            var splitName = name.Split(' ', '-', '_', '.', ',');
            var lastSubName = splitName.Last();
            // For example, "Panel 3" splits into "Panel" and "3". The cut index is 7 - 1 = 6,
            // giving "Panel 4". "Panel 03" becomes "Panel 4", and a name without a trailing number
            // gets " 2" appended.
            if (Int32.TryParse(lastSubName, out int lastSubNameInt))
            {
                var indexOfLastSubName = name.Length - lastSubName.Length;
                return $@"{name.Substring(0, indexOfLastSubName)}{lastSubNameInt + 1}";
            }
            return name + " 2";
        }

        public static bool Equals(IElement element, object obj)
        {
            return obj is IElement objElement && Equals(element, objElement);
        }

        public static bool Equals(IElement element, IElement other)
        {
            return element.Id == other.Id;
        }

        public static int GetHashCode(IElement element)
        {
            return element.Id;
        }

        #endregion Public Methods
    }
}
