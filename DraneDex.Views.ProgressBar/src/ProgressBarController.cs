/*
 * Keeps the state of up to three progress bars in static members and runs their window on a
 * separate UI thread. Every state change is announced through the ProgressBarPropertyChanged
 * event, which names the changed property rather than carrying its value. A ShowProgressBarN call
 * creates the window on first use and waits for it, then sets that bar's flags, maximum and start
 * value. NextStepN, ResetProgressBarN and FinishN move the value, and the Value setters derive a
 * percentage and counter text from it. Hiding the last visible bar closes the window and resets
 * all state, so a later Show call starts a new window thread.
 */
using System;
using System.Threading;
using System.Windows.Threading;

using DraneDex.Resources.Common.UserInterface;

namespace DraneDex.Views.ProgressBar
{
   /// <summary>
   /// Controls the progress bar window
   /// </summary>
   public class ProgressBarController
   {
      /// <summary>
      /// Static event with a null sender, raised synchronously by every property setter below on
      /// whatever thread made the change.
      /// </summary>
      internal static event ProgressBarPropertyChanged ProgressBarPropertyChanged;

      protected static void OnPropertyChanged(ProgressBarChangedProperty changedProperty) => ProgressBarPropertyChanged?.Invoke(null, new ProgressBarPropertyChangedArgs(changedProperty));

      private static Dispatcher _progressBarDispatcher;
      private static System.Windows.Window _progressBarWindow;
      /// <summary>
      /// True from the moment Show starts the thread until Close, so a second window thread is not
      /// started while the first is still creating its window.
      /// </summary>
      private static bool _progressBarIsShown;

      private static string ProgressBarIsNotVisibleExceptionMessage => "ProgressBarWindow is not visible.";

      private static bool _counter1;
      private static bool _counter2;
      private static bool _counter3;
      private static string _counterValue1;
      private static string _counterValue2;
      private static string _counterValue3;
      private static string _description1;
      private static string _description2;
      private static string _description3;
      private static bool _progressBar3;
      private static bool _progressBar2;
      private static bool _progressBar1;
      private static double _progressValue1;
      private static double _progressValue2;
      private static double _progressValue3;
      private static int _value1;
      private static int _value2;
      private static int _value3;
      private static string _title;

      /// <summary>
      /// When false, the ShowProgressBarN calls return without creating a window, but the other
      /// public methods still change state and raise events.
      /// </summary>
      public static bool ShowProgressBar { get; set; } = true;

      /// <summary>
      /// Private and empty, so the class is used only through its static members.
      /// </summary>
      private ProgressBarController()
      {

      }

      /// <summary>
      /// The calling thread returns at once while the window gets its own STA thread, which WPF
      /// requires for windows.
      /// </summary>
      private static void Show()
      {
         Thread t = new Thread(() =>
         {
            // Captured on the new thread before the window exists, so Close can marshal the
            // window's shutdown onto this thread.
            _progressBarDispatcher = Dispatcher.CurrentDispatcher;

            _progressBarWindow = new ProgressBarWindow();
            // ShowDialog blocks this thread in the window's own message loop until the window
            // closes.
            _progressBarWindow.ShowDialog();

            Dispatcher.Run();
         });

         // Set on the calling thread before the new thread has run, so _progressBarWindow may
         // still be null when Show returns; CheckWindowIsShown waits for it.
         _progressBarIsShown = true;

         t.SetApartmentState(ApartmentState.STA);
         t.Start();
      }

      // Public methods
      //---------------------------------
      public static void ShowProgressBar1(int maxValue, string startDescription, bool counter = true, int startValue = 0)
      {
         if (!ShowProgressBar) return;

         ShowProgressBar1(maxValue, counter, startValue);

         Description1 = startDescription;
      }

      public static void ShowProgressBar1(int maxValue, bool counter = true, int startValue = 0)
      {
         if (!ShowProgressBar) return;

         CheckWindowIsShown();

         ProgressBar1 = true;
         // Counter1 and MaxValue1 are set before Value1 because the Value1 setter reads both to
         // compute the percentage and counter text.
         Counter1 = counter;
         MaxValue1 = maxValue;
         Value1 = startValue;
      }

      public static void ShowProgressBar2(int maxValue, string startDescription, bool counter = true, int startValue = 0)
      {
         if (!ShowProgressBar) return;

         ShowProgressBar2(maxValue, counter, startValue);

         Description2 = startDescription;
      }

      public static void ShowProgressBar2(int maxValue, bool counter = true, int startValue = 0)
      {
         if (!ShowProgressBar) return;

         CheckWindowIsShown();

         ProgressBar2 = true;
         Counter2 = counter;
         MaxValue2 = maxValue;
         Value2 = startValue;
      }

      public static void ShowProgressBar3(int maxValue, string startDescription, bool counter = true, int startValue = 0)
      {
         if (!ShowProgressBar) return;

         ShowProgressBar3(maxValue, counter, startValue);

         Description3 = startDescription;
      }

      public static void ShowProgressBar3(int maxValue, bool counter = true, int startValue = 0)
      {
         if (!ShowProgressBar) return;

         CheckWindowIsShown();

         ProgressBar3 = true;
         Counter3 = counter;
         MaxValue3 = maxValue;
         Value3 = startValue;
      }

      private static void CheckWindowIsShown()
      {
         if (!_progressBarIsShown) Show();

         // Polls every 20 ms until the window thread has assigned _progressBarWindow, which
         // happens just before ShowDialog. The test is i > 3000, so it throws after 151 sleeps,
         // about 3 seconds.
         int i = 0;

         while (_progressBarWindow == null)
         {
            Thread.Sleep(20);
            i += 20;

            if (i > 3000 && _progressBarWindow == null) throw new InvalidOperationException(ProgressBarIsNotVisibleExceptionMessage);
         }

			// Raises a Title change after every successful wait, even when Title itself is
			// unchanged.
			OnPropertyChanged(ProgressBarChangedProperty.Title);
      }

      public static void HideProgressBar1()
      {
         ProgressBar1 = false;
         // With the default maxValue of 0 the existing MaxValue1 is kept, and only the description
         // and value are cleared.
         ResetProgressBar1();

         CheckAnyProgressBar();
      }

      public static void HideProgressBar2()
      {
         ProgressBar2 = false;
         ResetProgressBar2();

         CheckAnyProgressBar();
      }

      public static void HideProgressBar3()
      {
         ProgressBar3 = false;
         ResetProgressBar3();

         CheckAnyProgressBar();
      }

      private static void CheckAnyProgressBar()
      {
         // Hiding one of two visible bars leaves the window open.
         if (!ProgressBar1 && !ProgressBar2 && !ProgressBar3) Close();
      }

      public static void ResetProgressBar1(int maxValue = 0)
      {
         // A zero or negative maxValue keeps the previous maximum.
         if (maxValue > 0) MaxValue1 = maxValue;

         Description1 = null;
         Value1 = 0;
      }

      public static void ResetProgressBar2(int maxValue = 0)
      {
         if (maxValue > 0) MaxValue2 = maxValue;

         Description2 = null;
         Value2 = 0;
      }

      public static void ResetProgressBar3(int maxValue = 0)
      {
         if (maxValue > 0) MaxValue3 = maxValue;

         Description3 = null;
         Value3 = 0;
      }

      public static void NextStep1(string description = null)
      {
         // Checked before advancing, so a cancelled step leaves Value1 unchanged. A null
         // description clears the previous text because it is assigned unconditionally.
         if (IsCanceled) ThrowCancelException();

         Value1++;
         Description1 = description;
      }

      public static void NextStep2(string description = null)
      {
         if (IsCanceled) ThrowCancelException();

         Value2++;
         Description2 = description;
      }

      public static void NextStep3(string description = null)
      {
         if (IsCanceled) ThrowCancelException();

         Value3++;
         Description3 = description;
      }

      public static void Finish1()
      {
         // Counter1 is turned off first, so the Value1 = MaxValue1 assignment leaves CounterValue1
         // at its last text instead of rewriting it.
         Counter1 = false;
         Description1 = Dictionary.Done;

         Value1 = MaxValue1;
      }

      public static void Finish2()
      {
         Counter2 = false;

         Description2 = Dictionary.Done;
         Value2 = MaxValue2;
      }

      public static void Finish3()
      {
         Counter3 = false;

         Description3 = Dictionary.Done;
         Value3 = MaxValue3;
      }

      public static void Cancel()
      {
         // Only sets the flag; nothing stops until the worker next calls a NextStepN method.
         IsCanceled = true;
      }

      public static void Close()
      {
         // Invoke runs the window's Close on its own thread and waits for it, and InvokeShutdown
         // then stops that thread's dispatcher. Both are skipped when no window thread was
         // started.
         _progressBarDispatcher?.Invoke(() => { _progressBarWindow?.Close();});
         _progressBarDispatcher?.InvokeShutdown();

         _progressBarDispatcher = null;
         _progressBarWindow = null;

         _progressBarIsShown = false;
         
         // MaxValueN survive this reset because the per-bar resets are passed 0.
         Reset();
      }

      private static void Reset()
      {
         Title = null;
         IsCanceled = false;

         ProgressBar1 = false;
         ProgressBar2 = false;
         ProgressBar3 = false;

         ResetProgressBar1(0);
         ResetProgressBar2(0);
         ResetProgressBar3(0);

      }

      public static void ThrowCancelException()
      {
         // Cleared before throwing, so that once the exception is handled later NextStepN calls
         // proceed instead of throwing again.
         IsCanceled = false;
         throw new OperationCanceledException();
      }

      // ---------- >> Properties
      public static bool Counter1
      {
         get => _counter1;
         set
         {
            _counter1 = value;
            OnPropertyChanged(ProgressBarChangedProperty.Counter1);
         }
      }

      public static bool Counter2
      {
         get => _counter2;
         set
         {
            _counter2 = value;
            OnPropertyChanged(ProgressBarChangedProperty.Counter2);
         }
      }

      public static bool Counter3
      {
         get => _counter3;
         set
         {
            _counter3 = value;
            OnPropertyChanged(ProgressBarChangedProperty.Counter3);
         }
      }

      public static string CounterValue1
      {
         get => _counterValue1;
         set
         {
            _counterValue1 = value;
            OnPropertyChanged(ProgressBarChangedProperty.CounterValue1);
         }
      }

      public static string CounterValue2
      {
         get => _counterValue2;
         set
         {
            _counterValue2 = value;
            OnPropertyChanged(ProgressBarChangedProperty.CounterValue2);
         }
      }

      public static string CounterValue3
      {
         get => _counterValue3;
         set
         {
            _counterValue3 = value;
            OnPropertyChanged(ProgressBarChangedProperty.CounterValue3);
         }
      }

      public static string Description1
      {
         get => _description1;
         set
         {
            _description1 = value;
            OnPropertyChanged(ProgressBarChangedProperty.Description1);
         }
      }

      public static string Description2
      {
         get => _description2;
         set
         {
            _description2 = value;
            OnPropertyChanged(ProgressBarChangedProperty.Description2);
         }
      }

      public static string Description3
      {
         get => _description3;
         set
         {
            _description3 = value;
            OnPropertyChanged(ProgressBarChangedProperty.Description3);
         }
      }

      public static bool ProgressBar1
      {
         get => _progressBar1;
         set
         {
            _progressBar1 = value;
            OnPropertyChanged(ProgressBarChangedProperty.ProgressBar1);
         }
      }

      public static bool ProgressBar2
      {
         get => _progressBar2;
         set
         {
            _progressBar2 = value;
            OnPropertyChanged(ProgressBarChangedProperty.ProgressBar2);
         }
      }

      public static bool ProgressBar3
      {
         get => _progressBar3;
         set
         {
            _progressBar3 = value;
            OnPropertyChanged(ProgressBarChangedProperty.ProgressBar3);
         }
      }

      // ---- > PROGRESS VALUES
      public static double ProgressValue1
      {
         get => _progressValue1;
         set
         {
            _progressValue1 = value;
            OnPropertyChanged(ProgressBarChangedProperty.ProgressValue1);
         }
      }

      public static double ProgressValue2
      {
         get => _progressValue2;
         set
         {
            _progressValue2 = value;
            OnPropertyChanged(ProgressBarChangedProperty.ProgressValue2);
         }
      }

      public static double ProgressValue3
      {
         get => _progressValue3;
         set
         {
            _progressValue3 = value;
            OnPropertyChanged(ProgressBarChangedProperty.ProgressValue3);
         }
      }

      public static string Title
      {
         get => _title;
         set
         {
            _title = value;
            OnPropertyChanged(ProgressBarChangedProperty.Title);
         }
      }

      // - > VALUE

      public static int Value1
      {
         get => _value1;
         set
         {
            _value1 = value;

            // With a maximum of 0 only the raw value is stored, and the percentage and counter
            // text keep their earlier values; this avoids dividing by zero.
            if (MaxValue1 == 0) return;

            // The cast makes the division floating point: Value1 3 and MaxValue1 12 give 3 / 12.0
            // * 100 = 25.
            ProgressValue1 = Value1 / (double) MaxValue1 * 100;

            // With the same numbers the text is "3 / 12 : ".
            if (Counter1) CounterValue1 = $"{Value1} / {MaxValue1} : ";
         }
      }

      public static int Value2
      {
         get => _value2;
         set
         {
            _value2 = value;

            if (MaxValue2 == 0) return;

            ProgressValue2 = Value2 / (double) MaxValue2 * 100;

            if (Counter2) CounterValue2 = $"{Value2} / {MaxValue2} : ";
         }
      }

      public static int Value3
      {
         get => _value3;
         set
         {
            _value3 = value;

            if (MaxValue3 == 0) return;

            ProgressValue3 = Value3 / (double) MaxValue3 * 100;

            if (Counter3) CounterValue3 = $"{Value3} / {MaxValue3} : ";
         }
      }

      /// <summary>
      /// Unlike the other properties these raise no change event; they are visible only through the
      /// percentage and counter text.
      /// </summary>
      internal static int MaxValue1 { get; set; }

      internal static int MaxValue2 { get; set; }

      internal static int MaxValue3 { get; set; }

      /// <summary>
      /// Set by Cancel and cleared by ThrowCancelException, Reset and the window's Closed handler.
      /// </summary>
      public static bool IsCanceled { get; set; } = false;
   }

   /// <summary>
   /// One member for each event-raising property of ProgressBarController.
   /// </summary>
   public enum ProgressBarChangedProperty { Counter1, Counter2, Counter3, CounterValue1, CounterValue2, CounterValue3, Description1, Description2, Description3, ProgressBar1, ProgressBar2, ProgressBar3, ProgressValue1, ProgressValue2, ProgressValue3, Title }
   public delegate void ProgressBarPropertyChanged(object sender, ProgressBarPropertyChangedArgs args);

   /// <summary>
   /// NewValue names which property changed, not the value it changed to; that value is read from
   /// the static property.
   /// </summary>
   public class ProgressBarPropertyChangedArgs
   {
      public ProgressBarPropertyChangedArgs(ProgressBarChangedProperty newValue) => NewValue = newValue;
      public ProgressBarChangedProperty NewValue { get; }
   }
}
