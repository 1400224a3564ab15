/*
 * Maintains a demand factor's rows as a chain of ranges, in which each row's MaxRange equals the
 * next row's MinRange, the first row starts at 0 and the last ends at positive infinity, while
 * rows are split, appended, removed or edited. AddNewItem and RemoveSelectedItem act on the row
 * selected in ByLoadAndQuantityViewModel and do nothing when that row isn't in the list. EditValue
 * is called from the view model's handler on the selected row and corrects that row and its
 * neighbour. The remove helpers move the selection before changing ranges, so the row being
 * dropped is unsubscribed first.
 */
using System.Linq;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical;

namespace DraneDex.UI.LoadClassifications.Views
{
    public static class ControllerDemandFactorValue
    {
        public static void AddNewItem(ByLoadAndQuantityViewModel viewModel)
        {
            var index = viewModel.DemandFactorValues.IndexOf(viewModel.SelectedDemandFactorValue);
            if (index < 0)
                return;
            // A selected row with a row after it is split in two; the last row instead gets a new
            // row appended.
            if (index + 1 < viewModel.DemandFactorValues.Count)
                AddItem(viewModel, index);
            else
                AddLastItem(viewModel);
        }

        private static void AddItem(ByLoadAndQuantityViewModel viewModel, int index)
        {
            var demandFactorValues = viewModel.DemandFactorValues;
            var previousItem = demandFactorValues[index];
            // Rows spanning less than two can't be split. For 10 to 20, medium is 15: a new row 10
            // to 15 is inserted in front and the selected row becomes 15 to 20. For 10 to 13 the
            // cast truncates 11.5 to 11, giving 10 to 11 and 11 to 13.
            if (previousItem.MaxRange - previousItem.MinRange < 2)
                return;
            var medium = (int) ((previousItem.MaxRange + previousItem.MinRange) / 2);
            var demandFactorValue =
                ElectricalElementCreator.CreateDemandFactorValue(previousItem.Factor,
                    previousItem.MinRange, medium);
            demandFactorValues.Insert(index, demandFactorValue);
            previousItem.MinRange = medium;
        }

        private static void AddLastItem(ByLoadAndQuantityViewModel viewModel)
        {
            var demandFactorValues = viewModel.DemandFactorValues;
            var previousItem = demandFactorValues.LastOrDefault();

            if (previousItem == null)
                return;
            // For a last row from 50 to infinity this appends 51 to infinity, shrinks the old row
            // to 50 to 51 and selects the new row, so the next add repeats from there.
            var demandFactorValue =
                ElectricalElementCreator.CreateDemandFactorValue(previousItem.Factor,
                    previousItem.MinRange + 1, double.PositiveInfinity);
            demandFactorValues.Add(demandFactorValue);
            previousItem.MaxRange = previousItem.MinRange + 1;
            viewModel.SelectedDemandFactorValue = demandFactorValues[demandFactorValues.Count - 1];
        }

        public static void RemoveSelectedItem(ByLoadAndQuantityViewModel viewModel)
        {
            var index = viewModel.DemandFactorValues.IndexOf(viewModel.SelectedDemandFactorValue);
            // A table keeps at least one row.
            if (index < 0 || viewModel.DemandFactorValues.Count < 2)
                return;
            if (index == 0)
                RemoveFristItem(viewModel, index);
            else if (index + 1 < viewModel.DemandFactorValues.Count)
                RemoveMiddleItem(viewModel, index);
            else
                RemoveLastItem(viewModel, index);
        }

        private static void RemoveFristItem(ByLoadAndQuantityViewModel viewModel, int index)
        {
            var demandFactorValues = viewModel.DemandFactorValues;
            // The next row takes over from 0 once the first row goes.
            viewModel.SelectedDemandFactorValue = viewModel.DemandFactorValues[index + 1];
            demandFactorValues[index + 1].MinRange = 0;
            demandFactorValues.RemoveAt(index);
        }

        private static void RemoveLastItem(ByLoadAndQuantityViewModel viewModel, int index)
        {
            var demandFactorValues = viewModel.DemandFactorValues;
            viewModel.SelectedDemandFactorValue = demandFactorValues[index - 1];
            demandFactorValues[index - 1].MaxRange = double.PositiveInfinity;
            demandFactorValues.RemoveAt(index);
        }

        private static void RemoveMiddleItem(ByLoadAndQuantityViewModel viewModel, int index)
        {
            var demandFactorValues = viewModel.DemandFactorValues;
            viewModel.SelectedDemandFactorValue = demandFactorValues[index - 1];
            // Rows 0 to 10, 10 to 20 and 20 to infinity become 0 to 20 and 20 to infinity when the
            // middle row is removed.
            demandFactorValues[index - 1].MaxRange = viewModel.DemandFactorValues[index + 1].MinRange;
            demandFactorValues.RemoveAt(index);
        }

        public static void EditValue(ByLoadAndQuantityViewModel viewModel, string propertyName)
        {
            var index = viewModel.DemandFactorValues.IndexOf(viewModel.SelectedDemandFactorValue);
            // Other properties, such as Factor, need no neighbour correction and fall through.
            switch (propertyName)
            {
                case nameof(IDemandFactorValue.MinRange):
                    // The first row is clamped before its predecessor is synced; for the first row
                    // the sync then returns at once.
                    CheckFirstMinRange(viewModel, index);
                    SetPreviousDemandFactor(viewModel, index);
                    break;
                case nameof(IDemandFactorValue.MaxRange):
                    CheckLastMaxRange(viewModel, index);
                    SetNextDemandFactor(viewModel, index);
                    break;
            }
        }

        private static void SetPreviousDemandFactor(ByLoadAndQuantityViewModel viewModel, int index)
        {
            if (index <= 0)
                return;
            var demandFactorValues = viewModel.DemandFactorValues;
            var itemDemandFactor = viewModel.SelectedDemandFactorValue;

            // Keeps the edited start at least one unit above the previous row's start; for index 1
            // that start is the first row's 0.
            if (index >= 1)
                if (itemDemandFactor.MinRange - demandFactorValues[index - 1].MinRange < 1)
                    itemDemandFactor.MinRange = demandFactorValues[index - 1].MinRange + 1;

            // With rows 0 to 10 and 10 to 20, setting the second row's start to 0 clamps it to 1,
            // and the first row becomes 0 to 1.
            demandFactorValues[index - 1].MaxRange = itemDemandFactor.MinRange;
        }

        private static void SetNextDemandFactor(ByLoadAndQuantityViewModel viewModel, int index)
        {
            var demandFactorValues = viewModel.DemandFactorValues;
            var itemDemandFactor = viewModel.SelectedDemandFactorValue;

            if (index + 1 >= demandFactorValues.Count)
                return;

            // With rows 0 to 10 and 10 to 20, setting the first row's end to 25 clamps it to 19
            // and the second becomes 19 to 20; when the next row ends at infinity, any finite end
            // passes.
            if (demandFactorValues[index + 1].MaxRange - itemDemandFactor.MaxRange < 1)
                itemDemandFactor.MaxRange = demandFactorValues[index + 1].MaxRange - 1;
            demandFactorValues[index + 1].MinRange = itemDemandFactor.MaxRange;
        }

        private static void CheckFirstMinRange(ByLoadAndQuantityViewModel viewModel, int index)
        {
            if (index > 0)
                return;
            var itemDemandFactor = viewModel.SelectedDemandFactorValue;
            // The first row must start at 0; values from 0 up to double.Epsilon are left as they
            // are.
            if (itemDemandFactor.MinRange > double.Epsilon || itemDemandFactor.MinRange < 0)
                itemDemandFactor.MinRange = 0;
        }

        private static void CheckLastMaxRange(ByLoadAndQuantityViewModel viewModel, int index)
        {
            if (index + 1 < viewModel.DemandFactorValues.Count)
                return;
            var itemDemandFactor = viewModel.SelectedDemandFactorValue;
            // Whatever is entered for the last row's end is replaced with positive infinity.
            if (!double.IsPositiveInfinity(itemDemandFactor.MaxRange))
                itemDemandFactor.MaxRange = double.PositiveInfinity;
        }
    }
}
