/*
 * Hosts a Revit PreviewControl for a sheet view as a WPF control and zooms it to fit once loaded.
 * The control lives in a static field, so only one preview exists across all instances: each new
 * view disposes the previous one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.RevitManagers.Views
{
    public class PreviewController : IPreviewController, IDisposable
    {
        private static PreviewControl _previewControl = null;

        public Control CreateView(int viewId)
        {
            var viewElementId = new ElementId(viewId);
            if (!(DocumentController.Document.GetElement(viewElementId) is ViewSheet viewSheet)) return null;

            _previewControl?.Dispose();
            _previewControl = new PreviewControl(DocumentController.Document, viewElementId)
            {
                BorderThickness = new Thickness(0)
            };

            // Zooming is deferred to the Loaded event, and failures are logged instead of escaping
            // the event handler.
            _previewControl.Loaded += (sender, args) =>
            {
                try
                {
                    _previewControl?.UIView?.ZoomToFit();
                }
                catch (Exception exception)
                {
                    Logger.Error(exception);
                }
            };
            return _previewControl;
        }

        public void Dispose()
        {
            _previewControl?.Dispose();
            _previewControl = null;
        }
    }
}
