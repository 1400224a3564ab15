using System.Collections.Generic;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Views.SelectPanel;
using DraneDex.Views.ViewController;
using DraneDex.Views.ViewController.Events;
using NUnit.Framework;

namespace DraneDex.Tests.MainWindow
{
    /// <summary>
    /// The panel picker of 001's one-branch command (SelectPanelViewModel, without its window): the
    /// command fills AllElectricalPanels, the picker closes its window on a choice, and the command
    /// reads IsElectricalPanelSelected and ElectricalPanel afterwards.
    /// </summary>
    [TestFixture]
    public class SelectPanelViewModelTests
    {
        [Test]
        public void TheChosenPanelReachesTheCommandAndANewPickerForgetsIt()
        {
            var panels = new List<IElectricalPanel> { new ElectricalPanel(1, "P1"), new ElectricalPanel(2, "P2") };
            SelectPanelViewModel.AllElectricalPanels = panels;
            var closed = 0;
            CloseWindowEvent onClose = (sender, args) => closed++;
            WindowController.CloseWindowEvent += onClose;
            try
            {
                var picker = new SelectPanelViewModel();
                Assert.That(picker.ElectricalPanels, Is.EqualTo(panels));

                // Nothing chosen: OK is disabled and the window stays open.
                Assert.That(picker.SelectCommand.CanExecute(null), Is.False);
                picker.Select();
                Assert.That(SelectPanelViewModel.IsElectricalPanelSelected, Is.False);
                Assert.That(closed, Is.Zero);

                picker.SelectedElectricalPanel = panels[1];
                picker.SelectCommand.Execute(null);
                Assert.That(SelectPanelViewModel.IsElectricalPanelSelected, Is.True);
                Assert.That(SelectPanelViewModel.ElectricalPanel.Id, Is.EqualTo(2));
                Assert.That(closed, Is.EqualTo(1));

                // The next opening (then closed with Cancel) does not hand on the earlier choice.
                new SelectPanelViewModel();
                Assert.That(SelectPanelViewModel.IsElectricalPanelSelected, Is.False);
                Assert.That(SelectPanelViewModel.ElectricalPanel, Is.Null);
            }
            finally
            {
                WindowController.CloseWindowEvent -= onClose;
            }
        }
    }
}
