using System;
using System.Windows;
using System.Windows.Controls;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    /// <summary>
    /// The comments editor: shows Text and hands the edited text to SaveTextAction on Save.
    /// </summary>
    public partial class TextEditorView : UserControl
    {
        public TextEditorView()
        {
            InitializeComponent();
        }

        public string Text
        {
            get => TextBox.Text;
            set => TextBox.Text = value;
        }

        public Action<string> SaveTextAction { get; set; }

        private void SaveButton_OnClick(object sender, RoutedEventArgs e) => SaveTextAction?.Invoke(Text);
    }
}
