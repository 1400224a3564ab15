/*
 * Swaps the content of a load classifications view's grid for a view chosen by the demand factor's
 * calculation option. Constant factors get a ConstantView, and every other option gets a
 * ByLoadAndQuantityView.
 */
using DraneDex.Model.Interfaces.Electrical;
using System.Windows.Controls;
using DraneDex.UI.LoadClassifications.Views;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.UI.LoadClassifications
{
    public static class ContentController
    {
        public static void SetContentCalculationMethod(LoadClassificationsView loadClassificationsView, 
                                                       IDemandFactor demandFactor)
        {
            var contentGrid = loadClassificationsView.ContentGrid;
            var content = CreateContent(demandFactor);
            // Clearing first leaves the grid with only the new view; without it, each call would
            // stack another view over the old ones.
            contentGrid.Children.Clear();
            contentGrid.Children.Add(content);
        }

        private static UserControl CreateContent(IDemandFactor demandFactor)
        {
            UserControl content;
            if (demandFactor.CalculateOptions != DemandFactorOptions.Constant)
                content = new ByLoadAndQuantityView(demandFactor);
            else
                content = new ConstantView(demandFactor);

            return content;
        }
    }
}
