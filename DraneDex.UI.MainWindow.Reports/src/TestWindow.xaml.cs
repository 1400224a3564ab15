/*
 * Sets up a standalone test window. The constructor creates the controller with a
 * NonRevitControllersFactory, marks element id 3 as selected, builds the TestModel.Model1
 * electrical model and only then loads the XAML. If any step throws, the exception is logged and
 * the window is left without its content.
 */
using System;
using System.Windows;
using DraneDex.Controllers;
using DraneDex.Controllers.NonRevit;
using DraneDex.Model.Elements.Tests;
using DraneDex.ServicePrograms.Logger;
using System.Diagnostics.CodeAnalysis;
using DraneDex.Model.Elements.Tests.Electrical.TestModels;

namespace DraneDex.UI.MainWindow.Reports
{
    /// <summary>
    /// Interaction logic for TestWindow.xaml
    /// </summary>
    public partial class TestWindow : Window
    {
        public TestWindow()
        {
            try
            {
                SytaDorController.Create(new NonRevitControllersFactory(), null, GetType().Name);
                SytaDorController.CloseMainWindowAction = () => Close();

                SytaDorController.SelectedElementsIds.Add(3);


                var builder = ElectricalModelBuilderCreator.Create(TestModel.Model1);
                new TestElectricalModelDirector(builder).Construct();
                // InitializeComponent comes after model construction, so if the model build
                // throws, the XAML is never loaded.
                InitializeComponent();
                // The controller instance is disposed when the window starts closing.
                Closing += (sender, args) => { SytaDorController.Instance.Dispose(); };
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
    }
}
