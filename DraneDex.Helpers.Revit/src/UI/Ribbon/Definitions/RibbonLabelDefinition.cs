using System;
using Autodesk.Windows;

namespace DraneDex.Helpers.Revit.UI.Ribbon.Definitions
{
    /// <summary>
    /// A label whose text is read when the label is created, so it follows the current culture.
    /// </summary>
    public class RibbonLabelDefinition : IRibbonDefinition
    {
        private readonly string _name;
        private readonly Func<string> _text;

        public RibbonLabelDefinition(string name, Func<string> text)
        {
            _name = name;
            _text = text;
        }

        public RibbonItem CreateRibbonItem() => new RibbonLabel { Id = _name, Name = _name, Text = _text() };
    }
}
