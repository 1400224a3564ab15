#pragma warning disable 1591

namespace DraneDex.UI.Helpers.Controls.EditString {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    
    
    /// <summary>
    /// Interaction logic for EditStringView.xaml
    /// </summary>
    public class EditStringView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.TextBox ValueTextBox;
        
        internal System.Windows.Controls.TextBlock NewText;
        
        internal System.Windows.Controls.TextBox NewValueTextBox;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// EditStringView
        /// </summary>
        public EditStringView(
            EditStringWindow editStringWindow,
            Action closeAction,
            EditStringWindowMode mode,
            string defaultValue,
            System.Collections.Generic.IList<string> existTexts)
        {
            this.InitializeComponent();
            DataContext = new EditStringViewModel(mode, defaultValue, existTexts)
            {
                EditStringWindow = editStringWindow,
                CloseAction = closeAction
            };
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/DraneDex.UI.Helpers;component/controls/editstring/editstringview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Controls\EditString\EditStringView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.ValueTextBox = ((System.Windows.Controls.TextBox)(target));
            return;
            case 2:
            this.NewText = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 3:
            this.NewValueTextBox = ((System.Windows.Controls.TextBox)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
