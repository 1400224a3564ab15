/*
 * Gives the panel tree a command that marks a given tree item's node as selected, logging any
 * error instead of raising it.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Views
{
    /// <summary>
    /// Логика взаимодействия для PanelsTreeView.xaml
    /// </summary>
    public partial class PanelsTreeView : UserControl
    {
        #region Ctors
        public PanelsTreeView()
        {
            InitializeComponent();
        }
        #endregion
        #region Properties
        public ICommand SelectItemCommand
        {
            get
            {
                // Each read returns a new handler that can always run; the parameter must be a
                // ContentPresenter whose Content is an INode, otherwise nothing happens.
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    ParameterCommandAction = (obj) =>
                    {
                        try
                        {
                            if (!(obj is ContentPresenter contentPresenter)) return;

                            // ReSharper disable once UseNullPropagation
                            var node = contentPresenter.Content as INode;

                            if (node == null) return;

                            node.IsSelected = true;
                        }
                        catch (Exception exception)
                        {
                            // Exceptions, including any from the IsSelected setter, are logged and
                            // swallowed, so a failed selection never leaves the command.
                            Logger.Error(exception);
                        }
                    }
                };
            }   
        }
        #endregion
    }
}
