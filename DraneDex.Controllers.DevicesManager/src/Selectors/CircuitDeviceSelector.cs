/*
 * Chooses a cable and a protective switching device for each power circuit of the electrical
 * panels, and the extra devices that go with them, then has the panel assemblies refreshed in the
 * host model. All state is held in static fields: SetFieldValues loads one circuit's context (the
 * circuit, its load-classification settings, the matching setting variant and the estimated
 * current), and the selection methods read it from there instead of taking parameters. A selection
 * mode limits a pass to cables, to circuit breakers, or allows both. For all panels, cables are
 * chosen for every panel first, and circuit breakers in a second pass. The fields are cleared once
 * a panel is done.
 */
namespace DraneDex.Controllers.DevicesManager.Selectors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DraneDex.Controllers.Locker;
    using DraneDex.Model.Interfaces.Controllers;
    using DraneDex.Model.Interfaces.Devices;
    using DraneDex.Model.Interfaces.Electrical;
    using DraneDex.Model.Interfaces.Electrical.Enums;
    using DraneDex.Model.Interfaces.Enums.Devices;
    using DraneDex.ServicePrograms.Logger;
    using DraneDex.Views.ProgressBar;
    using ElectricalData = DraneDex.Model.Elements.Electrical.ElectricalData;

    /// <summary>
    ///     Selecting devices and setting values to them.
    /// </summary>
    internal class CircuitDeviceSelector
    {
        /// <summary>
        /// Mode of the current panel pass. It is set at the start of SelectDevicesOfElectricalPanel
        /// and put back to Undefined by ResetFieldValues.
        /// </summary>
        private static SelectionMode _selectionMode = SelectionMode.Undefined;
        /// <summary>
        /// Circuit being processed, set by SetFieldValues. Every helper below dereferences it, so
        /// SetFieldValues must run before any of them.
        /// </summary>
        private static IElectricalCircuit _electricalCircuit;
        /// <summary>
        /// Settings of the circuit's load classification. Null when the circuit has none, in which
        /// case no breaker list is built and the circuit gets both warnings.
        /// </summary>
        private static ILoadClassificationSettings _loadClassificationSettings;
        /// <summary>
        /// Breaker settings of the chosen variant. Their additional and auxiliary device lists
        /// drive SelectAdditionalPowerDevices and SelectAuxiliaryDevices.
        /// </summary>
        private static ICircuitBreakerSettingInstance _circuitBreakerSettingInstance;
        private static ILoadClassSettingVariant _currentSettingVariant;
        /// <summary>
        /// Estimated current of the circuit including the helper's deviation. Breakers, cables,
        /// contactors and residual-current devices are all checked against it.
        /// </summary>
        private static double _estimateCurrent;

        /// <summary>
        /// Read on each access, so it always goes through the controller's current devices manager.
        /// </summary>
        private static IDevicesManager DevicesManager => SytaDorController.DevicesManager;

        /// <summary>
        /// Selects devices for every power-circuit panel in two passes and closes the progress bar
        /// at the end.
        /// </summary>
        internal static void SelectDevicesOfAllElectricalPanels()
        {
            // Materialised once so both passes walk the same panels in the same order.
            var reversePanelItems =
                ElectricalData.GetReverseElectricalPanels(SytaDorElectricalSystemType.PowerCircuit).ToList();

            // All cables are selected before any breaker. In Cable mode a circuit stops right
            // after its cable, so the second pass is the one that adds breakers and their extra
            // devices.
            SelectCables(reversePanelItems);
            SelectCircuitBreakers(reversePanelItems);

            ProgressBarController.Close();
        }

        private static void SelectCables(List<IElectricalPanel> reversePanelItems)
        {
            // Outer progress bar, with one step per panel.
            ProgressBarController.ShowProgressBar1(reversePanelItems.Count,
                                                   Resources.Common.UserInterface.ProgressBarDescriptions
                                                            .CableSelection);

            foreach (var electricalPanel in reversePanelItems)
            {
                ProgressBarController.NextStep1(Resources.Common.UserInterface.ProgressBarDescriptions.CableSelection + " " +
                                                electricalPanel.Name);
                SelectDevicesOfElectricalPanel(electricalPanel, SelectionMode.Cable);
            }
        }

        private static void SelectCircuitBreakers(List<IElectricalPanel> reversePanelItems)
        {
            ProgressBarController.ShowProgressBar1(reversePanelItems.Count,
                                                   Resources.Common.UserInterface.ProgressBarDescriptions
                                                            .CircuitBreakerSelection);

            foreach (var electricalPanel in reversePanelItems)
            {
                ProgressBarController.NextStep1(Resources.Common.UserInterface.ProgressBarDescriptions
                                                         .CircuitBreakerSelection + " " +
                                                electricalPanel.Name);
                SelectDevicesOfElectricalPanel(electricalPanel, SelectionMode.CircuitBreaker);
            }
        }

        /// <summary>
        /// Selects devices for the circuit feeding the panel and for each of its outgoing circuits,
        /// then refreshes the assemblies. With the default Undefined mode, cable and breaker are
        /// both chosen in one pass.
        /// </summary>
        internal static void SelectDevicesOfElectricalPanel(IElectricalPanel electricalPanel,
                                                            SelectionMode selectionMode = SelectionMode.Undefined)
        {
            // Panels that are not power panels, and reserved panels, are left untouched, and the
            // static fields are not touched either.
            if (!electricalPanel.IsPower || electricalPanel.ElectricalType == ElectricalType.Reserved) return;

            _selectionMode = selectionMode;

            // The lock is held during selection and placement and is released when the using block
            // disposes it.
            using (new CalculateLock(false))
            {
                // Three steps: the feeding circuit, the outgoing circuits, then placing the
                // devices in the model.
                ProgressBarController.ShowProgressBar2(3,
                                                       Resources.Common.UserInterface.ProgressBarDescriptions
                                                                .SelectionDevicesForCircuitOfPanel);

                // The feeding circuit is skipped only when the upstream panel is reserved. With no
                // upstream panel the null-conditional gives null, which is not Reserved, so it is
                // still selected.
                if (electricalPanel.ElectricalPanel?.ElectricalType != ElectricalType.Reserved)
                    SelectDevicesOfPowerElectricalCircuit(electricalPanel.ElectricalCircuit);

                ProgressBarController.NextStep2(Resources.Common.UserInterface.ProgressBarDescriptions
                                                         .SelectionDevicesForCircuits);
                ProgressBarController.ShowProgressBar3(electricalPanel.ElectricalCircuits.Count);

                // Each circuit overwrites the shared fields through SetFieldValues. A failure in
                // one circuit is logged there and does not stop the loop.
                foreach (var electricalCircuit in electricalPanel.ElectricalCircuits)
                {
                    ProgressBarController.NextStep3(Resources.Common.UserInterface.ProgressBarDescriptions
                                                             .SelectionDevicesForCircuits +
                                                    " " + electricalCircuit.Name);
                    SelectDevicesOfPowerElectricalCircuit(electricalCircuit);
                }

                ProgressBarController.HideProgressBar3();

                ProgressBarController.NextStep2(Resources.Common.UserInterface.ProgressBarDescriptions
                                                         .PlacingDevicesInModel);

                try
                {
                    // The upstream panel's assembly is refreshed as well, since its feeding
                    // circuit may have just changed.
                    if (electricalPanel.ElectricalPanel != null)
                        SytaDorController.HostDevicesController.RefreshAssembly(electricalPanel.ElectricalPanel);

                    SytaDorController.HostDevicesController.RefreshAssembly(electricalPanel);
                }
                catch (System.IO.FileLoadException)
                {
                }
                catch (System.IO.FileNotFoundException)
                {
                }
                catch (TypeInitializationException ex)
                {
                    // A type-initialization failure caused by a missing or unloadable file ends
                    // the method here. Any other such failure is rethrown.
                    if (ex.InnerException is System.IO.FileLoadException ||
                        ex.InnerException is System.IO.FileNotFoundException)
                        return;

                    throw;
                }

                ProgressBarController.HideProgressBar2();
            }

            // Clears the shared state so the next panel or direct call starts from Undefined mode.
            ResetFieldValues();
        }

        /// <summary>
        /// Selects devices for one circuit and refreshes its panel's assembly. It runs in whatever
        /// mode is current, which is Undefined after a reset, so both cable and breaker are chosen.
        /// </summary>
        internal static void SelectAndHostDevicesOfPowerElectricalCircuit(IElectricalCircuit powerCircuit)
        {
            SelectDevicesOfPowerElectricalCircuit(powerCircuit);
            SytaDorController.HostDevicesController.RefreshAssembly(powerCircuit.ElectricalPanel);
        }

        /// <summary>
        /// Per-circuit pipeline: load context, choose cable and/or breaker, then (unless in Cable
        /// mode) the additional and auxiliary devices. Any exception inside is logged and
        /// swallowed, so the remaining steps for that circuit are skipped.
        /// </summary>
        private static void SelectDevicesOfPowerElectricalCircuit(IElectricalCircuit electricalCircuit)
        {
            try
            {
                // A null circuit, or a circuit whose calculation is locked, keeps its current
                // devices.
                if (electricalCircuit == null || electricalCircuit.PowerElectricalCircuit.LockCalculateCircuit)
                    return;

                SetFieldValues(electricalCircuit);

                SelectCablePowerAndCircuitBreaker();

                // In a cable-only pass the breaker may not be chosen yet, so its extra devices are
                // left for the breaker pass.
                if (_selectionMode == SelectionMode.Cable) return;

                SelectAdditionalPowerDevices();
                SelectAuxiliaryDevices();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        #region SetFieldValues

        /// <summary>
        /// Loads the shared per-circuit context. The variant and breaker settings are derived from
        /// the classification and the estimated current, so they must be set in this order.
        /// </summary>
        private static void SetFieldValues(IElectricalCircuit electricalCircuit)
        {
            _electricalCircuit = electricalCircuit;

            _loadClassificationSettings = _electricalCircuit.PowerElectrical.LoadClassification?.LoadClassificationSettings;

            _estimateCurrent = DevicesManagerHelper.GetEstimateCurrentWithDeviation(_electricalCircuit.PowerElectrical);

            _currentSettingVariant = SetCurrentSettingVariant(_loadClassificationSettings, _estimateCurrent);
            _circuitBreakerSettingInstance = _currentSettingVariant?.CircuitBreakerSettingInstance;
        }

        /// <summary>
        /// This picks the first variant whose VariantCurrent is at least the estimate. For example,
        /// with limits of 16, 63 and 250 A, an estimate of 40 A gets variant 2. An estimate above
        /// the third limit gets variant 3.
        /// </summary>
        private static ILoadClassSettingVariant SetCurrentSettingVariant(
            ILoadClassificationSettings loadClassificationSettings, double estimateCurrent)
        {
            // With no classification there is no variant, and therefore no breaker settings
            // either.
            if (loadClassificationSettings == null) return null;


            if (estimateCurrent <= loadClassificationSettings.LoadClassSettingVariant1.VariantCurrent)
                return loadClassificationSettings.LoadClassSettingVariant1;

            if (estimateCurrent <= loadClassificationSettings.LoadClassSettingVariant2.VariantCurrent)
                return loadClassificationSettings.LoadClassSettingVariant2;

            if (estimateCurrent <= loadClassificationSettings.LoadClassSettingVariant3.VariantCurrent)
                return loadClassificationSettings.LoadClassSettingVariant3;

            return loadClassificationSettings.LoadClassSettingVariant3;
        }

        #endregion SetFieldValues

        /// <summary>
        /// Sizes the cable from the smallest breaker rated at or above the estimated current, and
        /// picks the breaker from the whole list. It reads the shared fields, so SetFieldValues
        /// must have run first.
        /// </summary>
        internal static void SelectCablePowerAndCircuitBreaker()
        {
            // Автомат и кол-во проводов
            var circuitBreakers = GetCircuitBreakers();
            // Ordered ascending, so this is the smallest adequate rating. For example, with
            // ratings 16, 25 and 32 A and an estimate of 20 A, the 25 A device is taken.
            var circuitBreakerMaxList = circuitBreakers?.OrderBy(n => n.ActualCurrent)
                                                       .FirstOrDefault(n => (n?.ActualCurrent ?? 0) >= _estimateCurrent);

            // No adequate breaker (including an empty list) flags both cable and breaker warnings
            // and selects nothing.
            if (circuitBreakerMaxList == null)
            {
                _electricalCircuit.ElectricalWarnings.IsWarningCable = true;
                _electricalCircuit.ElectricalWarnings.IsWarningCircuitBreaker = true;
                return;
            }

            switch (_selectionMode)
            {
                case SelectionMode.Undefined:
                    SelectPowerCable(circuitBreakerMaxList);
                    SelectCircuitBreaker(circuitBreakers);
                    break;
                case SelectionMode.Cable:
                    SelectPowerCable(circuitBreakerMaxList);
                    break;
                case SelectionMode.CircuitBreaker:
                    SelectCircuitBreaker(circuitBreakers);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(_selectionMode), _selectionMode,
                                                          new ArgumentOutOfRangeException().Message);
            }
        }

        /// <summary>
        /// Uses the devices of the variant's breaker model. If there are none, it uses the first
        /// product model that the devices manager finds valid for the estimated current. It never
        /// returns null.
        /// </summary>
        private static List<ISwitchDisconnector> GetCircuitBreakers()
        {
            // An empty list here makes the caller raise both warnings, so every later step can
            // assume the classification settings are present.
            if (_loadClassificationSettings == null) return new List<ISwitchDisconnector>();

            var circuitBreakers       = _currentSettingVariant?.CircuitBreakerModel?.Devices.OfType<ISwitchDisconnector>().ToList()
                                        ?? new List<ISwitchDisconnector>();

            if (!circuitBreakers.Any())
            {
                circuitBreakers = DevicesManager.GetValidCircuitBreakersProductModels(_estimateCurrent)
                                                .FirstOrDefault()
                                                ?.Devices.OfType<ISwitchDisconnector>().ToList()
                                  ?? new List<ISwitchDisconnector>();
            }

            return circuitBreakers;
        }

        #region SelectCablePower

        /// <summary>
        /// Tries one, two, then three parallel cables, each needing a permissible current of rating
        /// ÷ reducing factor ÷ count. For example, a 63 A breaker with factor 0.9 needs 70 A for
        /// one cable, 35 A each for two, and about 23.3 A each for three. If none fits, no cable is
        /// created and the count is left unchanged.
        /// </summary>
        private static void SelectPowerCable(ISwitchDisconnector circuitBreakerMin)
        {
            var n = 1;

            var powerCables = GetPowerCables();

            var ratedCurrent = circuitBreakerMin.ActualCurrent;

            while (n < 4)
            {
                var permissibleCurrentMin = ratedCurrent / _electricalCircuit.PowerElectricalCircuit.ReducingFactor / n;

                var cable = SelectPowerCable(permissibleCurrentMin, powerCables, n);

                if (cable == null)
                {
                    n++;
                    continue;
                }

                // The first count that finds a cable wins, so fewer parallel cables are always
                // preferred.
                _electricalCircuit.Devices.CreateCableInstance(cable);
                _electricalCircuit.Devices.CablesCount = n;
                return;
            }
        }

        /// <summary>
        /// Uses the classification's cable model, or else the first of all power-cable product
        /// models. An empty list means nothing is found.
        /// </summary>
        private static IList<IPowerCable> GetPowerCables()
        {
            var powerCables = _loadClassificationSettings?.PowerCable?.Devices.OfType<IPowerCable>().ToList()
                              ?? new List<IPowerCable>();

            if (!powerCables.Any())
            {
                powerCables = DevicesManager.AllPowerCableProductModels.FirstOrDefault()?.Devices
                                            .OfType<IPowerCable>().ToList()
                              ?? new List<IPowerCable>();
            }

            return powerCables;
        }

        private static ICable SelectPowerCable(double permissibleCurrentMin, IList<IPowerCable> powerCables,
                                               int cablesCount)
        {
            // The manager pre-filters the candidates for this circuit, the estimated current, the
            // parallel count and the neutral-core setting.
            var findPowers = DevicesManager.GetValidPowerCables(_electricalCircuit.Devices, powerCables,
                                                                _estimateCurrent,
                                                                cablesCount, _loadClassificationSettings?.NeutralCore);

            // The tolerance lets a section equal to the configured minimum pass despite
            // floating-point error. Without a classification the minimum is 0, so any section
            // passes the section check.
            var foundPower = findPowers
                            ?.FirstOrDefault(n => n.SectionCore >= (_loadClassificationSettings?.CableSection ?? 0) - 1E-06
                                                  && n.CurrentPermissible >= permissibleCurrentMin);

            return foundPower;
        }

        #endregion SelectCablePower

        #region SelectCircuitBreaker

        /// <summary>
        /// The type of the first entry decides which selection routine handles the whole list. An
        /// empty list leaves the circuit's breaker unchanged.
        /// </summary>
        private static void SelectCircuitBreaker(List<ISwitchDisconnector> circuitBreakers)
        {
            var circuitBreaker = circuitBreakers.FirstOrDefault();

            ISwitchDisconnector circuitBreakerInstance;

            switch (circuitBreaker?.SwitchDisconnectorType)
            {
                case null:
                    return;
                case SwitchDisconnectorType.CurveCircuitBreaker:
                    circuitBreakerInstance = SelectCircuitBreakerDefault(circuitBreakers);
                    break;
                case SwitchDisconnectorType.TripUnitCircuitBreaker:
                    circuitBreakerInstance = SelectCircuitBreakerTripUnit(circuitBreakers);
                    break;
                case SwitchDisconnectorType.Residual:
                    circuitBreakerInstance = SelectCircuitBreakerResidual(circuitBreakers);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // When no breaker is found the existing breaker instance is kept and only a warning is
            // logged.
            if (circuitBreakerInstance != null)
                _electricalCircuit.Devices.CreateCircuitBreakerInstance(circuitBreakerInstance);
            else
                Logger.Warn($"CircuitBreaker was not selected. {nameof(IElectricalCircuit)}: {_electricalCircuit}");
        }

        #region SelectCircuitBreakerDefault

        /// <summary>
        /// Filters the valid breakers by pole parity, then by tripping curve, and takes the highest
        /// rating. When no curve is configured it defaults to C.
        /// </summary>
        private static ISwitchDisconnector SelectCircuitBreakerDefault(List<ISwitchDisconnector> circuitBreakers)
        {
            //      1.  Выбор выключателя
            var powerElectrical = _electricalCircuit.PowerElectrical;
            var curve           = CircuitBreakerSettings?.Curve ?? DevicesManager.GetCurve("C");

            var validCircuitBreakers = DevicesManager.GetValidCircuitBreakers(_electricalCircuit, circuitBreakers,
                                                                              _estimateCurrent)
                                                     .ToList();

            var chosenPolesCircuitBreakers = validCircuitBreakers.Where(n => IsChosenPoles(powerElectrical, n))
                                                                 ?.ToList();

            // If no breaker has the right pole parity, the full valid list is used only when the
            // neutral is not broken. Otherwise the list stays empty and no breaker is chosen.
            if (chosenPolesCircuitBreakers?.Any() != true)
            {
                chosenPolesCircuitBreakers = !_loadClassificationSettings.BreakNeutral
                    ? validCircuitBreakers
                    : new List<ISwitchDisconnector>();
            }

            // Проверка выключателя по кривой включения
            var validCurveCircuitBreakers = GetCurveValidCircuitBreakers(chosenPolesCircuitBreakers, curve)
                                           .OfType<ISwitchDisconnector>().ToList();

            // Breakers that pass the curve check are preferred. Without them, any breaker with the
            // right poles is accepted.
            var circuitBreaker = GetCircuitBreakerWithMaxCurrent(validCurveCircuitBreakers) ??
                                 GetCircuitBreakerWithMaxCurrent(chosenPolesCircuitBreakers);

            return circuitBreaker;
        }

        /// <summary>
        /// Matches pole count parity to phases and neutral breaking. For one or three phases,
        /// breaking the neutral needs an even count (a three-phase 4P passes, a 3P does not). Two
        /// phases reverse this. Any other phase count matches nothing. Callers are reached only
        /// when the classification settings are non-null.
        /// </summary>
        private static bool IsChosenPoles(IPowerElectrical powerElectrical, ISwitchDisconnector n)
        {
            switch (powerElectrical.PhasesNumber)
            {
                case PhasesNumber.One:
                case PhasesNumber.Three:
                    return _loadClassificationSettings.BreakNeutral
                        ? n.Poles.PolesNumber % 2 == 0
                        : n.Poles.PolesNumber % 2 == 1;
                case PhasesNumber.Two:
                    return _loadClassificationSettings.BreakNeutral
                        ? n.Poles.PolesNumber % 2 == 1
                        : n.Poles.PolesNumber % 2 == 0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Three fallback tiers, each requiring a tripping current no higher than the circuit's
        /// ShortCurrent1. First the configured curve. Then curves with a lower index, ordered
        /// descending by curve. Then any curve. The result can be empty if no breaker passes the
        /// tripping check.
        /// </summary>
        private static List<ICurveCircuitBreaker> GetCurveValidCircuitBreakers(
            IEnumerable<ISwitchDisconnector> validCircuitBreakers, ICurve curve)
        {
            var validCircuitBreakerList = validCircuitBreakers.OfType<ICurveCircuitBreaker>().ToList();

            var curveValidCircuitBreakers =
                validCircuitBreakerList.Where(n => n.Curve.Equals(curve) && IsValidTrippingCurrent(n)).ToList();

            if (!curveValidCircuitBreakers.Any())
                curveValidCircuitBreakers = validCircuitBreakerList.Where(IsValidTrippingCurrent)
                                                                   .Where(n => n.Curve.GetIndex() <
                                                                               curve.GetIndex())
                                                                   .OrderByDescending(n => n.Curve)
                                                                   .ToList();

            if (!curveValidCircuitBreakers.Any())
                curveValidCircuitBreakers = validCircuitBreakerList.Where(IsValidTrippingCurrent).ToList();

            return curveValidCircuitBreakers;
        }

        /// <summary>
        /// The calculator's tripping current must not exceed the circuit's ShortCurrent1, so the
        /// breaker trips on a short at the circuit end.
        /// </summary>
        private static bool IsValidTrippingCurrent(ICurveCircuitBreaker n) =>
            SytaDorController.ElectricalCalculator.GetTrippingCurrent(n) <=
            _electricalCircuit.PowerElectrical.ShortCurrent1;

        #endregion SelectCircuitBreakerDefault

        #region SelectCircuitBreakerTripUnit

        /// <summary>
        /// Applies the configured trip unit, poles, protected poles and breaking capacity. If none
        /// of the valid breakers meet all four, every valid breaker is considered, and the highest
        /// rating is taken.
        /// </summary>
        private static ISwitchDisconnector SelectCircuitBreakerTripUnit(IList<ISwitchDisconnector> circuitBreakers)
        {
            var validCircuitBreakers = DevicesManager.GetValidCircuitBreakers(_electricalCircuit,
                                                                              circuitBreakers,
                                                                              _estimateCurrent).ToList();

            // Performing initial filtering
            var validTripUnitCircuitBreakers = validCircuitBreakers.OfType<ITripUnitCircuitBreaker>()
                                                                   .Where(n => IsChosenTripUnit(n) &&
                                                                               IsChosenPoles(n) &&
                                                                               IsChosenPolesProtected(n) &&
                                                                               IsChosenBreakingCapacity(n))
                                                                   .OfType<ISwitchDisconnector>()
                                                                   .ToList();

            // If no items are found based on the initial filtering, use the standard filter
            if (!validTripUnitCircuitBreakers.Any())
            {
                validTripUnitCircuitBreakers = validCircuitBreakers;
            }

            var circuitBreaker = GetCircuitBreakerWithMaxCurrent(validTripUnitCircuitBreakers);

            return circuitBreaker;
        }

        /// <summary>
        /// An empty or missing setting accepts any trip unit. The same "unset means any" rule holds
        /// for poles and protected poles below.
        /// </summary>
        private static bool IsChosenTripUnit(ITripUnitCircuitBreaker n) =>
            string.IsNullOrEmpty(CircuitBreakerSettings?.TripUnitType) ||
            CircuitBreakerSettings.TripUnitType == n.TripUnitType;

        private static bool IsChosenPoles(IElectricalDevice n) =>
            CircuitBreakerSettings?.Poles == null ||
            CircuitBreakerSettings.Poles.Equals(n.Poles);

        private static bool IsChosenPolesProtected(ITripUnitCircuitBreaker n) =>
            string.IsNullOrEmpty(CircuitBreakerSettings?.PolesProtected) ||
            CircuitBreakerSettings.PolesProtected == n.PolesProtected;

        /// <summary>
        /// A missing or near-zero setting accepts any capacity. Otherwise the device's capacity
        /// must be at least the setting.
        /// </summary>
        private static bool IsChosenBreakingCapacity(IElectricalDevice n) =>
            Math.Abs(CircuitBreakerSettings?.BreakingCapacity ?? 0) < 0.0001 ||
            (CircuitBreakerSettings?.BreakingCapacity ?? 0) <= n.BreakingCapacity;

        #endregion SelectCircuitBreakerTripUnit

        #region SelectCircuitBreakerResidual

        /// <summary>
        /// Residual-current breakers are filtered by protection class and leakage current, then by
        /// curve (C by default), and the highest rating is taken, with curve-valid ones preferred.
        /// </summary>
        private static ISwitchDisconnector
            SelectCircuitBreakerResidual(IEnumerable<ISwitchDisconnector> circuitBreakers)
        {
            var curve = CircuitBreakerSettings?.Curve ?? DevicesManager.GetCurve("C");

            var validCircuitBreakers = DevicesManager
                                      .GetValidCircuitBreakers(_electricalCircuit, circuitBreakers,
                                                               _estimateCurrent)
                                      .OfType<IResidualCurrentCircuitBreaker>()
                                      .Where(n => IsChosenEarthLeakageProtectionClass(n) &&
                                                  IsChosenLeakageCurrent(n))
                                      .OfType<ISwitchDisconnector>()
                                      .ToList();

            var validCurveCircuitBreakers = GetCurveValidCircuitBreakers(validCircuitBreakers, curve)
                       .OfType<ISwitchDisconnector>()
                       .ToList();

            var circuitBreaker = GetCircuitBreakerWithMaxCurrent(validCurveCircuitBreakers) ??
                                 GetCircuitBreakerWithMaxCurrent(validCircuitBreakers);

            return circuitBreaker;
        }

        /// <summary>
        /// With no setting, only the AC protection class matches.
        /// </summary>
        private static bool IsChosenEarthLeakageProtectionClass(IResidualCurrentCircuitBreaker n) =>
            Equals(n.EarthLeakageProtectionClass,
                   CircuitBreakerSettings?.EarthLeakageProtectionClass ?? DevicesManager.GetEarthLeakageProtectionClass("AC"));

        private static bool IsChosenLeakageCurrent(IResidualCurrentCircuitBreaker n)
        {
            // With no setting, 30 mA (0.03) is required. A configured value below 0.0001 accepts
            // any leakage current, and any other value must match exactly.
            var leakageCurrent = CircuitBreakerSettings?.LeakageCurrent ?? 0.03;
            return leakageCurrent < 0.0001 || leakageCurrent.Equals(n.LeakageCurrent);
        }

        #endregion SelectCircuitBreakerResidual

        /// <summary>
        /// Null when the variant has no breaker settings. Most predicates above then impose no
        /// constraint.
        /// </summary>
        private static ICircuitBreakerSetting CircuitBreakerSettings => _circuitBreakerSettingInstance?.CircuitBreakerSetting;

        /// <summary>
        /// Takes the highest rated current and prefers a device whose breaking capacity covers the
        /// panel's ShortCurrent1. For example, with 16, 25 (4.5) and 25 (6) against 5, the second
        /// 25 A device is returned. An empty list gives -1 as the maximum, so the result is null.
        /// </summary>
        private static ISwitchDisconnector GetCircuitBreakerWithMaxCurrent(
            IList<ISwitchDisconnector> validCircuitBreakers)
        {
            var panelCurrentShort = _electricalCircuit.ElectricalPanel.PowerElectrical.ShortCurrent1;

            var maxRatedCurrent = validCircuitBreakers.Any()
                ? validCircuitBreakers.Max(n => n.RatedCurrent)
                : -1;

            return validCircuitBreakers.FirstOrDefault(n =>
                                                           n.BreakingCapacity >= panelCurrentShort &&
                                                           n.RatedCurrent.Equals(maxRatedCurrent))
                   ?? validCircuitBreakers.FirstOrDefault(n => n.RatedCurrent.Equals(maxRatedCurrent));
        }

        #endregion SelectCircuitBreaker

        #region SelectAdditionalPowerDevice

        /// <summary>
        /// Rebuilds the additional devices from the breaker settings. The old ones on both the
        /// circuit and its breaker instance are cleared first, so repeated runs do not duplicate
        /// them.
        /// </summary>
        private static void SelectAdditionalPowerDevices()
        {
            _electricalCircuit.Devices.AdditionalDevices.Clear();

            _electricalCircuit.Devices.CircuitBreakerInstance?.AdditionalDevices.Clear();

            foreach (var circuitBreakerSetting in _circuitBreakerSettingInstance?.AdditionalDevices ??
                                                 new System.Collections.ObjectModel.ObservableCollection<IDeviceInstance>())
                SelectAdditionalDeviceToCircuit(circuitBreakerSetting);
        }

        /// <summary>
        /// Power tags are attached to the breaker instance. Every other additional device is added
        /// to the circuit's own list.
        /// </summary>
        private static void SelectAdditionalDeviceToCircuit(IDeviceInstance deviceInstance)
        {
            if (deviceInstance == null) throw new NullReferenceException(nameof(deviceInstance));

            switch (deviceInstance.Device)
            {
                case IPowerTag powerTag:
                    SelectPowerTag(deviceInstance, powerTag);
                    break;
                default:
                    SelectAdditionalDevice(deviceInstance);
                    break;
            }
        }

        private static void SelectPowerTag(IDeviceInstance deviceInstance, IPowerTag powerTag)
        {
            if (deviceInstance == null) throw new NullReferenceException(nameof(deviceInstance));
            if (powerTag == null) throw new NullReferenceException(nameof(powerTag));

            // Only tags that the manager finds valid for the chosen breaker and that come from the
            // same product model as the configured tag are used.
            var validPowerTags =
                DevicesManager.GetValidPowerTags(deviceInstance.Device.ProductModel,
                                                  _electricalCircuit.Devices.CircuitBreaker)
                              .Where(n => Equals(n.ProductModel, powerTag.ProductModel)).ToList();

            if (!validPowerTags.Any()) return;

            // The tag is placed after the auxiliary devices currently held by the breaker
            // instance.
            var powerTagPosition = _electricalCircuit.Devices.CircuitBreakerInstance.AuxiliaryDevices.Count;

            _electricalCircuit.Devices.CircuitBreakerInstance
                               .AddAdditionalDevice(validPowerTags.FirstOrDefault()
                                                                  ?.CreateDeviceInstance(powerTagPosition));
        }

        #region SelectAdditionalDevice

        /// <summary>
        /// Adds the first valid match for a configured additional device. If none is valid, nothing
        /// is added.
        /// </summary>
        private static void SelectAdditionalDevice(IDeviceInstance deviceInstance)
        {
            if (deviceInstance == null) throw new NullReferenceException(nameof(deviceInstance));

            var device = deviceInstance.Device;

            var validDevices = GetValidAdditionalPowerDevices(device).ToList();

            if (!validDevices.Any()) return;

            DevicesManager.AddDeviceInstance(_electricalCircuit.Devices.AdditionalDevices, validDevices.FirstOrDefault());
        }

        private static IEnumerable<IDevice> GetValidAdditionalPowerDevices(IDevice additionalDevice)
        {
            if (additionalDevice == null) throw new NullReferenceException(nameof(additionalDevice));

            var productModel = additionalDevice.ProductModel;

            // Power tags return nothing here because SelectPowerTag handles them. An unsupported
            // device type throws, which the per-circuit catch logs, and this skips the remaining
            // devices of that circuit.
            switch (additionalDevice)
            {
                case IPowerTag _:
                    return new List<IDevice>();
                case IContactor _:
                    return GetValidContactors(productModel);
                case IResidualCurrentCircuitBreaker _:
                    return GetValidResidualCurrentCircuitBreakers(productModel);
                default:
                    throw new ArgumentOutOfRangeException(nameof(additionalDevice), additionalDevice, new ArgumentOutOfRangeException().Message);
            }
        }

        /// <summary>
        /// Reads the shared circuit and estimated current, so it must be called while the fields
        /// are set. Contactors whose control voltage starts with "220" are preferred, and all valid
        /// contactors are returned only when none match.
        /// </summary>
        public static IEnumerable<IDevice> GetValidContactors(IProductModel additionalProductModel)
        {
            var validContactors = DevicesManager
                                      .GetValidContactors(_electricalCircuit.PowerElectrical, additionalProductModel,
                                                          _estimateCurrent).ToList();

            var contactorWith220 = validContactors.Where(n => n.VoltageControl.StartsWith("220")).ToList();

            return contactorWith220.Any() ? contactorWith220 : validContactors;
        }

        /// <summary>
        /// Keeps only AC-class devices with 30 mA leakage current, taken from the given product
        /// model and validated for the circuit and the estimated current.
        /// </summary>
        public static IEnumerable<IDevice> GetValidResidualCurrentCircuitBreakers(IProductModel additionalProductModel)
        {
            return DevicesManager
                   .GetValidResidualCurrentCircuitBreakers(_electricalCircuit.PowerElectrical,
                                                           additionalProductModel.Devices
                                                                                 .OfType<IResidualCurrentCircuitBreaker>(),
                                                           _estimateCurrent)
                   .Where(n => n.EarthLeakageProtectionClass.Equals("AC") &&
                               Equals(n.LeakageCurrent, 0.03));
        }

        #endregion SelectAdditionalDevice

        #endregion SelectAdditionalPowerDevice

        #region SelectAuxiliaryDevice

        /// <summary>
        /// Clears the breaker instance's auxiliary devices and re-adds one per configured auxiliary
        /// setting. When no breaker instance exists nothing is cleared.
        /// </summary>
        private static void SelectAuxiliaryDevices()
        {
            _electricalCircuit.Devices.CircuitBreakerInstance?.AuxiliaryDevices.Clear();

            foreach (var auxiliaryDeviceInstance in _circuitBreakerSettingInstance?.AuxiliaryDevices ??
                                                    new System.Collections.ObjectModel.ObservableCollection<IDeviceInstance>())
                SelectAuxiliaryDevice(auxiliaryDeviceInstance);
        }

        /// <summary>
        /// The first valid device of the configured model is added to the breaker instance.
        /// </summary>
        private static void SelectAuxiliaryDevice(IDeviceInstance auxiliaryDeviceSettingInstance)
        {
            var additionalDevice = auxiliaryDeviceSettingInstance.Device;

            var validDevices = GetValidAuxiliaryDevices(additionalDevice).ToList();

            if (!validDevices.Any()) return;

            DevicesManager.AddAuxiliaryDeviceInstance(_electricalCircuit.Devices.CircuitBreakerInstance,
                                                      validDevices.FirstOrDefault());
        }

        /// <summary>
        /// Remote-control devices are matched against the setting. Auxiliary contacts accept any
        /// device of the model. Other types throw.
        /// </summary>
        private static IEnumerable<IDevice> GetValidAuxiliaryDevices(IDevice auxiliaryDeviceSetting)
        {
            var productModel = auxiliaryDeviceSetting.ProductModel;

            switch (auxiliaryDeviceSetting)
            {
                case Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices.RemoteControlDevice _:
                    return GetValidRemoteControlDevices(auxiliaryDeviceSetting, productModel);
                case Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices.AuxiliaryContact _:
                    return GetValidAuxiliaryDevices(productModel);
                default:
                    throw new ArgumentOutOfRangeException(nameof(auxiliaryDeviceSetting), auxiliaryDeviceSetting,
                                                          new ArgumentOutOfRangeException().Message);
            }
        }

        /// <summary>
        /// A device must have the same Ti24 flag as the setting, and its pole list must contain the
        /// breaker's poles, or 1P when no breaker has been chosen.
        /// </summary>
        private static IEnumerable<IDevice> GetValidRemoteControlDevices(IDevice auxiliaryDeviceSetting,
                                                                         IProductModel auxiliaryProductModel)
        {
            var remoteControlDeviceSetting = auxiliaryDeviceSetting as Model.Elements.Devices.ConcreteDevices
                                                             .AuxiliaryDevices
                                                             .RemoteControlDevice;

            return auxiliaryProductModel.Devices.OfType<Model.Elements.Devices.ConcreteDevices.AuxiliaryDevices.RemoteControlDevice>()
                                        .Where(n => n.Ti24 == (remoteControlDeviceSetting?.Ti24 ?? false) &&
                                                    n.PolesList.Contains(_electricalCircuit.Devices.CircuitBreaker
                                                                                ?.Poles ??
                                                                         DevicesManager.GetPoles("1P")));
        }

        private static IEnumerable<IDevice> GetValidAuxiliaryDevices(IProductModel auxiliaryProductModel) => auxiliaryProductModel.Devices;

        #endregion SelectAuxiliaryDevice

        /// <summary>
        /// Clears the per-panel context that SetFieldValues and SelectDevicesOfElectricalPanel set.
        /// </summary>
        private static void ResetFieldValues()
        {
            _circuitBreakerSettingInstance = null;
            _currentSettingVariant = null;
            _loadClassificationSettings = null;
            _electricalCircuit = null;
            _selectionMode = SelectionMode.Undefined;
        }

        /// <summary>
        /// Undefined chooses both cable and breaker, Cable stops after the cable, and
        /// CircuitBreaker skips the cable and adds the breaker's extra devices.
        /// </summary>
        internal enum SelectionMode
        {
            Undefined,
            Cable,
            CircuitBreaker,
        }
    }
}
