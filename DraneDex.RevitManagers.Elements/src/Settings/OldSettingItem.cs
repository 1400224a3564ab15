/*
 * Holds a name with a list of numbers. The single-value constructor wraps its number in a new
 * one-element list, while the other stores the given list itself.
 */
using System.Collections.Generic;

namespace DraneDex.RevitManagers.Elements.Settings
{
    [System.Obsolete]
    internal class OldSettingItem
    {
        public string Name { get; set; }
        public IList<double> Values { get; set; }

        public OldSettingItem(string name, IList<double> values)
        {
            Name = name;
            Values = values;
        }

        public OldSettingItem(string name, double value)
        {
            Name = name;
            Values = new List<double> { value };
        }
    }
}
