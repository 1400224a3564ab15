using System.Diagnostics;

namespace DraneDex.Helpers.Common
{
    public static class StackTraceHelper
    {
        /// <summary>
        /// The full name (type and method) of the method on top of the stack trace, the one that
        /// made it.
        /// </summary>
        public static string GetFirstMethodFullName(this StackTrace stackTrace)
        {
            var method = stackTrace.GetFrame(0)?.GetMethod();
            return method == null ? string.Empty : $"{method.DeclaringType?.FullName}.{method.Name}";
        }
    }
}
