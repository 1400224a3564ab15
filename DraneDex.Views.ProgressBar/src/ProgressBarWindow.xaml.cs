/*
 * Progress window whose closing clears ProgressBarController.IsCanceled, so a cancel request does
 * not outlive the window.
 */
using System.Windows;

namespace DraneDex.Views.ProgressBar
{
   /// <summary>
   /// Interaction logic for ProgressBarWindow.xaml
   /// </summary>
   public partial class ProgressBarWindow
   {
      internal ProgressBarWindow()
      {
         InitializeComponent();

			Closed += (o, e) => { ProgressBarController.IsCanceled = false; };
      }
   }
}
