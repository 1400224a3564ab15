using System;

namespace DraneDex.UI.DeviceManager.Properties
{
    /// <summary>
    /// Marks the method that raises PropertyChanged for a property name (code-analysis hint only).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
