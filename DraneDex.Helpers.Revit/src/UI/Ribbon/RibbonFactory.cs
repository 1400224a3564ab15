/*
 * Builds a Revit ribbon tab and its panels and buttons, and keeps them shown or hidden as views
 * change. Calls must come in order: CreateRibbonTab, then CreateRibbonPanel, then the Add methods
 * and SetBackgroundImage, because each step reads the tab name or panel stored by the one before.
 * Buttons go in through the Revit API. The background and flow panels are set on the
 * Autodesk.Windows panel, which GetCurrentPanel finds by matching names. The constructor
 * subscribes to ViewActivated, and every activation re-applies the stored panel and button rules.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Media;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Windows;
using DraneDex.Helpers.Common.Converters;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using RibbonItem = Autodesk.Revit.UI.RibbonItem;
using RibbonPanel = Autodesk.Revit.UI.RibbonPanel;
using View = Autodesk.Revit.DB.View;

namespace DraneDex.Helpers.Revit.UI.Ribbon
{
    /// <summary>
    /// Builds a ribbon tab. The factory keeps the tab and the panel created last, and every Add call
    /// puts its item on that panel, after the items already there (in the slide-out once AddSlideOut
    /// has been called). Visibility rules are applied whenever a view is activated.
    /// </summary>
    public class RibbonFactory
    {
        private readonly UIControlledApplication _application;
        /// <summary>
        /// Holds only panels whose rule is not Always, so panels created with Always are never
        /// touched on view activation.
        /// </summary>
        private readonly List<(RibbonPanel Panel, RibbonVisible Visible)> _panelRules = new List<(RibbonPanel, RibbonVisible)>();
        /// <summary>
        /// Each button with a rule is stored with its predicate, which OnViewActivated calls with
        /// the newly active view.
        /// </summary>
        private readonly List<(RibbonItem Item, Func<View, bool> Visible)> _itemRules = new List<(RibbonItem, Func<View, bool>)>();
        private string _ribbonTabName;
        /// <summary>
        /// Stays null until the first CreateRibbonPanel, and every Add method and GetCurrentPanel
        /// dereference it.
        /// </summary>
        private RibbonPanel _ribbonPanel;

        public RibbonFactory(UIControlledApplication application)
        {
            _application = application;
            // The handler stays attached for as long as the application raises the event, so rules
            // added after construction still apply at the next activation.
            _application.ViewActivated += OnViewActivated;
        }

        public void CreateRibbonTab(string ribbonTabName)
        {
            _application.CreateRibbonTab(ribbonTabName);
            _ribbonTabName = ribbonTabName;
        }

        public RibbonPanel CreateRibbonPanel(string panelName) => CreateRibbonPanel(panelName, RibbonVisible.Always);

        public RibbonPanel CreateRibbonPanel(string panelName, RibbonVisible visible)
        {
            // Needs CreateRibbonTab first, because it uses the stored tab name, and the new panel
            // becomes the target of all later Add calls.
            _ribbonPanel = _application.CreateRibbonPanel(_ribbonTabName, panelName);
            if (visible != RibbonVisible.Always)
                _panelRules.Add((_ribbonPanel, visible));
            return _ribbonPanel;
        }

        public void SetBackgroundImage(Bitmap bitmap)
        {
            // The image is pinned to the top left with no stretching, so it keeps its own pixel
            // size instead of filling the panel.
            GetCurrentPanel().CustomPanelBackground = new ImageBrush(bitmap.Bitmap2BitmapSource())
            {
                AlignmentX = AlignmentX.Left,
                AlignmentY = AlignmentY.Top,
                Stretch = Stretch.None
            };
        }

        public RibbonItem AddPushButton(IDefinitionExternalCommand command) =>
            _ribbonPanel.AddItem(CreatePushButtonData(command.Definition));

        /// <summary>
        /// The button is hidden until a view is activated for which the rule holds.
        /// </summary>
        public RibbonItem AddPushButton(IDefinitionExternalCommand command, Func<View, bool> visible)
        {
            // The button is added like any other and then hidden, so its rule only takes effect
            // once OnViewActivated runs.
            var ribbonItem = AddPushButton(command);
            ribbonItem.Visible = false;
            _itemRules.Add((ribbonItem, visible));
            return ribbonItem;
        }

        /// <summary>
        /// After this, every AddItem on the current panel lands in the slide-out, and this class
        /// has no call to go back to the main area.
        /// </summary>
        public void AddSlideOut() => _ribbonPanel.AddSlideOut();

        /// <summary>
        /// Adds one column: the items of the definitions one under another.
        /// </summary>
        public void AddItemsToFlowPanel(List<IRibbonDefinition> definitions)
        {
            // Its items are put straight into the Autodesk.Windows panel's Source, so they get no
            // Revit RibbonItem back and no visibility rule.
            var ribbonFlowPanel = new RibbonFlowPanel();
            foreach (var definition in definitions)
                ribbonFlowPanel.Items.Add(definition.CreateRibbonItem());
            GetCurrentPanel().Source.Items.Add(ribbonFlowPanel);
        }

        public void AddPulldownButton(List<IDefinitionExternalCommand> commands, IDefinitionExternalCommand definition)
        {
            var pulldownButtonData = new PulldownButtonData(definition.Definition.Name, definition.Definition.Caption);
            SetTexts(pulldownButtonData, definition.Definition);
            // The cast relies on AddItem returning a PulldownButton when it is given
            // PulldownButtonData. The commands then appear as its entries in list order.
            var pulldownButton = (PulldownButton)_ribbonPanel.AddItem(pulldownButtonData);
            foreach (var command in commands)
                pulldownButton.AddPushButton(CreatePushButtonData(command.Definition));
        }

        private static PushButtonData CreatePushButtonData(ExternalCommandDefinition definition)
        {
            // The assembly and class name tell Revit which external command class to run when the
            // button is pressed.
            var pushButtonData = new PushButtonData(definition.Name, definition.Caption, definition.AssemblyName, definition.ClassName);
            SetTexts(pushButtonData, definition);
            return pushButtonData;
        }

        private static void SetTexts(ButtonData buttonData, ExternalCommandDefinition definition)
        {
            buttonData.ToolTip = definition.ToolTipText;
            buttonData.LongDescription = definition.LongDescription;
            // Images are WPF objects, so they are made in their own method and only when there are some.
            if (definition.Image != null || definition.LargeImage != null)
                SetImages(buttonData, definition);
        }

        private static void SetImages(ButtonData buttonData, ExternalCommandDefinition definition)
        {
            // Each image is converted separately, so a definition with only a large image leaves
            // the small one null.
            buttonData.Image = definition.Image?.Bitmap2BitmapSource();
            buttonData.LargeImage = definition.LargeImage?.Bitmap2BitmapSource();
        }

        /// <summary>
        /// The tab is matched by name and the panel by its Source name. First throws
        /// InvalidOperationException if nothing matches, for example before any tab or panel was
        /// created.
        /// </summary>
        private Autodesk.Windows.RibbonPanel GetCurrentPanel() =>
            ComponentManager.Ribbon.Tabs.First(n => n.Name == _ribbonTabName).Panels.First(n => n.Source.Name == _ribbonPanel.Name);

        private void OnViewActivated(object sender, ViewActivatedEventArgs e)
        {
            // Since only Project rules are stored, this gives true in a project document and false
            // in a family document.
            foreach (var (panel, visible) in _panelRules)
                panel.Visible = visible != RibbonVisible.Project || !e.Document.IsFamilyDocument;
            foreach (var (item, visible) in _itemRules)
                item.Visible = visible(e.CurrentActiveView);
        }
    }
}
