/*
 * Disposable contract that builds a WPF Control for the view whose integer id is passed.
 */
using System;
using System.Windows.Controls;

namespace DraneDex.Model.Interfaces.Controllers
{
    public interface IPreviewController : IDisposable
    {
        Control CreateView(int viewId);
    }
}
