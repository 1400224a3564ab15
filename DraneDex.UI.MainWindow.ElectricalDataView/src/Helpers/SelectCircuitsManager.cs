/*
 * Collects the circuits a data grid's selection refers to, one per row, sorted by name with
 * StringWithNumbersComparer so numbering follows that order. Cells are mapped to their row items,
 * ElementComparer removes duplicates from several cells in one row, and the result is sorted.
 * GetSelectedOrAllCircuits uses every circuit in the grid when at most one cell is selected. Each
 * method logs an exception and returns an empty list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Helpers.Views;
using DraneDex.Model.Elements.Comparers;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Helpers
{
    public static class SelectCircuitsManager
    {
        public static List<IElectricalCircuit> GetSelectedCircuits(DataGrid dataGrid)
        {
            List<IElectricalCircuit> result;
            try
            {
                // The direct cast throws for a row item that is not a circuit, sending the whole
                // call to the catch and an empty result.
                result = dataGrid.SelectedCells
                    .Select(n => (IElectricalCircuit) n.Item)
                    .Distinct(new ElementComparer())
                    .OrderBy(n => n.Name, new StringWithNumbersComparer(true)).OfType<IElectricalCircuit>()
                    .ToList();
            }
            catch (Exception e)
            {
                Logger.Error(e);
                result = new List<IElectricalCircuit>();
            }
            return result;
        }


        public static List<IElectricalCircuit> GetSelectedOrAllCircuits(DataGridCell cell)
        {
            try
            {
                // GetParent locates the DataGrid holding the cell, so the selection rule below
                // applies to that grid.
                var dataGrid = cell.GetParent<DataGrid>();
                return GetSelectedOrAllCircuits(dataGrid);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return new List<IElectricalCircuit>();
            }
        }

        public static List<IElectricalCircuit> GetSelectedOrAllCircuits(DataGrid dataGrid)
        {
            List<IElectricalCircuit> result;
            try
            {
                // One selected cell counts as no selection, so clicking a single cell acts on the
                // whole grid.
                if (dataGrid.SelectedCells.Count > 1)
                {
                    result = dataGrid.SelectedCells
                        .Select(n => (IElectricalCircuit) n.Item)
                        .Distinct(new ElementComparer())
                        .OrderBy(n => n.Name, new StringWithNumbersComparer(true)).OfType<IElectricalCircuit>()
                        .ToList();
                }
                else
                {
                    // OfType skips grid items that are not circuits instead of failing on them.
                    result = dataGrid.Items.OfType<IElectricalCircuit>()
                        .OrderBy(n => n.Name, new StringWithNumbersComparer(true))
                        .ToList();
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);
                result = new List<IElectricalCircuit>();
            }
            return result;
        }
    }
}
