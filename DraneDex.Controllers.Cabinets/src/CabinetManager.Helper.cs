/*
 * Turns a selector cabinet into display values: the current comes from whichever cabinet subtype
 * it is, and the name joins a label-based description with the first panel dimension.
 * GetCabinetName uses GetCabinetDescription, which looks up the label's code in PanelNames and
 * falls back to the low-voltage panel name.
 */
using System;
using System.Linq;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Resources.Common;
using DraneDex.Resources.Common.NkuSelector;
using NkuSelector.Context;
using NkuSelector.Helper;
using NkuSelector.Model;
using ICabinet = DraneDex.Model.Interfaces.Electrical.ICabinet;
using PowerCabinet = DraneDex.Model.Elements.Electrical.PowerCabinet;

namespace DraneDex.Controllers.Cabinets
{
	partial class CabinetManager
	{
		private static Current GetCabinetCurrent(Cabinet cabinet)
		{
			// Inlet cabinets hold their current on their Input; any subtype other than the three
			// listed throws.
			switch (cabinet)
			{
				case InletCabinet inletCabinet:
					return inletCabinet.Input.Current;
				case LineCabinet lineCabinet:
					return lineCabinet.Current;
				case SectionalCabinet sectionalCabinet:
					return sectionalCabinet.Current;
				default:
					throw new ArgumentOutOfRangeException(nameof(Cabinet), cabinet, "Message");
			}
		}

		private static string GetCabinetName(Cabinet cabinet)
		{
			// ElementAt(0) throws when PanelDimensions is empty.
			Dimension nkuDimension = cabinet.PanelDimensions.ElementAt(0).Dimension;

			string name = $"{GetCabinetDescription(cabinet.Label)} {nkuDimension.Height}x{nkuDimension.Width}x{nkuDimension.Depth}";
			return name;
		}

		public static string GetCabinetDescription(string panelPatnNr)
		{
			string[] splits = panelPatnNr.Split('-');
			// The second dash-separated segment is the lookup key, so "X-ABC-1" gives "ABC"; a
			// label without a dash throws IndexOutOfRangeException here.
			var panelType = splits[1];
			var exist = PanelNames.TryGetValue(panelType, out string description);

			return exist ? description : NkuNames.LowVoltagePanel;
		}
	}
}
