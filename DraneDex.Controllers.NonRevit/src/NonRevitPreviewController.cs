using DraneDex.Model.Interfaces.Controllers;
using System.Windows.Controls;

namespace DraneDex.Controllers.NonRevit
{
    /// <summary>
    /// Provides no preview outside the host.
    /// </summary>
    public class NonRevitPreviewController : IPreviewController
    {
        /// <summary> Создать вид для предпросмотра </summary>
        /// <param name="viewId">Идентификатор вида, который требуется перенести на лист. Для файла данный параметр игнорируется</param>
        /// <returns>Контрол с предпросмотром</returns>
        public Control CreateView(int viewId)
        {
            // Callers must handle a null control; viewId is ignored.
            return null;
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void Dispose() { }
    }
}
