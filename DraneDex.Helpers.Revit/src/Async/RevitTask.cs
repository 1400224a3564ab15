using System;
using System.Threading.Tasks;
using Autodesk.Revit.UI;

namespace DraneDex.Helpers.Revit.Async
{
    /// <summary>
    /// Runs actions in Revit's API context from any thread: each action is queued, the external
    /// event is raised, and the returned task completes when Revit has run the action.
    /// Initialize must be called from an API context (start-up or a command) first.
    /// </summary>
    public static class RevitTask
    {
        private static readonly RevitTaskEventHandler Handler = new RevitTaskEventHandler();
        private static ExternalEvent _externalEvent;

        public static void Initialize(UIControlledApplication application) => CreateExternalEvent();

        public static void Initialize(UIApplication application) => CreateExternalEvent();

        public static Task RunAsync(Action action)
        {
            var taskCompletionSource = new TaskCompletionSource<object>();
            Handler.Enqueue(() =>
            {
                try
                {
                    action();
                    taskCompletionSource.SetResult(null);
                }
                catch (Exception exception)
                {
                    taskCompletionSource.SetException(exception);
                }
            });
            _externalEvent.Raise();
            return taskCompletionSource.Task;
        }

        private static void CreateExternalEvent()
            => _externalEvent ??= ExternalEvent.Create(Handler);
    }
}
