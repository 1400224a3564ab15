/*
 * Declares marker attributes for MVC views, display, editor and view templates, view components,
 * action selectors and Razor sections. AttributeUsage limits where each one may be applied. Only
 * HtmlAttributeValueAttribute carries data: a name that is set once in its constructor and exposed
 * read-only. The others have no members, so applying them only labels the target.
 */
using System;

// ReSharper disable once CheckNamespace
namespace DraneDex.Helpers.Common.Annotations;
/// <summary>
/// Allowed on classes and methods alone, and it carries no data.
/// </summary>
[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
public sealed class AspMvcSuppressViewErrorAttribute : System.Attribute {
}

/// <summary>
/// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter
/// is used to add a DisplayTemplate.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public sealed class AspMvcDisplayTemplateAttribute : System.Attribute {
}

/// <summary>
/// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter
/// is used to add an EditorTemplate.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public sealed class AspMvcEditorTemplateAttribute : System.Attribute {
}

/// <summary>
/// Takes the same targets as the display and editor template markers and, like them, has no
/// members.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public sealed class AspMvcTemplateAttribute : System.Attribute {
}

/// <summary>
/// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter
/// is used to add a ViewComponent.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public sealed class AspMvcViewComponentAttribute : System.Attribute {
}

/// <summary>
/// Limited to properties and parameters; unlike the template markers it cannot go on fields.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
public sealed class AspMvcActionSelectorAttribute : System.Attribute {
}

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public sealed class HtmlAttributeValueAttribute : System.Attribute {
  /// <summary>
  /// Stores the name as given; the NotNull mark is only an annotation, and the constructor makes no
  /// null check.
  /// </summary>
  public HtmlAttributeValueAttribute([NotNull] string name) {
    this.Name = name;
  }

    [NotNull]
    public string Name { get; }
}

/// <summary>
/// Razor attribute. Indicates that a parameter or a method is a Razor section.
/// Use this attribute for custom wrappers similar to
/// <c>System.Web.WebPages.WebPageBase.RenderSection(String)</c>.
/// </summary>
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
public sealed class RazorSectionAttribute : System.Attribute {
}
