/*
 * Declares attributes that mark assertion methods and their condition parameters, plus an obsolete
 * marker for methods that always end control flow. AssertionConditionAttribute is the only one
 * with state. It holds an AssertionConditionType chosen in its constructor and exposed read-only,
 * so a marked parameter states whether the assertion tests for true, false, null or not null.
 */
using System;

// ReSharper disable once CheckNamespace
namespace DraneDex.Helpers.Common.Annotations;
/// <summary>
/// Indicates that the marked method is assertion method, i.e. it halts control flow if one of the conditions is satisfied.
/// To set the condition, mark one of the parameters with <see cref="AssertionConditionAttribute"/> attribute.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public sealed class AssertionMethodAttribute : System.Attribute {
}

/// <summary>
/// Indicates the condition parameter of the assertion method. The method itself should be
/// marked by <see cref="AssertionMethodAttribute"/> attribute. The mandatory argument of
/// the attribute is the assertion type.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter)]
public sealed class AssertionConditionAttribute : System.Attribute {
  /// <summary>
  /// The value is not validated, so any integer cast to the enum is kept as it is.
  /// </summary>
  public AssertionConditionAttribute(AssertionConditionType conditionType) {
    this.ConditionType = conditionType;
  }

    public AssertionConditionType ConditionType { get; }
}

/// <summary>
/// Indicates that the marked method unconditionally terminates control flow execution.
/// For example, it could unconditionally throw exception.
/// </summary>
[Obsolete("Use [ContractAnnotation('=> halt')] instead")]
[AttributeUsage(AttributeTargets.Method)]
public sealed class TerminatesProgramAttribute : System.Attribute {
}
