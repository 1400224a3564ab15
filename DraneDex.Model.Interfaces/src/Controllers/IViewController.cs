/*
 * Contract with a single read-write property holding the ViewContent that is current.
 */
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Reports;
using DraneDex.ServicePrograms.Logger;
using System.Security.Cryptography;
using System.Windows;
using DraneDex.Model.Interfaces.Enums;
using Window = System.Windows.Window;

namespace DraneDex.Model.Interfaces.Controllers
{
    public interface IViewController
    {
        /// <summary>
        /// Current IViewContent.
        /// </summary>
        ViewContent CurrentViewContent
        {
            get;
            set;
        }
    }
}
