/*
 * A view that loads its XAML and logs any load failure as a warning instead of throwing. A second
 * constructor binds a CurvesViewModel built from the given power data.
 */
using System;
using System.Windows.Controls;
using DraneDex.Curves.Plot.ViewModel;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.Curves.Plot.Views
{
    public partial class CurvesView : UserControl
    {
        public CurvesView()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception exception)
            {
                Logger.Warn(exception);
            }
        }

        public CurvesView(IPowerElectrical powerElectrical) : this()
        {
            // Set after this(), so the XAML loads first, and still set if that load failed.
            DataContext = new CurvesViewModel(powerElectrical);
        }
    }
}
