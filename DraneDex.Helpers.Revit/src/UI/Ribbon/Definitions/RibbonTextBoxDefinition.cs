using System;
using System.Collections.Generic;
using System.Windows.Input;
using Autodesk.Windows;

namespace DraneDex.Helpers.Revit.UI.Ribbon.Definitions
{
    /// <summary>
    /// A text box that can stand on several ribbons at once: every box created is kept in
    /// SubscribedTextBoxes, and the text the user commits in any of them goes to TextValueChanged.
    /// </summary>
    public class RibbonTextBoxDefinition : IRibbonDefinition, ICommand
    {
        private readonly string _name;
        private readonly List<RibbonTextBox> _subscribedTextBoxes = new List<RibbonTextBox>();

        public RibbonTextBoxDefinition(string name)
        {
            _name = name;
        }

        public IEnumerable<RibbonTextBox> SubscribedTextBoxes => _subscribedTextBoxes;

        public Action<string> TextValueChanged { get; set; }

        public event EventHandler CanExecuteChanged;

        public RibbonItem CreateRibbonItem()
        {
            var ribbonTextBox = new RibbonTextBox { Id = _name, Name = _name, CommandHandler = this };
            _subscribedTextBoxes.Add(ribbonTextBox);
            return ribbonTextBox;
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter)
        {
            if (parameter is RibbonTextBox ribbonTextBox)
                TextValueChanged?.Invoke(ribbonTextBox.TextValue);
        }
    }
}
