/*
 * Shows a demand factor editor for one IPowerElectrical value and keeps it in step with the
 * circuit selected elsewhere. Setting PowerElectrical, whether by binding or by the selection
 * handler, runs PowerElectricalChanged and then SetDataContext, which builds a fresh
 * DemandFactorCircuitViewModel. SetDataContext also moves the one static selection subscription
 * onto this instance, so only the most recently set up view follows selection. Pressing Return in
 * a text box moves focus on and then back.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Model.Interfaces.Controllers.Events;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.UI.MainWindow.ElectricalDataView.ViewModel;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    /// <summary>
    ///     Взаимодействие с DemandFactorCircuitView.xaml
    /// </summary>
    public partial class DemandFactorCircuitView : UserControl
    {
        #region Fields

        /// <summary>
        /// A change callback is registered, so every new value rebuilds the view model; WPF skips
        /// the callback when the same value is set again.
        /// </summary>
        public static readonly DependencyProperty PowerElectricalProperty
            = DependencyProperty.Register("PowerElectrical"
                , typeof(IPowerElectrical)
                , typeof(DemandFactorCircuitView)
                , new PropertyMetadata(PowerElectricalChanged));

        /// <summary>
        /// Shared by all instances: it holds the one view whose handler is attached to the
        /// selection event, so a newer view detaches the older one.
        /// </summary>
        private static DemandFactorCircuitView _instance;

        #endregion

        #region Ctors

        public DemandFactorCircuitView()
        {
            InitializeComponent();

            // PowerElectrical still holds its default null here, so the first view model is built
            // with null until the property is set.
            SetDataContext();
        }

        #endregion

        #region Properties

        public IPowerElectrical PowerElectrical
        {
            get => (IPowerElectrical)this.GetValue(PowerElectricalProperty);

            set => this.SetValue(PowerElectricalProperty, value);
        }

        #endregion

        #region Event Handlers

        private void TextBoxCircuitDesignation_OnKeyDown(object sender, KeyEventArgs e)
        {
            TextBoxKeyDownDefault(e);
        }
        
        private void TextBoxDemandFactorAdditional_OnKeyDown(object sender, KeyEventArgs e)
        {
            TextBoxKeyDownDefault(e);
        }

        private void EventSetter_OnHandler(object sender, MouseButtonEventArgs e)
        {
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Only Return is acted on; other keys pass through, and the event is never marked handled.
        /// </summary>
        private static void TextBoxKeyDownDefault(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    var tBox = e.Source as TextBox;
                    if (tBox != null)
                    {
                        tBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        // Focus leaves the text box and comes straight back, so anything tied to
                        // losing focus runs while the user stays in the same box.
                        tBox.Focus();
                    }
                    break;
            }
        }

        #endregion

        #region Static methods

        private static void PowerElectricalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var val = d as DemandFactorCircuitView;

            val?.SetDataContext();
        }
        
        private void SetDataContext()
        {
            // Detaching the previous holder first keeps the event from collecting handlers from
            // these views; on the first call _instance is null and this is skipped.
            if (_instance != null) SytaDorController.SelectionData.SelectedElectricalCircuitChanged -= _instance.OnSelectedElectricalPanelChanged;

            _instance = this;

            SytaDorController.SelectionData.SelectedElectricalCircuitChanged += _instance.OnSelectedElectricalPanelChanged;

            using (new UpdateLock(false))
            {
                DataContext = new DemandFactorCircuitViewModel(PowerElectrical);
            }
        }

        #endregion

        #region Event Handlers
        
        /// <summary>
        /// A null circuit is ignored, leaving the last one shown; when the shown value's
        /// ReferenceElectrical is already that circuit, nothing is set and the view model is not
        /// rebuilt.
        /// </summary>
        private void OnSelectedElectricalPanelChanged(object sender, SelectedElectricalCircuitChangedArgs args)
        {
            // В случае несоответствия обновляем параметры электрической цепи из выбранной с новым параметром IPowerElectrical
            if (args.ElectricalCircuit != null && !ReferenceEquals(args.ElectricalCircuit, PowerElectrical?.ReferenceElectrical)) PowerElectrical = args.ElectricalCircuit.PowerElectrical;
        }

        #endregion
    }
}
