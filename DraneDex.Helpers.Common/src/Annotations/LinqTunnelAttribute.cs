using System;

// ReSharper disable once CheckNamespace
namespace DraneDex.Helpers.Common.Annotations;
/// <summary>
/// Indicates that the marked method returns an input data. It was usually used for Linq-methods.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class LinqTunnelAttribute : System.Attribute {
}

/// <summary>
/// Indicates that the marked parameter not iterated with IEnumerable.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter)]
public sealed class NoEnumerationAttribute : System.Attribute {
}

/// <summary>
/// Indicates that the marked parameter is a regular expression pattern.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter)]
public sealed class RegexPatternAttribute : System.Attribute {
}
