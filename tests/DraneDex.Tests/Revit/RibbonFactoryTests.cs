/*
 * Builds ribbon content with RibbonFactory on a fresh tab for each test, then reads it back
 * through ComponentManager and the Revit UI objects. The factory keeps a current panel: each Add
 * call targets the panel created last, and items added after AddSlideOut follow a panel break. The
 * commands derive from TestCommand, whose definitions come from their own type, so button names,
 * texts and class names follow the type names. One test raises ViewActivated on the application to
 * check the visibility rules of a panel and a button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Windows;
using DraneDex.Helpers.Revit.UI.Ribbon;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using NUnit.Framework;
using RibbonButton = Autodesk.Windows.RibbonButton;
using RibbonPanel = Autodesk.Windows.RibbonPanel;

namespace DraneDex.Tests.Revit
{
    [TestFixture]
    public class RibbonFactoryTests
    {
        private UIControlledApplication _application;
        private RibbonFactory _ribbonFactory;
        private string _tabName;

        [SetUp]
        public void SetUp()
        {
            _application = new UIControlledApplication(new ControlledApplication(new Application("2022")), new AddInId(Guid.NewGuid()));
            _ribbonFactory = new RibbonFactory(_application);
            // A new GUID in the tab name keeps tabs left from earlier tests in the shared
            // ComponentManager.Ribbon from matching GetPanels.
            _tabName = "Tab " + Guid.NewGuid();
            _ribbonFactory.CreateRibbonTab(_tabName);
        }

        [Test]
        public void ItemsGoToTheLastPanelAndAfterASlideOutIntoIt()
        {
            _ribbonFactory.CreateRibbonPanel("Electrical");
            _ribbonFactory.AddPushButton(new FirstCommand());
            _ribbonFactory.AddSlideOut();
            _ribbonFactory.AddPushButton(new SecondCommand());
            // The flow panel goes into the slide-out part, after the second button.
            _ribbonFactory.AddItemsToFlowPanel(new List<IRibbonDefinition> { new EmptyRibbonDefinition() });
            // This new panel becomes the target of the next button.
            _ribbonFactory.CreateRibbonPanel("About");
            var button = (PushButton)_ribbonFactory.AddPushButton(new ThirdCommand());

            var panels = GetPanels();
            Assert.That(panels.Select(n => n.Source.Name), Is.EqualTo(new[] { "Electrical", "About" }));
            var items = panels[0].Source.Items;
            // The first panel holds the first button, the break added by AddSlideOut, the second
            // button and the flow panel, in that order.
            Assert.That(items.Select(n => n.GetType()), Is.EqualTo(new[]
                { typeof(RibbonButton), typeof(RibbonPanelBreak), typeof(RibbonButton), typeof(RibbonFlowPanel) }));
            Assert.That(new[] { items[0].Name, items[2].Name }, Is.EqualTo(new[] { nameof(FirstCommand), nameof(SecondCommand) }));
            Assert.That(panels[1].Source.Items.Single().Name, Is.EqualTo(nameof(ThirdCommand)));
            // The class name is the command type's full name, and the text is its short name.
            Assert.That(button.ClassName, Is.EqualTo(typeof(ThirdCommand).FullName));
            Assert.That(button.ItemText, Is.EqualTo(nameof(ThirdCommand)));
        }

        [Test]
        public void FlowPanelKeepsTheRowOrderAndSubscribesItsTextBoxes()
        {
            var textBoxDefinition = new RibbonTextBoxDefinition("Reserve");
            string committed = null;
            // The callback records whatever text is committed.
            textBoxDefinition.TextValueChanged = n => committed = n;
            _ribbonFactory.CreateRibbonPanel("Calculations");

            _ribbonFactory.AddItemsToFlowPanel(new List<IRibbonDefinition> { textBoxDefinition, new EmptyRibbonDefinition() });

            var flowPanel = (RibbonFlowPanel)GetPanels()[0].Source.Items.Single();
            var textBox = textBoxDefinition.SubscribedTextBoxes.Single();
            // Rows keep the order of the list: the subscribed text box comes first.
            Assert.That(flowPanel.Items[0], Is.SameAs(textBox));
            // The empty definition turns into a label in the flow panel.
            Assert.That(flowPanel.Items[1], Is.TypeOf<RibbonLabel>());
            textBox.TextValue = "15 %";
            // Running the text box's command handler commits TextValue through TextValueChanged.
            textBox.CommandHandler.Execute(textBox);
            Assert.That(committed, Is.EqualTo("15 %"));
        }

        [Test]
        public void PulldownHoldsItsCommandsInOrder()
        {
            var panel = _ribbonFactory.CreateRibbonPanel("View");

            // The list gives the pulldown's commands in order; the separate command gives the
            // pulldown its own name.
            _ribbonFactory.AddPulldownButton(new List<IDefinitionExternalCommand> { new FirstCommand(), new SecondCommand() }, new ThirdCommand());

            var pulldownButton = (PulldownButton)panel.GetItems().Single();
            Assert.That(pulldownButton.Name, Is.EqualTo(nameof(ThirdCommand)));
            Assert.That(pulldownButton.GetItems().Select(n => n.ClassName),
                Is.EqualTo(new[] { typeof(FirstCommand).FullName, typeof(SecondCommand).FullName }));
        }

        [Test]
        public void VisibilityRulesFollowTheActivatedView()
        {
            // The panel is limited to project documents, and the button is shown only where the
            // predicate matches a sheet view.
            var panel = _ribbonFactory.CreateRibbonPanel("Design", RibbonVisible.Project);
            var button = _ribbonFactory.AddPushButton(new FirstCommand(), view => view is ViewSheet);
            var project = new Document(new Application("2022"), "Project");
            var family = new Document(new Application("2022"), "Family", true);

            // The button is hidden before any view has been activated.
            Assert.That(button.Visible, Is.False);
            _application.OnViewActivated(new ViewActivatedEventArgs(project, null, project.AddElement(new ViewSheet())));
            Assert.That(button.Visible, Is.True);
            Assert.That(panel.Visible, Is.True);
            // A family document with a plain view fails both the panel's project rule and the
            // button's predicate.
            _application.OnViewActivated(new ViewActivatedEventArgs(family, null, family.AddElement(new View())));
            Assert.That(button.Visible, Is.False);
            Assert.That(panel.Visible, Is.False);
        }

        /// <summary>
        /// Finds this test's tab by its unique name; Single throws if none or several match.
        /// </summary>
        private List<RibbonPanel> GetPanels() => ComponentManager.Ribbon.Tabs.Single(n => n.Name == _tabName).Panels.ToList();

        private abstract class TestCommand : IDefinitionExternalCommand
        {
            /// <summary>
            /// The definition is built from GetType, so each subclass describes itself by its own
            /// type.
            /// </summary>
            public ExternalCommandDefinition Definition => new ExternalCommandDefinition(GetType());

            public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements) => Result.Succeeded;
        }

        private class FirstCommand : TestCommand
        {
        }

        private class SecondCommand : TestCommand
        {
        }

        private class ThirdCommand : TestCommand
        {
        }
    }
}
