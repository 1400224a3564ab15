namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;

    /// <summary>
    /// Indicates that the marked method is used to notify that some property value changed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
    }
}
