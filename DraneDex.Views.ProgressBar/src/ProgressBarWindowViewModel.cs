/*
 * View model that starts the window topmost, lets a command flip that state and keeps the tooltip
 * text matched to it.
 */
using System.Windows.Input;

using DraneDex.Helpers.Common;
using DraneDex.Resources.Common.UserInterface;

namespace DraneDex.Views.ProgressBar
{
   public class ProgressBarWindowViewModel : NotifyPropertyChanged
   {
      private bool _topmost;
      private string _topmostToolTip;

      public ProgressBarWindowViewModel() => Topmost = true;

      #region Properties
		public bool Topmost
		{
			get => _topmost;
			set
			{
				_topmost = value;
				OnPropertyChanged(nameof(Topmost));
				// The tooltip names what the command would do next: the Off text while topmost,
				// the On text otherwise.
				TopmostToolTip = Topmost ? Dictionary.TopmostOff : Dictionary.TopmostOn;
			}
		}


		#region >> SetTopmostCommand
		public string TopmostToolTip
		{
			get => _topmostToolTip;
			set
			{
				if (value == _topmostToolTip) return;
				_topmostToolTip = value;
				OnPropertyChanged(nameof(TopmostToolTip));
			}
		}
		/// <summary>
		/// A new handler is built on each read of this property.
		/// </summary>
		public ICommand SetTopmostCommand => new CommandHandler
		{
			CanExecuteFunc = () => true,
			CommandAction = () => Topmost = !Topmost
		};
		#endregion << SetTopmostCommand

		#endregion Properties
	}
}
