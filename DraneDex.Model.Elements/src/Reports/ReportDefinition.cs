/*
 * Holds one owner's report settings, namely the symbols and the sheet field sizes, together with
 * the report made from them. Setting Report raises notices for both Report and IsCreated, because
 * IsCreated only checks Report for null. DeleteReport clears the report through that same setter,
 * so listeners see the change.
 */
using DraneDex.Helpers.Common;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.Model.Interfaces.Enums.Reports;
using DraneDex.Model.Interfaces.Reports;

namespace DraneDex.Model.Elements.Reports
{
    /// <summary>
    /// Settings of one owner's report (symbols, sheet fields) and the report made from them.
    /// </summary>
    public class ReportDefinition : NotifyPropertyChanged, IReportDefinition
    {
        /// <summary>
        /// Words a default sheet symbol's name must hold.
        /// </summary>
        public static readonly string[] FirstA3FilterStrings = { "A3", "First" };
        /// <summary>
        /// The same kind of word filter, for the symbol of the sheets after the first.
        /// </summary>
        public static readonly string[] NextA3FilterStrings = { "A3", "Next" };
        /// <summary>
        /// The filter for schedule specification symbols needs only one word.
        /// </summary>
        public static readonly string[] SchedulesSpecFilterStrings = { "Spec" };

        private IReport _report;

        public ReportDefinition(IElement owner, ReportType reportType, Direction direction)
        {
            Owner = owner;
            ReportType = reportType;
            Direction = direction;
            // Title starts as the owner's name, or null when there is no owner.
            Title = owner?.Name;
            // Both sheet field sizes start as all-zero Size values, so they are not null right
            // after construction.
            FirstSheetFields = new Size(0, 0, 0, 0);
            NextSheetFields = new Size(0, 0, 0, 0);
        }

        public string Title { get; set; }
        public IElement Owner { get; }
        public ReportType ReportType { get; }
        public Direction Direction { get; }

        public IReport Report
        {
            get => _report;
            set
            {
                // There is no comparison with the old value, so assigning the same report again
                // still raises both notices.
                _report = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsCreated));
            }
        }

        public bool IsCreated => Report != null;

        public IRevitSymbol HeaderSymbol { get; set; }
        public IRevitSymbol DataSymbol { get; set; }
        public IRevitSymbol FirstSheetSymbol { get; set; }
        public IRevitSymbol NextSheetSymbol { get; set; }
        public ISize FirstSheetFields { get; set; }
        public ISize NextSheetFields { get; set; }
        public bool UpdateItemPositions { get; set; }

        public void DeleteReport() => Report = null;
    }
}
