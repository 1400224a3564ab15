/*
 * Declares attributes that mark ASP.NET controls along with their data fields, methods and
 * properties. Those that take constructor arguments store them unchanged in get-only properties,
 * so each instance cannot change after it is created. The rest are empty markers.
 */
using System;

// ReSharper disable once CheckNamespace
namespace DraneDex.Helpers.Common.Annotations;
/// <summary>
/// AllowMultiple lets one class carry several pairs of tag name and control type.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class AspChildControlTypeAttribute : System.Attribute {
  /// <summary>
  /// Both arguments are stored without a null check, in spite of the NotNull marks.
  /// </summary>
  public AspChildControlTypeAttribute([NotNull] string tagName, [NotNull] System.Type controlType) {
    this.TagName = tagName;
    this.ControlType = controlType;
  }

    [NotNull]
    public string TagName { get; }

    [NotNull]
    public System.Type ControlType { get; }
}

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
public sealed class AspDataFieldAttribute : System.Attribute {
}

[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
public sealed class AspDataFieldsAttribute : System.Attribute {
}

[AttributeUsage(AttributeTargets.Property)]
public sealed class AspMethodPropertyAttribute : System.Attribute {
}

/// <summary>
/// ASP.NET MVC attribute. Adds an information about custom (non-default) attribute &lt;Name&gt; to an &lt;input&gt; control.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class AspRequiredAttributeAttribute : System.Attribute {
  public AspRequiredAttributeAttribute([NotNull] string attribute) {
    this.Attribute = attribute;
  }

    [NotNull]
    public string Attribute { get; }
}

[AttributeUsage(AttributeTargets.Property)]
public sealed class AspTypePropertyAttribute : System.Attribute {
  public bool CreateConstructorReferences { get; }

  /// <summary>
  /// The flag is only recorded; nothing in this class acts on it.
  /// </summary>
  public AspTypePropertyAttribute(bool createConstructorReferences) {
    this.CreateConstructorReferences = createConstructorReferences;
  }
}
