/*
 * Drives the electrical data view. It keeps the selected electrical panel in step with the shared
 * selection data and switches the content blocks to match that panel. It also offers commands for
 * the tree, for renaming and for calculations across all panels. The constructor runs data checks,
 * expands the top tree nodes and subscribes to selection changes, first detaching the previous
 * instance so only the newest one reacts. Selection from host element ids tries panel, circuit and
 * element matches in that order, then falls back to the first panel, and every path ends in the
 * SelectedElectricalPanel setter.
 */
using DraneDex.Controllers;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Controllers.Events;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.RevitManager.DataConverters;
using DraneDex.RevitManager.DataConverters.Electrical;
using DraneDex.RevitManagers.Failures;
using DraneDex.ServicePrograms.Logger;
using DraneDex.UI.Helpers.Controls.EditString;
using DraneDex.UI.MainWindow.ElectricalDataView.Helpers;
using DraneDex.UI.MainWindow.ElectricalDataView.Views;
using DraneDex.Views.ProgressBar;
using DraneDex.Views.ViewController;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
	public abstract class ElectricalDataViewModel : BaseViewModel
	{
		/// <summary>
		/// The most recently built instance, kept so the next constructor can remove this
		/// instance's selection handler before replacing it.
		/// </summary>
		private static ElectricalDataViewModel _instance;
		/// <summary>
		/// Static, so it holds across instances.
		/// </summary>
		private static bool _escapeSubscribed;
		private IElectricalPanel _selectedElectricalPanel;
		private string _selectedName;

		protected ElectricalDataViewModel()
		{
			if (_instance != null)
			{
				// Without this, each earlier instance would stay subscribed and also react to
				// every panel change.
				SytaDorController.SelectionData.SelectedElectricalPanelChanged -= _instance.OnSelectedElectricalPanelChanged;
			}

			_instance = this;

			// The close-on-Escape handler is added once, so one Escape closes one block.
			if (!_escapeSubscribed)
			{
				KeyController.EscapeEvent += (o, e) => ContentViewModel.CloseView();
				_escapeSubscribed = true;
			}
			ElectricalConverter.CheckElectricalData();
			SytaDorController.ReportDirector.CheckPanelsReportDefinitions();
			ExpandFirstNodes();
			CablesNumbers = new ObservableCollection<int> {1, 2, 3, 4, 5};
			ElectricalSettings = SytaDorController.ElectricalSettings;

			SytaDorController.SelectionData.SelectedElectricalPanelChanged += _instance.OnSelectedElectricalPanelChanged;
		}

		private void OnSelectedElectricalPanelChanged(object sender, SelectedElectricalPanelChangedArgs args)
		{
			// This inequality check and the one in the setter stop the two from calling each other
			// again. If setting SelectionData raises this event, the handler finds the values
			// equal and stops.
			if (SelectedElectricalPanel != SytaDorController.SelectionData.SelectedElectricalPanel)
			{
				SelectedElectricalPanel = SytaDorController.SelectionData.SelectedElectricalPanel;
			}
		}

		/// <summary>
		/// Expands only the top-level system-type nodes, not their descendants.
		/// </summary>
		private static void ExpandFirstNodes()
		{
			foreach (INode node in ElectricalData.ElectricalSystemTypes)
			{
				node.IsExpanded = true;
			}
		}

		public ElectricalData ElectricalData => ElectricalData.Instance;
		public ContentViewModel ContentViewModel => ViewModelController.ContentViewModel;
		public IElectricalSettings ElectricalSettings { get; set; }

		public IElectricalPanel SelectedElectricalPanel
		{
			get => _selectedElectricalPanel;
			set
			{
				// Exceptions are logged and not rethrown, so a failure part-way leaves the earlier
				// view changes in place.
				try
				{
					_selectedElectricalPanel = value;
					OnPropertyChanged("SelectedElectricalPanel");

					// The blocks are reset before the null check, so clearing the selection still
					// leaves an empty panel view.
					ContentViewModel.ResetBottomBlockView();
					ContentViewModel.ResetTopBlockView();
					ContentViewModel.SetPanelView();

					switch (SelectedElectricalPanel)
					{
						case null:
							// For null, the shared selection data and the tree are left untouched.
							return;
						case { IsPower: true }:
							ContentViewModel.SetPowerCircuitsView();
							break;
						default:
							ContentViewModel.SetCircuitsView();
							break;
					}

					if (SytaDorController.SelectionData.SelectedElectricalPanel != SelectedElectricalPanel)
					{
						SytaDorController.SelectionData.SelectedElectricalPanel = SelectedElectricalPanel;
					}

					ViewModelController.SelectedPanelViewModel.ElectricalPanel = SelectedElectricalPanel;

					// Parents are expanded first so the selected node can be shown in the tree.
					TreeViewHelper.ExpandAllParents(SelectedElectricalPanel.Node);
					SelectedElectricalPanel.Node.IsSelected = true;
				}
				catch (System.Exception exception)
				{
					Logger.Error(exception);
				}
			}
		}

		public ObservableCollection<int> CablesNumbers { get; set; }

		/// <summary>
		/// Each read of a command property returns a new CommandHandler.
		/// </summary>
		public ICommand SelectItemCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			ParameterCommandAction = obj =>
			{
				// Does nothing unless the parameter is a ContentPresenter whose Content is an
				// INode.
				if (obj is ContentPresenter presenter && presenter.Content is INode node)
					node.IsSelected = true;
			}
		};
		public ICommand SelectElectricalPanelCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				// Uses the first panel whose tree node is selected. If no node is selected, both
				// the panel and SelectedName become null.
				SelectedElectricalPanel = ElectricalData.ElectricalPanels.FirstOrDefault(n => n.Node.IsSelected);
				SelectedName = SelectedElectricalPanel?.Name;
			}
		};
		public string SelectedName
		{
			get => _selectedName;
			set
			{
				_selectedName = value;
				OnPropertyChanged("SelectedName");
			}
		}

		public ICommand CableRoutesCalculateCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				try
				{
					ProgressBarController.Title = ProgressBarDescriptions.TitleCableRouteCalculation;
					Logger.Info("ElectricalDataViewModel.CableRoutesCalculateCommand");
					// Trace networks are built before CalculateAll so routing has networks to run
					// on.
					TraceNetworkConverter.CreateTraceNetworks();

					SytaDorController.CableRoutingController.CalculateAll();

					// Skipped on cancellation. Other exceptions are not caught here.
					FailureManager.Reset();
				}
				catch (System.OperationCanceledException)
				{
					// On cancellation only the progress bar is closed; results computed so far are
					// not undone.
					ProgressBarController.Close();
				}
			}
		};
		public ICommand LoadClassificationsCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				Logger.Info("ElectricalDataViewModel.LoadClassificationsCommand");
				ContentViewModel.SetLoadClassificationsView(null);
			}
		};
		public ICommand RebalanceLoadAllPanelsCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				try
				{
					Logger.Info("ElectricalDataViewModel.RebalanceLoadAllPanelsCommand");
					SytaDorController.ElectricalCalculator.RebalanceLoad(RebalanceLoadMode.ByLoad,
						SytaDorController.ElectricalSettings.RebalanceLoadDeviation);
				}
				catch (System.OperationCanceledException)
				{
					ProgressBarController.Close();
				}
			}
		};
		
		public ICommand SelectCircuitEquipmentAllPanelsCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				try
				{
					Logger.Info("ElectricalDataViewModel.SelectCircuitEquipmentAllPanelsCommand");
					SytaDorController.ElectricalEquipmentSelector.SelectCircuitEquipmentAllPanels();
				}
				catch (System.OperationCanceledException)
				{
					ProgressBarController.Close();
				}
			}
		};
		public ICommand ShowLoadClassificationSettingsCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				Logger.Info("ElectricalDataViewModel.ShowLoadClassificationSettingsCommand");
				// When the top block shows a circuit diagram, the selected circuit's power data is
				// used; otherwise the selected panel's is used. If neither exists, nothing opens.
				IPowerElectrical powerElectrical = ViewModelController.ContentViewModel.TopBlockView is CircuitDiagramView
					? SytaDorController.SelectionData.SelectedElectricalCircuit?.PowerElectrical
					: SelectedElectricalPanel?.PowerElectrical;

				if (powerElectrical == null)
					return;

				ContentViewModel.SetLoadClassificationSettingsView(powerElectrical);
			}
		};
		
		public ICommand ExpandCommand => new CommandHandler
		{
			CanExecuteFunc = () => true, ParameterCommandAction = obj => TreeViewHelper.Expand(obj as TreeView)
		};
		public ICommand ExpandAllCommand => new CommandHandler
		{
			CanExecuteFunc = () => true, ParameterCommandAction = obj => TreeViewHelper.ExpandAll(obj as TreeView)
		};
		public ICommand CollapseCommand => new CommandHandler
		{
			CanExecuteFunc = () => true, ParameterCommandAction = obj => TreeViewHelper.Collapse(obj as TreeView)
		};
		
		public ICommand RenameCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () =>
			{
				if (SelectedElectricalPanel == null)
					return;

				var editNameWindow = new EditStringWindow(EditStringWindowMode.Rename, SelectedElectricalPanel.Name);
				editNameWindow.ShowDialog();
				// A cancelled dialog leaves the name unchanged.
				if (!editNameWindow.Result)
					return;

				// The model name is set first, then RenameAssembly is called so the host assembly
				// gets the new name.
				SelectedElectricalPanel.Name = editNameWindow.Value;
				SytaDorController.HostDevicesController.RenameAssembly(SelectedElectricalPanel);
			}
		};

		public IEnumerable<IElectricalPanel> OrderedElectricalPanels =>
			ElectricalData.ElectricalPanels.OrderBy(n => n.Name, new StringWithNumbersComparer(true));

        private static bool SetCircuit(IElectricalCircuit selectedCircuit)
		{
			// True only when a circuit was found, so a circuit or element match succeeds only when
			// both its circuit and its panel resolve.
			return selectedCircuit != null;
		}

		public void SetSelectedElements()
		{
			try
			{
				// A null or empty id list falls through to the first panel.
				if (SytaDorController.SelectedElementsIds?.Any() == true)
				{
					SetElectricalPanelByElementIds(SytaDorController.SelectedElementsIds);
				}
				else
				{
					SetFirstPanel();
				}
			}
			catch (System.Exception e)
			{
				Logger.Error(e);
			}
		}

		/// <summary>
		/// Checks in order: an id that is a panel, an id that is a circuit (its panel), and an id
		/// that is an element inside a circuit (that circuit's panel). For example, ids {101},
		/// where 101 is a circuit of panel 7, match no panel, so the circuit step selects panel 7
		/// and returns.
		/// </summary>
		public void SetElectricalPanelByElementIds(IList<int> idsElements)
		{
			if (SetPanel(idsElements))
				return;

			if (SetPanelOfCircuit(idsElements))
				return;

			if (SetPanelOfElement(idsElements))
				return;

			SetFirstPanel();
		}

		private void SetFirstPanel()
		{
			// With no panels the id is 0, SetPanel does nothing, and the current selection stays
			// as it is.
			int idSelectedPanel = ElectricalData.ElectricalPanels.FirstOrDefault()?.Id ?? 0;

			SetPanel(idSelectedPanel);
		}

		private bool SetPanel(IEnumerable<int> idsElements)
		{
			int idSelectedPanel = ElectricalData.ElectricalPanels.FirstOrDefault(n => idsElements.Contains(n.Id))?.Id ?? 0;

			return SetPanel(idSelectedPanel);
		}

		private bool SetPanelOfCircuit(IEnumerable<int> idsElements)
		{
			IElectricalCircuit circuit = ElectricalData.ElectricalCircuits.FirstOrDefault(n => idsElements.Contains(n.Id));
			int idSelectedPanel = circuit?.ElectricalPanel?.Id ?? 0;

			return SetPanel(idSelectedPanel) && SetCircuit(circuit);
		}

		private bool SetPanelOfElement(ICollection<int> idsElements)
		{
			// Only elements already attached to a circuit are searched.
			IElectricalElement element = ElectricalData.ElectricalCircuits.SelectMany(n => n.ElectricalElements)
				.FirstOrDefault(n => idsElements.Contains(n.Id));

			IElectricalCircuit circuit = element?.ElectricalCircuit;
			int idSelectedPanel = circuit?.ElectricalPanel?.Id ?? 0;

			return SetPanel(idSelectedPanel) && SetCircuit(circuit);
		}

		private bool SetPanel(int idSelectedPanel)
		{
			// Ids of 0 or below mean "no match", because 0 is the value produced by "?? 0" in the
			// callers.
			if (idSelectedPanel > 0)
				SelectElectricalPanel(idSelectedPanel);

			return idSelectedPanel > 0;
		}

		/// <summary>
		/// Goes through the property setter so the view switching and synchronisation run.
		/// </summary>
		private void SelectElectricalPanel(int id) => SelectedElectricalPanel = ElectricalData.GetElectricalPanel(id);
	}
}
