/*
 * Adds branded content to an existing ribbon tab through the AdWindows ribbon. CreateContent finds
 * the tab by name, takes its last panel and sets a fixed-size image as that panel's background. It
 * then appends a flow panel holding two buttons and a country combo box bound to a static list.
 * Nothing is added when the tab is missing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using Autodesk.Windows;
using DraneDex.AddIn.Properties;
using DraneDex.Helpers.Common.Converters;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.AddIn.RibbonPanels.ZallanexElectric
{
    internal class ZallanexElectricRibbonPanel
    {
        /// <summary>
        /// Static item source for the combo box, and the binding reads this list, which holds one
        /// entry.
        /// </summary>
        private static readonly List<string> Countries = new List<string> { "Russia" };

        public static void CreateContent(string ribbonTabName)
        {
            GetRibbonPanel(ribbonTabName)?.Source.Items.Add(CreateRibbonFlowPanel());
        }

        private static RibbonPanel GetRibbonPanel(string ribbonTabName)
        {
            RibbonControl ribbon = ComponentManager.Ribbon;
            var revitBimEnergyTab = ribbon.Tabs.FirstOrDefault(n => n.Name == ribbonTabName);
            // The tab's last panel gets the content, so this must run after that panel has been
            // added to the tab. On a tab with no panels, Last throws.
            var ribbonPanel = revitBimEnergyTab?.Panels.Last();

            SetBackgroundImage(ribbonPanel);

            return ribbonPanel;
        }

        private static void SetBackgroundImage(RibbonPanel ribbonPanel)
        {
            if (ribbonPanel == null)
                return;

            ImageBrush imageBrush = new ImageBrush
            {
                ImageSource = Properties.Resources.ZallanexElectric_LifeIsOn_205x94.Bitmap2BitmapSource(),
                AlignmentX = AlignmentX.Left,
                AlignmentY = AlignmentY.Top,
                Stretch = Stretch.None
            };

            ribbonPanel.CustomPanelBackground = imageBrush;
        }

        private static RibbonFlowPanel CreateRibbonFlowPanel()
        {
            RibbonFlowPanel ribbonFlowPanel = new RibbonFlowPanel();
            ribbonFlowPanel.Items.Add(new RibbonButton());
            ribbonFlowPanel.Items.Add(new RibbonButton());
            ribbonFlowPanel.Items.Add(CreateCountriesRibbonCombo());
            return ribbonFlowPanel;
        }

        private static RibbonCombo CreateCountriesRibbonCombo()
        {
            RibbonCombo ribbonCombo = new RibbonCombo
            {
                ItemsBinding = new Binding { Source = Countries },
                ItemTemplateTextBinding = new Binding { Path = new System.Windows.PropertyPath(".") }
            };
            ribbonCombo.CurrentChanged += RibbonComboOnCurrentChanged;
            return ribbonCombo;
        }

        private static void RibbonComboOnCurrentChanged(object sender, RibbonPropertyChangedEventArgs e)
        {
            if (!(sender is RibbonCombo ribbonCombo))
                return;

            var countryFolderName = e.NewValue.ToString();


        }
    }
}
