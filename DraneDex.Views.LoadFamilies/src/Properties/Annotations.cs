/*
 * Declares five empty marker attributes for Razor helpers, layouts and write methods. None holds
 * any data, and each AttributeUsage limits where it can be placed: on methods, properties or
 * parameters.
 */
using System;
// ReSharper disable UnusedTypeParameter

namespace DraneDex.Views.LoadFamilies.Properties {
  [AttributeUsage (AttributeTargets.Method)]
  public sealed class RazorHelperCommonAttribute : Attribute {
  }

  [AttributeUsage (AttributeTargets.Property)]
  public sealed class RazorLayoutAttribute : Attribute {
  }

  [AttributeUsage (AttributeTargets.Method)]
  public sealed    class RazorWriteLiteralMethodAttribute : Attribute {
  }

  [AttributeUsage (AttributeTargets.Method)]
  public sealed    class RazorWriteMethodAttribute : Attribute {
  }

  [AttributeUsage (AttributeTargets.Parameter)]
  public sealed    class RazorWriteMethodParameterAttribute : Attribute {
  }
}
