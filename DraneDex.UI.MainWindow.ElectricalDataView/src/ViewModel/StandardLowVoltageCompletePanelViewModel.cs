/*
 * Manages cabinet selection for one panel. It filters CabinetManager's power cabinet modes by the
 * panel's device current and module needs, picks a default mode when the panel has none, and
 * counts the modules the panel needs plus user-set reserves. It also mirrors the first cabinet's
 * data into bindable properties. Assigning ElectricalPanel runs the filtering, the default choice
 * and the cabinet refresh in that order. The select command asks CabinetManager for cabinets,
 * confirms with the user, replaces the equipment family symbol through ReplaceDirector and
 * refreshes again. The reserves and the chosen mode live on the panel's own settings objects, and
 * most members dereference ElectricalPanel, so they expect a panel to be assigned.
 */
using DraneDex.Controllers.Cabinets;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Enums.Devices;
using DraneDex.Resources.Common.UserInterface;
using DraneDex.Resources.View.Base.ViewModels;
using DraneDex.Resources.View.Commands;
using DraneDex.ServicePrograms.Logger;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input; 
using System;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitManagers.Elements;
using System.Linq;
using System.IO;
using ReplaceElectricalEquipmentBuilder =
    DraneDex.RevitManagers.Elements.ReplaceFamilySymbol.ReplaceElectricalEquipmentBuilder;
using ReplaceDirector =
    DraneDex.RevitManagers.Elements.ReplaceFamilySymbol.ReplaceDirector; 


namespace DraneDex.UI.MainWindow.ElectricalDataView.ViewModel
{
    public abstract class StandardLowVoltageCompletePanelViewModel: BaseViewModel
    {
        #region Fields

        private IElectricalPanel _electricalPanel;

        /// <summary>
        /// Cached copies of the first cabinet's data, refreshed by SetCabinetsInfo; each setter
        /// raises its own change.
        /// </summary>
        private string _cabinetModel;
        private int _cabinetBusCurrent;
        private string _cabinetDescriptions;
        private bool _cabinetsExist;
        private double _modulesMm18Reserve;
        private int _modulesAmp250Reserve;
        private int _modulesAmp630Reserve;

        #endregion

        #region Properties

        public IElectricalPanel ElectricalPanel
        {
            get => _electricalPanel;
            set
            {
                // There is no equality check, so every assignment, even of the same panel, reruns
                // the whole chain below.
                _electricalPanel = value;

                // Runs before the mode check so that SetCabinetMode picks from a list already
                // filtered for this panel. It reads module counts, so the panel must be non-null
                // and have devices and a power panel.
                SetPowerCabinetModes();

                // A mode already on the panel is kept, and only a missing one is filled in.
                // Example: modes in list order with MaxCurrent 160, 250 and 400 and an estimated
                // current of 200 leave 250 and 400. LastOrDefault takes the last match in list
                // order, here 400, and gives null when no mode exceeds the estimate.
                if (ElectricalPanel.CabinetSettings.PowerCabinetMode == null)
                    SetCabinetMode();

                // Also rebuilds the mode list and lets CabinetManager set the panel's mode, after
                // the default chosen above.
                SetCabinetsInfo();

                // Module counts depend on the new panel's devices and reserves, so their bindings
                // are refreshed.
                OnPropertyChanged(nameof(ModulesMm18));
                OnPropertyChanged(nameof(ModulesAmp250));
                OnPropertyChanged(nameof(ModulesAmp630));
            }
        }


        /// <summary>
        /// Сменить CabinetMode с автовыбора на выбор из доступныл
        /// </summary>
        private void SetCabinetMode() => ElectricalPanel.CabinetSettings.PowerCabinetMode =
            PowerCabinetModes.LastOrDefault(n => n.MaxCurrent > ElectricalPanel.PowerElectrical.EstimateCurrent);


        #region PowerCabinetModes

        /// <summary>
        /// Replaced as a whole by SetPowerCabinetModes rather than edited in place.
        /// </summary>
        public ObservableCollection<PowerCabinetMode> PowerCabinetModes { get; set; }

        #endregion


        #region Commands

        /// <summary>
        /// Shared command from ControlCommands; this view model adds no behaviour to it.
        /// </summary>
        public ICommand ApplyChangesCommand => ControlCommands.ControlApplyCommand;


        public ICommand SelectStandardLowVoltageCompletePanelCommand =>
            new CommandHandler()
            {
                CanExecuteFunc = () => true,
                CommandAction = () =>
                {
                    try
                    {
                        // Called first. The dialog then lists whatever ElectricalPanel.Cabinets
                        // holds afterwards, one line per cabinet with part number, type and
                        // height×width×depth.
                        CabinetManager.SelectNku(ElectricalPanel);

                        // Any answer other than Yes returns before the family symbol is replaced;
                        // Yes is the default button.
                        if (MessageBoxResult.Yes !=
                            MessageBox.Show(DialogTexts.QuestionReplacePowerPanelToZallanexElectric1 +
                                            " " + ElectricalPanel.Name + " " +
                                            DialogTexts.QuestionReplacePowerPanelToZallanexElectric2 + "\n\n  " +
                                            string.Join("\n  ", ElectricalPanel.Cabinets.Select(n =>
                                                $"{n.Product.PartNr}: {n.Product.Type} {n.Product.Height}×{n.Product.Width}×{n.Product.Depth}")) +
                                            "\n\n" + DialogTexts.QuestionContinue,
                                DialogTitles.Information, MessageBoxButton.YesNo, MessageBoxImage.Question,
                                MessageBoxResult.Yes))
                            return;

                        ReplaceFamilySymbol();

                        // Cabinet fields and the mode list are refreshed only after the
                        // replacement returned normally.
                        SetCabinetsInfo();
                        OnPropertyChanged(nameof(CabinetsExist));
                    }
                    catch (Exception e)
                    {
                        // Every exception ends here and is only logged, so the command never
                        // throws to the UI. This includes the file errors that ReplaceFamilySymbol
                        // rethrows after showing their message box.
                        Logger.Error(e);
                    }
                }
            };

        #endregion


        /// <summary>
        /// ElectricalPanel.Cabinets.FirstOrDefault as PowerCabinet
        /// </summary>
        private PowerCabinet Cabinet => ElectricalPanel?.Cabinets?.FirstOrDefault() as PowerCabinet;


        public bool CabinetsExist
        {
            get => _cabinetsExist;
            set
            {
                _cabinetsExist = value;
                OnPropertyChanged(nameof(CabinetsExist));
            }
        }


        public string CabinetModel
        {
            get => _cabinetModel;
            set
            {
                _cabinetModel = value; 
                OnPropertyChanged(nameof(CabinetModel));
            }
        }


        public int CabinetBusCurrent
        {
            get => _cabinetBusCurrent;
            set
            {
                _cabinetBusCurrent = value;
                OnPropertyChanged(nameof(CabinetBusCurrent));
            }
        }


        public string CabinetDescriptions
        {
            get => _cabinetDescriptions;
            set
            {
                _cabinetDescriptions = value;
                OnPropertyChanged(nameof(CabinetDescriptions));
            }
        }
        
        /// <summary>
        /// Модули с шагом 18 мм (2 модуля)
        /// </summary>
        public bool IsModulesMm18 => true;


        /// <summary>
        /// Модули 250 A (3 модуля)
        /// </summary>
        public bool IsModulesAmp250 =>
            ElectricalPanel.CabinetSettings.PowerCabinetMode.PowerElectricalPanelType is PowerElectricalPanelType.InputDistributionPanel or PowerElectricalPanelType.DistributionPanel;


        /// <summary>
        /// Модули 630 А (7 модулей)
        /// </summary>
        public bool IsModulesAmp630 => IsModulesAmp250;


        /// <summary>
        /// Количество модулей с шагом 18 мм (2 модуля)
        /// </summary>
        public int ModulesMm18 => (int)Math.Ceiling
        (
            (1 + ModulesMm18Reserve) * (ElectricalPanel.Devices.GetAllModulesNumber(ModuleType.Mm9) / 2d)
        );


        /// <summary>
        /// Количество модулей 250 А (3 модуля)
        /// </summary>
        public int ModulesAmp250 => ModulesAmp250Reserve + ElectricalPanel.Devices.GetAllModulesNumber(ModuleType.Amp250);


        /// <summary>
        /// Количество модулей 630 А (7 модулей)
        /// </summary>
        public int ModulesAmp630 => ModulesAmp630Reserve + ElectricalPanel.Devices.GetAllModulesNumber(ModuleType.Amp630);


        /// <summary>
        /// Reserve fraction used by ModulesMm18, stored in the panel's ModulesMm9Reserve setting.
        /// Example: 13 modules of 9 mm with a reserve of 0.1 give ceil(1.1 × 13 / 2) = ceil(7.15) =
        /// 8 modules of 18 mm.
        /// </summary>
        public double ModulesMm18Reserve
        {
            // Reads the panel's settings, not the private field, so the value follows whichever
            // panel is assigned.
            get => ElectricalPanel.PowerElectricalPanel.PowerCabinetSettings.ModulesMm9Reserve;
            set
            {
                _modulesMm18Reserve = value;
                ElectricalPanel.PowerElectricalPanel.PowerCabinetSettings.ModulesMm9Reserve = value;
                OnPropertyChanged(nameof(ModulesMm18Reserve));
                // ModulesMm18 is computed from this reserve, so its binding is refreshed too.
                OnPropertyChanged(nameof(ModulesMm18));
            }
        }

        
        /// <summary>
        /// Unlike the 18 mm reserve, this is a whole count added after counting: 4 modules of 250 A
        /// with a reserve of 1 give ModulesAmp250 = 5.
        /// </summary>
        public int ModulesAmp250Reserve
        {
            get => ElectricalPanel.PowerElectricalPanel.PowerCabinetSettings.ModulesAmp250Reserve;
            set
            {
                _modulesAmp250Reserve = value;
                ElectricalPanel.PowerElectricalPanel.PowerCabinetSettings.ModulesAmp250Reserve = value;
                OnPropertyChanged(nameof(ModulesAmp250Reserve));
                OnPropertyChanged(nameof(ModulesAmp250));
            }
        }


        /// <summary>
        /// Works like ModulesAmp250Reserve, for 630 A modules.
        /// </summary>
        public int ModulesAmp630Reserve
        {
            get => ElectricalPanel.PowerElectricalPanel.PowerCabinetSettings.ModulesAmp630Reserve;
            set
            {
                _modulesAmp630Reserve = value;
                ElectricalPanel.PowerElectricalPanel.PowerCabinetSettings.ModulesAmp630Reserve = value;
                OnPropertyChanged(nameof(ModulesAmp630Reserve));
                OnPropertyChanged(nameof(ModulesAmp630));
            }
        }


        /// <summary>
        /// Способ выбора корпуса шкафа.
        /// </summary>
        public IPowerCabinetMode SelectedPowerCabinetMode
        {
            // Reads and writes the panel's CabinetSettings directly; no copy is kept here.
            get => ElectricalPanel.CabinetSettings.PowerCabinetMode;
            set
            {
                ElectricalPanel.CabinetSettings.PowerCabinetMode = value;
                
                // IsModulesAmp250 and IsModulesAmp630 read the panel type of the new mode, which
                // requires a non-null mode; IsModulesMm18 is constantly true.
                OnPropertyChanged(nameof(IsModulesMm18));
                OnPropertyChanged(nameof(IsModulesAmp250));
                OnPropertyChanged(nameof(IsModulesAmp630));
            }
        }
        
        #endregion

        #region Methods

        private void ReplaceFamilySymbol()
        {
            try
            {
                // The builder is bound to this panel, and the director performs the replacement
                // with it.
                var builder = new ReplaceElectricalEquipmentBuilder(ElectricalPanel);
                var director = new ReplaceDirector(builder);
                // File load and missing-file errors are shown to the user and passed on, so the
                // caller does not refresh cabinet info.
                director.ReplaceFamilySymbol();
            }
            catch (FileLoadException e)
            {
                // Shows the exception text as it is; the bare throw keeps the original stack trace
                // for the caller's log.
                MessageBox.Show(e.Message, DialogTitles.Information, MessageBoxButton.OK, MessageBoxImage.Error);
                throw;
            }
            catch (FileNotFoundException e)
            {
                MessageBox.Show(e.Message, DialogTitles.Information, MessageBoxButton.OK, MessageBoxImage.Error);
                throw;
            }
        }


        /// <summary>
        /// Cabinet is the first cabinet cast to PowerCabinet. A panel with no cabinets, or whose
        /// first cabinet is another type, gives CabinetsExist false, a null model and a bus current
        /// of 0.
        /// </summary>
        private void SetCabinetsInfo()
        {
            CabinetsExist = Cabinet != null;
            CabinetModel = Cabinet?.Product?.Type;
            CabinetBusCurrent = Cabinet?.BusCurrent ?? 0;
            // Each cabinet gives one line of part number and dimensions; a null cabinet list gives
            // an empty string.
            CabinetDescriptions = string.Join("\n",
                ElectricalPanel?.Cabinets?.Select(n => $"{n?.Product.PartNr}: {n?.Product.Height} × {n?.Product.Width} × {n?.Product.Depth}")
                ?? new List<string>());
            // The mode list is rebuilt after each cabinet refresh, and then CabinetManager sets
            // the panel's mode.
            SetPowerCabinetModes();
            CabinetManager.SetPowerCabinetMode(ElectricalPanel);
        }


        private void SetPowerCabinetModes()
        {
            // Keeps modes whose MaxCurrent is at least the power panel's DevicesMaxCurrent. Null
            // entries fail the lifted comparison and are dropped, and a null panel makes the bound
            // 0.
            var cabinetModes = new ObservableCollection<PowerCabinetMode>(CabinetManager.PowerCabinetModes
                .Where(n => n?.MaxCurrent >= (ElectricalPanel?.PowerElectricalPanel.DevicesMaxCurrent ?? 0d)));

            // Any 250 A or 630 A module excludes the main distribution panel mode. Example: 0 + 2
            // = 2 > 0 removes it, while 0 + 0 keeps it.
            if (ModulesAmp250 + ModulesAmp630 > 0)
            {
                var cabinetMode = cabinetModes.FirstOrDefault(n => n.PowerElectricalPanelType == PowerElectricalPanelType.MainDistributionPanel);
                // Removes only the first such mode; if none matched, FirstOrDefault gives null and
                // Remove leaves the list unchanged.
                cabinetModes.Remove(cabinetMode);
            }


            // The collection is replaced and PropertyChanged is raised, so existing bindings
            // pick up the new list.
            PowerCabinetModes = cabinetModes;
            OnPropertyChanged(nameof(PowerCabinetModes));
        } 


        /// <summary>
        /// Protected, so only subclasses such as the nested one in ViewModelController can
        /// construct this type.
        /// </summary>
        protected StandardLowVoltageCompletePanelViewModel() { }


        #endregion
    }
}
