/*
 * Builds a panel request for the cabinet selector from an electrical panel's devices and settings,
 * asks the selector for a matching panel, and replaces the panel's cabinets with the returned
 * inlet cabinet followed by its line cabinets. Each returned cabinet becomes a PowerCabinet
 * carrying a product with dimensions, part number and a localized name. Each public entry point
 * opens its own NkuController in a using block, and the catalogue lookups run while it is alive.
 * Lookup helpers pick catalogue entries by fixed names and yield null when none matches.
 * PowerCabinetModes holds the built-in current ranges, and SetPowerCabinetMode chooses one from
 * the devices' maximum current.
 */
using System;
using System.Globalization;
using System.Linq;
using DraneDex.Model.Elements.Devices;
using DraneDex.Model.Elements.Devices.Localizations;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Resources.Common;
using DraneDex.Resources.Common.NkuSelector;
using NkuSelector.Context;
using NkuSelector.Controller;
using NkuSelector.Controller.Request;
using NkuSelector.Controller.Response;
using NkuSelector.Helper;
using NkuSelector.Model;
using Cabinet = NkuSelector.Model.Cabinet;
using ICabinet = DraneDex.Model.Interfaces.Electrical.ICabinet;
using PowerCabinet = DraneDex.Model.Elements.Electrical.PowerCabinet;

namespace DraneDex.Controllers.Cabinets
{
	public partial class CabinetManager
	{
		/// <summary>
		/// Divides in decimal and then rounds up, so 48 modules give 1 rail, 49 give 2 and 0 give
		/// 0; a per-rail value of 0 throws DivideByZeroException.
		/// </summary>
		public static int GetNumberOfRails(int modulesNumber, int mm9ModulesPerRail = 48)
		{
			return (int)Math.Ceiling((decimal)modulesNumber / mm9ModulesPerRail);
		}

		/// <summary>
		/// If the cabinet's first dimension is null, GetPowerCabinet returns null and that null is
		/// added to the panel as is.
		/// </summary>
		public static void AddCabinetByPartNr(IElectricalPanel electricalPanel, string partNr)
		{
			using (INkuController nkuController = new NkuController())
			{
				Cabinet cabinet = nkuController.GetCabinetByLabel(partNr);
				PowerCabinet powerCabinet = GetPowerCabinet(cabinet);
				electricalPanel.Cabinets.Add(powerCabinet);
			}
		}

		public static ICabinet GetCabinetByPartNr(string partNr)
		{
			using (INkuController nkuController = new NkuController())
			{
				Cabinet cabinet = nkuController.GetCabinetByLabel(partNr);
				return GetPowerCabinet(cabinet);
			}
		}

		/// <summary>
		/// A mode that is null or not a PowerCabinetMode falls back to the distribution panel type.
		/// </summary>
		public static void SelectNku(IElectricalPanel electricalPanel)
		{
			var powerCabinetMode = electricalPanel.CabinetSettings.PowerCabinetMode as PowerCabinetMode;
			var powerElectricalPanelType = powerCabinetMode?.PowerElectricalPanelType ?? PowerElectricalPanelType.DistributionPanel;
			SelectMainDistributionPanel(electricalPanel, powerElectricalPanelType);
		}

		/// <summary>
		/// The inlet and its input are checked before their current is read, and each check throws
		/// with the member name as message.
		/// </summary>
		private static void SelectMainDistributionPanel(IElectricalPanel electricalPanel, PowerElectricalPanelType powerElectricalPanelType)
		{
			using (INkuController nkuController = new NkuController())
			{
				NkuRequest request = GetNkuRequest(electricalPanel, powerElectricalPanelType, nkuController);
				INkuResponse response = nkuController.GetPanel(request);

				if (response == null)
					throw new NullReferenceException(nameof(response));

				if (response.InletCabinet == null)
					throw new NullReferenceException(nameof(response.InletCabinet));

				if (response.InletCabinet.Input == null)
					throw new NullReferenceException(nameof(response.InletCabinet.Input));

				var currentValue = response.InletCabinet.Input.Current.Value;

				PowerCabinet inletPowerCabinet = GetPowerCabinet(response.InletCabinet);
				if (inletPowerCabinet != null)
					inletPowerCabinet.BusCurrent = currentValue;

				// Line cabinets are converted before Clear, so an exception during conversion
				// leaves the panel's existing cabinets untouched.
				var linePowerCabinets = response.LineCabinets.Cast<LineCabinet>().Select(lineCabinet => GetPowerCabinet(lineCabinet)).ToList();

				// The new list holds the inlet cabinet first and then the line cabinets in
				// response order; a null inlet from GetPowerCabinet is still added.
				electricalPanel.Cabinets.Clear();
				electricalPanel.Cabinets.Add(inletPowerCabinet);

				foreach (PowerCabinet linePowerCabinet in linePowerCabinets)
				{
					electricalPanel.Cabinets.Add(linePowerCabinet);
				}
			}
		}

		/// <summary>
		/// Shared by every call: GetPowerCabinet writes this model's unit each time, while each
		/// product it builds gets its own ProductModel.
		/// </summary>
		private static readonly ProductModel CabinetModel =
			new ProductModel()
			{
				Id = 1,
				Name = "Cabinet Model",
				Localizations =
					new System.Collections.Generic.List<ProductModelLocalization>()
					{
						new ProductModelLocalization()
						{
							// Captured once when the type is initialized, so a later culture
							// change does not update this tag.
							LanguageTag = CultureInfo.CurrentCulture.TwoLetterISOLanguageName,
						}
					}
			};

		/// <summary>
		/// Example: 40 Mm9 modules with a 0.25 reserve give ceil(40 × 1.25) = 50 active modules,
		/// ceil(50 / 48) = 2 rails and 50 / 2 = 25 for ActiModulesNumber. That last value uses
		/// integer division, so 51 would also give 25. The 250 A and 630 A outputs add a fixed
		/// reserve count to the device count rather than a fraction.
		/// </summary>
		private static NkuRequest GetNkuRequest(IElectricalPanel electricalPanel, PowerElectricalPanelType powerElectricalPanelType, INkuController nkuController)
		{
			var electricalPanelDevices = electricalPanel.Devices;
			int activeInModules = (int)Math.Ceiling(electricalPanelDevices.GetAllModulesNumber(Model.Interfaces.Enums.Devices.ModuleType.Mm9) * (1 + electricalPanel.PowerElectricalPanel.PowerCabinetSettings.ModulesMm9Reserve));
			int output250 = electricalPanelDevices.GetAllModulesNumber(Model.Interfaces.Enums.Devices.ModuleType.Amp250) + electricalPanel.PowerElectricalPanel.PowerCabinetSettings.ModulesAmp250Reserve;
			int output630 = electricalPanelDevices.GetAllModulesNumber(Model.Interfaces.Enums.Devices.ModuleType.Amp630) + electricalPanel.PowerElectricalPanel.PowerCabinetSettings.ModulesAmp630Reserve;
			int actiRailNumber = CabinetManager.GetNumberOfRails(activeInModules);

			NkuRequest request = new NkuRequest()

			{
				PanelType = GetPanelType(nkuController, powerElectricalPanelType),
				AutomationDegree = GetAutomationDegree(nkuController, electricalPanel),
				InputConnectionType = GetInputConnectionType(nkuController, electricalPanel),
				InputsNumber = GetInputsNumber(nkuController),

				CurrentValue = GetBusCurrent(electricalPanel),

				Output250Amount = output250,
				Output630Amount = output630,
				HighCurrentOutputs = GetHighCurrentOutputs(electricalPanel),

				//One rail = 48 modules
				ActiRailNumber = actiRailNumber,

				SectionsRelation = GetSectionsRelation(nkuController, electricalPanel),

				ActiModulesNumber = activeInModules / 2,
				IsPragmaMini = GetIsPragmaMini(electricalPanel),
				CableBayDimension = GetCableBayDimension(electricalPanel),
				IsDoubleSections = GetIsDoubleSections(electricalPanel)
			};

			return request;
		}

		/// <summary>
		/// Keys are the code segment of a cabinet label; GroupMini shares the Group name. With
		/// indexer initializers, a repeated key overwrites the earlier value instead of throwing.
		/// </summary>
		private static readonly System.Collections.Generic.Dictionary<string, string> PanelNames = new System.Collections.Generic.Dictionary<string, string>()
		{
			[NkuCodes.Distribution] = NkuNames.Distribution,
			[NkuCodes.Group] = NkuNames.Group,
			[NkuCodes.GroupMini] = NkuNames.Group,
			[NkuCodes.GroupDistribution] = NkuNames.GroupDistribution,
			[NkuCodes.Input_Bus] = NkuNames.Input_Bus,
			[NkuCodes.Input_Cable] = NkuNames.Input_Cable,
			[NkuCodes.InputDistribution] = NkuNames.InputDistribution,
			[NkuCodes.InputLine_Bus] = NkuNames.InputLine_Bus,
			[NkuCodes.InputLine_Cable] = NkuNames.InputLine_Cable,
			[NkuCodes.InputSection_Bus] = NkuNames.InputSection_Bus,
			[NkuCodes.InputSection_Cable] = NkuNames.InputSection_Cable,
			[NkuCodes.Line] = NkuNames.Line,
			[NkuCodes.Section] = NkuNames.Section,
			[NkuCodes.Section_Bus] = NkuNames.Section_Bus,
			[NkuCodes.Section_Cable] = NkuNames.Section_Cable
		};

		/// <summary>
		/// Returns null when no catalogue panel type carries the mapped name, and the request is
		/// sent with that null.
		/// </summary>
		private static PanelType GetPanelType(INkuController nkuController, PowerElectricalPanelType powerElectricalPanelType)
		{
			string panelTypeName = GetPanelTypeName(powerElectricalPanelType);
			var panelType = nkuController.GetAllPanelTypes().FirstOrDefault(n => n.Name == panelTypeName);

			return panelType;
		}

		/// <summary>
		/// Three panel types share one selector name; any other enum value throws.
		/// </summary>
		private static string GetPanelTypeName(PowerElectricalPanelType powerElectricalPanelType)
		{
			switch (powerElectricalPanelType)
			{
				case PowerElectricalPanelType.MainDistributionPanel:
					return "MainPanel";

				case PowerElectricalPanelType.InputDistributionPanel:
					return "InletDistributionPanel";

				case PowerElectricalPanelType.DistributionPanel:
				case PowerElectricalPanelType.GroupPanel125:
				case PowerElectricalPanelType.GroupPanel63:
					return "EndDistributionPanel";

				default:
					throw new ArgumentOutOfRangeException(nameof(powerElectricalPanelType), powerElectricalPanelType, null);
			}
		}

		private static AutomationDegree GetAutomationDegree(INkuController nkuController, IElectricalPanel electricalPanel)
		{
			System.Collections.Generic.IEnumerable<AutomationDegree> allAutomationDegrees = nkuController.GetAllAutomationDegrees();
			string autoDegreeName = GetAutomationDegreeName(electricalPanel);
			return allAutomationDegrees.FirstOrDefault(x => x.Name == autoDegreeName);
		}

		/// <summary>
		/// A missing smart panel, no automation and technical accounting all map to degree "1"; an
		/// undefined enum value falls through to the throw.
		/// </summary>
		private static string GetAutomationDegreeName(IElectricalPanel electricalPanel)
		{
			switch (electricalPanel.SmartPanel?.SmartPanelAutomationDegree)
			{
				case null:
				case SmartPanelAutomationDegree.None:
				case SmartPanelAutomationDegree.TechnicalAccounting:
					return "1";

				case SmartPanelAutomationDegree.TechnicalAccountingStatus:
					return "2";

				case SmartPanelAutomationDegree.TechnicalAccountingStatusControl:
					return "3";
			}

			throw new ArgumentOutOfRangeException();
		}

		/// <summary>
		/// Anything other than Busway, including null settings, selects the "Wire" connection type.
		/// </summary>
		private static InputConnectionType GetInputConnectionType(INkuController nkuController, IElectricalPanel electricalPanel)
		{
			CabinetPowerConnection? cabinetPowerConnection = electricalPanel.PowerElectricalPanel.PowerCabinetSettings?.CabinetPowerConnection;

			return cabinetPowerConnection == CabinetPowerConnection.Busway
				       ? nkuController.GetAllInputConnectionTypes()
					       .FirstOrDefault(x => x.Name == "Busbar")
				       : nkuController.GetAllInputConnectionTypes()
					       .FirstOrDefault(x => x.Name == "Wire");
		}

		private static InputsNumber GetInputsNumber(INkuController nkuController)
		{
			return nkuController.GetAllInputsNumber().FirstOrDefault(x => x.Name == "One");
		}

		/// <summary>
		/// DevicesMaxCurrent, or 0 without a power panel, is passed through
		/// CurrentsHelper.GetValidCurrent and then raised to the mode's MinCurrent. For example, a
		/// result of 160 under the input distribution mode becomes 250.
		/// </summary>
		public static int GetBusCurrent(IElectricalPanel electricalPanel)
		{
			IPowerElectricalPanel powerElectricalPanel = electricalPanel.PowerElectricalPanel;
			var devicesMaxCurrent = powerElectricalPanel?.DevicesMaxCurrent ?? 0;
			var busCurrent = CurrentsHelper.GetValidCurrent(devicesMaxCurrent);

			var modeMinCurrent = electricalPanel.CabinetSettings.PowerCabinetMode?.MinCurrent ?? 0;
			if (busCurrent < modeMinCurrent)
				busCurrent = modeMinCurrent;

			return busCurrent;
		}

		private static SectionsRelation GetSectionsRelation(INkuController nkuController, IElectricalPanel electricalPanel)
		{
			return nkuController.GetAllSectionsRelation().FirstOrDefault(x => x.Name == "Neighbor");
		}

		/// <summary>
		/// Returns false for every panel, so the request never marks the panel as the mini variant.
		/// </summary>
		private static bool GetIsPragmaMini(IElectricalPanel electricalPanel)
		{
			return false;
		}

		/// <summary>
		/// Returns false for every panel.
		/// </summary>
		private static bool GetIsDoubleSections(IElectricalPanel electricalPanel)
		{
			return false;
		}

		/// <summary>
		/// Always sends an empty list of high-current outputs.
		/// </summary>
		private static System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>> GetHighCurrentOutputs(IElectricalPanel electricalPanel)
		{
			return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, int>>();
		}

		/// <summary>
		/// Always sends a default Dimension for the cable bay.
		/// </summary>
		private static Dimension GetCableBayDimension(IElectricalPanel electricalPanel)
		{
			return new Dimension();
		}

		/// <summary>
		/// Throws on a null cabinet and returns null when the first dimension is null; an empty
		/// PanelDimensions throws in ElementAt(0).
		/// </summary>
		private static PowerCabinet GetPowerCabinet(Cabinet cabinet)
		{
			if (cabinet == null)
				throw new NullReferenceException(nameof(cabinet));

			Dimension nkuDimension = cabinet.PanelDimensions.ElementAt(0).Dimension;

			if (nkuDimension == null)
				return null;

			CabinetModel.CurrentProductLocalization.Unit = Resources.Common.Units.pcs;

			var cultureInfoTwoLetterName = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

			Model.Interfaces.Devices.IProduct product =
				new Product()
				{
					Type = cabinet.Frame.Name,
					PartNr = cabinet.Label,
					Depth = nkuDimension.Depth,
					Height = nkuDimension.Height,
					Width = nkuDimension.Width,
					Localizations =
						new System.Collections.Generic.List<ProductLocalization>()
						{
							new ProductLocalization()
							{
								// The culture is read on each call, unlike the tag fixed in
								// CabinetModel.
								LanguageTag = cultureInfoTwoLetterName,
								Name = GetCabinetName(cabinet),
							}
						},
					ProductModel = new ProductModel()
					               {
						               Localizations =
							               new System.Collections.Generic.List<ProductModelLocalization>()
							               {
								               new ProductModelLocalization()
								               {
									               LanguageTag = cultureInfoTwoLetterName,
									               Unit = Resources.Common.Units.pcs,
								               }
							               }
					               }
				};

			// GetCabinetCurrent throws for cabinet subtypes other than inlet, line and sectional,
			// so the result is only built for those.
			PowerCabinet powerCabinet =
				new PowerCabinet()
				{
					BusCurrent = GetCabinetCurrent(cabinet).Value,
					Product = product
				};

			return powerCabinet;
		}

		/// <summary>
		/// Order matters: SetPowerCabinetMode takes the last entry that covers the current, so
		/// entries run from the largest MaxCurrent (3200) down to the smallest (63). The mode's
		/// MinCurrent also becomes the floor in GetBusCurrent.
		/// </summary>
		public static System.Collections.ObjectModel.ObservableCollection<PowerCabinetMode> PowerCabinetModes =
			new System.Collections.ObjectModel.ObservableCollection<PowerCabinetMode>
			{
				new PowerCabinetMode(PowerElectricalPanelType.MainDistributionPanel, NkuModes.MainDistributionBoard)
				{
					MinCurrent = 630,
					MaxCurrent = 3200,
					Models =
					{
						NkuTypes.SE_Prisma_Plus_P
					},
					BusOrCable = true
				},

				new PowerCabinetMode(PowerElectricalPanelType.InputDistributionPanel, NkuModes.InputDistributionPanel)
				{
					MinCurrent = 250,
					MaxCurrent = 630,
					Models =
					{
						NkuTypes.SE_Prisma_Plus_P,
						NkuTypes.SE_Prisma_Plus_G
					},
					AutomaticReserveEntry = true
				},

				new PowerCabinetMode(PowerElectricalPanelType.DistributionPanel, NkuModes.DistributionPanel)
				{
					MinCurrent = 250,
					MaxCurrent = 630,
					Models =
					{
						NkuTypes.SE_Prisma_Plus_G
					},
					FloorOrWall = true
				},

				new PowerCabinetMode(PowerElectricalPanelType.GroupPanel125, NkuModes.GroupPanel125)
				{
					MinCurrent = 125,
					MaxCurrent = 125,
					Models =
					{
						NkuTypes.SE_Prisma_Pack
					}
				},

				new PowerCabinetMode(PowerElectricalPanelType.GroupPanel63, NkuModes.GroupPanel63)
				{
					MinCurrent = 63,
					MaxCurrent = 63,
					Models =
					{
						NkuTypes.SE_Pragma,
						NkuTypes.SE_Pragma_Mini
					},
					SurfaceOrFlush = true
				},
			};

		public static void SetPowerCabinetMode(IElectricalPanel electricalPanel)
		{
			if (electricalPanel == null)
				return;

			double busCurrent = electricalPanel.PowerElectricalPanel.DevicesMaxCurrent;

			// An existing mode is kept unless its MaxCurrent is below the devices' current, so an
			// oversized mode stays. A mode that is not a PowerCabinetMode is also kept.
			if (electricalPanel.CabinetSettings.PowerCabinetMode == null || (electricalPanel.CabinetSettings.PowerCabinetMode is PowerCabinetMode mode && mode.MaxCurrent < busCurrent))
			{
				// Find the last mode that covers the required current:
				PowerCabinetMode currents = PowerCabinetModes.LastOrDefault(n => n.MaxCurrent >= busCurrent)
				                            ?? PowerCabinetModes.OrderByDescending(n => n.MaxCurrent).FirstOrDefault(); // Take max mode from existing (hardcoded) set

				electricalPanel.CabinetSettings.PowerCabinetMode = currents;
			}
		}
	}
}
