// Stand-in for Revit's AdWindows: RibbonCombo; the bindings are kept in object fields so the type loads without WPF.
using System;
using System.Windows.Data;

namespace Autodesk.Windows
{
    public class RibbonCombo : RibbonItem
    {
        private object _itemsBinding;
        private object _itemTemplateTextBinding;

        public event EventHandler<RibbonPropertyChangedEventArgs> CurrentChanged;

        public Binding ItemsBinding
        {
            get => (Binding)_itemsBinding;
            set => _itemsBinding = value;
        }

        public Binding ItemTemplateTextBinding
        {
            get => (Binding)_itemTemplateTextBinding;
            set => _itemTemplateTextBinding = value;
        }
    }
}
