using DraneDex.Model.Elements.Reports;
using DraneDex.Model.Interfaces.Reports;
using System.Collections.Generic;
using System.Linq;

namespace DraneDex.Controllers.NonRevit
{
    /// <summary>
    /// Report director for running without the host. Navigation calls only close the main window,
    /// and Excel export and refresh do nothing.
    /// </summary>
    public class NonRevitReportDirector : AbstractReportDirector
    {
        /// <summary> Перейти к специфкации </summary>
        public override void GoToSchedule(IReportDefinition reportDefinition)
        {
            // The schedule cannot be shown here, so the only visible effect is that the main
            // window closes.
            SytaDorController.CloseMainWindowAction();
        }

        /// <summary> Вывести спецификацию в Excel </summary>
        /// <param name="reportDefinition"></param>
        public override void ConvertToExcel(IReportDefinition reportDefinition) { }
        /// <summary> Вывести спецификацию в Excel </summary>
        /// <param name="reportDefinition"></param>
        public override void ConvertToExcel(IEnumerable<IReportDefinition> reportDefinition) { }

        /// <summary> Создать ведомость </summary>
        /// <param name="reportDefinition">Определение ведомости, которое требуется перенести в ведомость</param>
        public override void CreateReport(IReportDefinition reportDefinition)
        {
            // Attaches an in-memory Report. Any report the definition already held is replaced.
            reportDefinition.Report = new Report(reportDefinition);
        }

        /// <summary> Удалить ведомость </summary>
        /// <param name="reportDefinition">Определение ведомости, которое требуется удалить в ведомость</param>
        public override void DeleteReport(IReportDefinition reportDefinition)
        {
            // Removal is left to the definition itself, so this director keeps no report list of
            // its own.
            reportDefinition.DeleteReport();
        }
        /// <summary> Открыть ведомость </summary>
        /// <param name="sheetId">Идентификатор вида, который требуется перенести на лист. Для файла данный параметр игнорируется</param>
        public override void OpenReport(int sheetId)
        {
            // sheetId is ignored; every OpenReport overload only closes the main window.
            SytaDorController.CloseMainWindowAction();
        }

        /// <summary> Открыть ведомость реестра нагрузок </summary>
        public override void OpenReport(IReportDefinition reportDefinition)
        {
            SytaDorController.CloseMainWindowAction();
        }

        /// <summary> Обновить ведомость </summary>
        /// <param name="reportDefinition">Определение ведомости, которое требуется перенести в ведомость</param>
        public override void RefreshReport(IReportDefinition reportDefinition)
        {
        }

        /// <summary> Задать типоразмеры ведомости </summary>
        /// <param name="reportDefinition">Определение ведомости, которое требуется перенести в ведомость</param>
        /// <param name="settingReportDefinition">Выбранное определение ведомости, содержащее типоразмеры</param>
        public override void SetReportSymbols(IReportDefinition reportDefinition, IReportDefinition settingReportDefinition)
        {
            // Symbols are matched by Id against the loaded header families. A null settings
            // definition or symbol yields null, which clears the header symbol.
            reportDefinition.HeaderSymbol =
                SytaDorController.RevitFamiliesData.ScheduleReportHeaderFamilies.SelectMany(n => n.RevitSymbols).FirstOrDefault(n => n.Id == settingReportDefinition?.HeaderSymbol?.Id);
            // Same lookup against the data families; if no Id matches, DataSymbol becomes null.
            reportDefinition.DataSymbol =
                SytaDorController.RevitFamiliesData.ScheduleReportDataFamilies.SelectMany(n => n.RevitSymbols).FirstOrDefault(n => n.Id == settingReportDefinition?.DataSymbol?.Id);
        }

        /// <summary> Получить таблицу </summary>
        public override System.Data.DataTable GetScheduleDataTable(IReportDefinition reportDefinition)
        {
            // Every definition gets the same sample table, whatever it asks for.
            return CreateDataTable(TestSchedules.Schedule1);
        }
    }
}
