using System;

// ReSharper disable once CheckNamespace
namespace DraneDex.Helpers.Common.Annotations;
/// <summary>
/// Indicates that the marked method is used to notify that some property value changed.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class NotifyPropertyChangedInvocatorAttribute : System.Attribute {
}
