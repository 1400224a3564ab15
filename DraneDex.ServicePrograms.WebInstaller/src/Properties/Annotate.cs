    namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
    }
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        public LocalizationRequiredAttribute() : this(true)
        {
        }

        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        public bool Required { get; private set; }
    }
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public sealed class CannotApplyEqualityOperatorAttribute : Attribute
    {
    }
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// When applied to a target attribute, specifies a requirement for any type which is marked with
    /// the target attribute to implement or inherit specific type or types.
    /// </summary>
    /// <example>
    /// <code>
    /// [BaseTypeRequired(typeof(IComponent)] // Specify requirement
    /// public class ComponentAttribute : Attribute
    /// {}
    /// 
    /// [Component] // ComponentAttribute requires implementing IComponent interface
    /// public class MyComponent : IComponent
    /// {}
    /// </code>
    /// </example>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            BaseType = baseType;
        }

        [NotNull]
        public Type BaseType { get; private set; }
    }
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InstantHandleAttribute : Attribute
    {
    }
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// Indicates that a method does not make any observable state changes.
    /// The same as <c>System.Diagnostics.Contracts.PureAttribute</c>.
    /// </summary>
    /// <example>
    /// <code>
    /// [Pure] private int Multiply(int x, int y) { return x * y; }
    /// public void Foo() {
    ///   const int a = 2, b = 2;
    ///   Multiply(a, b); // Waring: Return value of pure method is not used
    /// }
    /// </code>
    /// </example>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class PureAttribute : Attribute
    {
    } 
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class SourceTemplateAttribute : Attribute
    {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcMasterAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// MVC attribute. Indicates that a parameter is an MVC model type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcModelTypeAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// MVC attribute. When applied to a parameter of an attribute,
    /// indicates that this parameter is an MVC partial view name.
    /// </summary>
    /// <example><code>
    /// [PartialView]
    /// public ActionResult Foo() { return PartialView("Bar"); }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcPartialViewAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// ASP.NET MVC attribute. Allows disabling all inspections
    /// for MVC views within a class or a method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class AspMvcSuppressViewErrorAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC display template name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcDisplayTemplateAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC editor template name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcEditorTemplateAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC template name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcTemplateAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcViewAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC view component name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcViewComponentAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// ASP.NET MVC attribute. When applied to a parameter of an attribute,
    /// indicates that this parameter is an MVC view component view.
    /// </summary>
    /// <example><code>
    /// [ViewComponent]
    /// public ViewViewComponentResult Foo() { return View("Bar"); }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcViewComponentViewAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class AspMvcActionSelectorAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class RazorSectionAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// Indicates how method, constructor invocation or property access
    /// over collection type affects the contents of the collection.
    /// Use <see cref="CollectionAccessType"/> to specify the access type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor)]
    public sealed class CollectionAccessAttribute : Attribute
    {
        public CollectionAccessAttribute(CollectionAccessType collectionAccessType)
        {
            CollectionAccessType = collectionAccessType;
        }

        /// <summary>
        /// The value of the attribute determines the access type,
        /// i.e., how exactly collection content is affected.
        /// </summary>
        public CollectionAccessType CollectionAccessType { get; private set; }
    }
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class AssertionMethodAttribute : Attribute {}

}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// Indicates the condition parameter of the assertion method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AssertionConditionAttribute : Attribute
    {
        public AssertionConditionAttribute(AssertionConditionType conditionType)
        {
            ConditionType = conditionType;
        }

        /// <summary>
        /// The type of the condition for a call of the annotated method to trigger an assertion.
        /// </summary>
        public AssertionConditionType ConditionType { get; private set; }
    }
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// Indicates that a method doesn't return.<para/>
    /// Use this annotation to suppress the 'missing return statement' warning:<br/>
    /// <example><code>
    /// [DoesNotReturn]
    /// private void FailWithoutException() {
    ///   FailFast("Failure"); // This method never returns
    ///   // Don't need return here
    /// }
    /// </code></example>
    /// Exception-throwing methods are recognized by ReSharper automatically, so it's
    /// normally not necessary to annotate them, e.g.:<br/>
    /// <example><code>
    /// private void FailWithException() {
    ///   throw new Exception("Failure"); // Method throw exception and never return normally
    ///   // Don't need return here
    /// }
    /// </code></example>
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    [Obsolete("Use [ContractAnnotation('=> halt')] instead")]
    public sealed class TerminatesProgramAttribute : Attribute
    {
    }
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class LinqTunnelAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class NoEnumerationAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// Indicates that parameter is regular expression pattern.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class RegexPatternAttribute : Attribute
    {
        public RegexPatternAttribute() {}
    }

}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// XAML attribute. Indicates the type that has ItemsSource property and should be treated
    /// as ItemsControl-derived type, to enable inner items <see cref="XamlItemBindingOfItemsControlAttribute"/> completion.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class XamlItemsControlAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    /// <summary>
    /// XAML attribute. Indicates the property of some BindingBase-derived type, that
    /// is used to bind some item of <see cref="XamlItemsControlAttribute"/>-derived type. This annotation will
    /// enable the value completion for such XAML properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class XamlItemBindingOfItemsControlAttribute : Attribute {}
}

namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class AspDataFieldAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class AspDataFieldsAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AspMethodPropertyAttribute : Attribute { }
}
