/*
 * Declares a UserControl that holds a caption and an input text, plus separate styles for a
 * border, a stack panel, the caption and the input. All six are plain dependency properties with
 * no defaults or change callbacks, so their only use is to be set or bound from markup. The class
 * reads none of them itself.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraneDex.Resources.View.Controls
{
    public partial class TextPanel : UserControl
    {
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register(nameof(Caption), typeof(string), typeof(TextPanel));

        /// <summary>
        /// Unlike the selection properties elsewhere, this is registered without
        /// BindsTwoWayByDefault. A binding that must receive typed text therefore has to ask for
        /// Mode=TwoWay explicitly.
        /// </summary>
        public static readonly DependencyProperty InputTextProperty =
            DependencyProperty.Register(nameof(InputText), typeof(string), typeof(TextPanel));

        /// <summary>
        /// Each of the four style properties defaults to null until markup supplies one.
        /// </summary>
        public static readonly DependencyProperty BorderStyleProperty =
            DependencyProperty.Register(nameof(BorderStyle), typeof(Style), typeof(TextPanel));

        public static readonly DependencyProperty StackPanelStyleProperty =
            DependencyProperty.Register(nameof(StackPanelStyle), typeof(Style), typeof(TextPanel));

        public static readonly DependencyProperty CaptionStyleProperty =
            DependencyProperty.Register(nameof(CaptionStyle), typeof(Style), typeof(TextPanel));

        public static readonly DependencyProperty InputTextStyleProperty =
            DependencyProperty.Register(nameof(InputTextStyle), typeof(Style), typeof(TextPanel));

        public string Caption
        {
            get => (string)GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }

        public string InputText
        {
            get => (string)GetValue(InputTextProperty);
            set => SetValue(InputTextProperty, value);
        }

        public Style BorderStyle
        {
            get => (Style)GetValue(BorderStyleProperty);
            set => SetValue(BorderStyleProperty, value);
        }

        public Style StackPanelStyle
        {
            get => (Style)GetValue(StackPanelStyleProperty);
            set => SetValue(StackPanelStyleProperty, value);
        }

        public Style CaptionStyle
        {
            get => (Style)GetValue(CaptionStyleProperty);
            set => SetValue(CaptionStyleProperty, value);
        }

        public Style InputTextStyle
        {
            get => (Style)GetValue(InputTextStyleProperty);
            set => SetValue(InputTextStyleProperty, value);
        }

        public TextPanel()
        {
            InitializeComponent();
        }
    }
}
