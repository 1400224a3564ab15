// Stand-in for Revit's API: UIControlledApplication; tabs and panels are created on the AdWindows ribbon, as Revit does.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;
using Autodesk.Windows;

namespace Autodesk.Revit.UI
{
    public class UIControlledApplication
    {
        private readonly Dictionary<string, List<RibbonPanel>> _panels = new Dictionary<string, List<RibbonPanel>>();

        public UIControlledApplication(ControlledApplication controlledApplication, AddInId activeAddInId)
        {
            ControlledApplication = controlledApplication;
            ActiveAddInId = activeAddInId;
        }

        public ControlledApplication ControlledApplication { get; }

        public AddInId ActiveAddInId { get; }

        public event EventHandler<ViewActivatedEventArgs> ViewActivated;

        public void CreateRibbonTab(string tabName)
        {
            if (_panels.ContainsKey(tabName))
                throw new Exceptions.ArgumentException("A tab with this name already exists.");
            _panels[tabName] = new List<RibbonPanel>();
            ComponentManager.Ribbon.Tabs.Add(new RibbonTab { Id = tabName, Name = tabName, Title = tabName });
        }

        /// <summary>
        /// A panel name already on the tab is accepted here, whereas Revit throws an
        /// ArgumentException.
        /// </summary>
        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (!_panels.TryGetValue(tabName, out var panels))
                throw new Exceptions.ArgumentException("The tab does not exist.");
            var panel = new RibbonPanel(panelName);
            panels.Add(panel);
            ComponentManager.Ribbon.Tabs.First(n => n.Name == tabName).Panels.Add(panel.Panel);
            return panel;
        }

        /// <summary>
        /// A tab that does not exist gives a KeyNotFoundException here, where Revit throws an
        /// ArgumentException.
        /// </summary>
        public List<RibbonPanel> GetRibbonPanels(string tabName) => _panels[tabName].ToList();

        // Stand-in only: what Revit does when the user activates a view.
        public void OnViewActivated(ViewActivatedEventArgs args) => ViewActivated?.Invoke(this, args);
    }
}
