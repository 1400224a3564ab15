/*
 * Declares Razor and ASP.NET Web Pages attributes. Two of them apply at assembly level, may be
 * repeated, and each records one string. The others are markers without data for helper methods,
 * layout properties, and write methods and their parameters. Each string is taken in the
 * constructor and kept in a get-only property, so its value is fixed once the attribute is
 * applied.
 */
using System;

// ReSharper disable once CheckNamespace
namespace DraneDex.Helpers.Common.Annotations;
/// <summary>
/// ASP.NET Web Pages attribute. Adds an information about custom Namespace &lt;Name&gt; to an extension Razor namespace list (NotNull-property).
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
public sealed class RazorImportNamespaceAttribute : System.Attribute {
  /// <summary>
  /// Stores the name as given; the NotNull mark is only advisory, and no check is made.
  /// </summary>
  public RazorImportNamespaceAttribute([NotNull] string name) {
    this.Name = name;
  }

    [NotNull]
    public string Name { get; }
}

/// <summary>
/// ASP.NET Web Pages attribute. Adds an information about custom Keyword &lt;Directive&gt; to an extension Razor keyword list (NotNull-property).
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
public sealed class RazorDirectiveAttribute : System.Attribute {
  /// <summary>
  /// Follows the same pattern as the namespace attribute: the directive string is stored without a
  /// check.
  /// </summary>
  public RazorDirectiveAttribute([NotNull] string directive) {
    this.Directive = directive;
  }

    [NotNull]
    public string Directive { get; }
}

[AttributeUsage(AttributeTargets.Method)]
public sealed class RazorHelperCommonAttribute : System.Attribute {
}

[AttributeUsage(AttributeTargets.Property)]
public sealed class RazorLayoutAttribute : System.Attribute {
}

/// <summary>
/// ASP.NET Web Pages attribute. Indicates that Method with the attribute provides a raw output of text (WriteLiteralTo/WriteLiteral).
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class RazorWriteLiteralMethodAttribute : System.Attribute {
}

/// <summary>
/// ASP.NET Web Pages attribute. Indicates that Method with the attribute provides an expression output of text (WriteTo/Write).
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class RazorWriteMethodAttribute : System.Attribute {
}

/// <summary>
/// Parameter-only companion to the write-method markers; it carries no data.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter)]
public sealed class RazorWriteMethodParameterAttribute : System.Attribute {
}
