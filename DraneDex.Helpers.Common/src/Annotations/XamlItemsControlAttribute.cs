/*
 * Declares two marker attributes without data, one limited to classes and one to properties.
 */
using System;

// ReSharper disable once CheckNamespace
namespace DraneDex.Helpers.Common.Annotations;
[AttributeUsage(AttributeTargets.Class)]
public sealed class XamlItemsControlAttribute : System.Attribute {
}

[AttributeUsage(AttributeTargets.Property)]
public sealed class XamlItemBindingOfItemsControlAttribute : System.Attribute {
}
