/*
 * Base for circuit warnings. Each subclass picks a WarningType, and the text is either the type's
 * raw message or that message formatted with arguments. A warning reuses its owner's Id and Name,
 * and equality adds WarningType to the base element comparison.
 */
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Enums;
using DraneDex.ServicePrograms.Logger;
using System;
using System.Collections.Generic;
using System.Globalization;
using RStrings = DraneDex.Resources.Common.UserInterface.WarningTexts;

namespace DraneDex.Model.Elements.Common
{
  public abstract class Warning : Element, IWarning
  {
    /// <summary>
    /// Maps each type to its resource message; a type missing from the map falls back to the
    /// Undefined text.
    /// </summary>
    public static readonly Dictionary<WarningType, string> WarningMessages = new Dictionary<WarningType, string>
    {
      { WarningType.Undefined, RStrings.Undefined },
      { WarningType.CableIsEmpty, RStrings.CableIsEmpty },
      { WarningType.CircuitBreakerIsEmpty, RStrings.CircuitBreakerIsEmpty },
      { WarningType.CircuitBreakerCurrentIsMoreThenCableCurrent, RStrings.CircuitBreakerCurrentIsMoreThenCableCurrent },
      { WarningType.CircuitBreakerWrongCurve, RStrings.CircuitBreakerWrongCurve },
      { WarningType.CurrentIsMoreThenCableCurrent, RStrings.CurrentIsMoreThenCableCurrent },
      { WarningType.CurrentIsMoreThenCircuitBreakerCurrent, RStrings.CurrentIsMoreThenCircuitBreakerCurrent },
      { WarningType.CurrentShortIsLow, RStrings.CurrentShortIsLow },
      { WarningType.CurrentShortIsMoreThenCircuitBreakerBreakingCapacity, RStrings.CurrentShortIsMoreThenCircuitBreakerBreakingCapacity },
      { WarningType.LoadsIsUnbalance, RStrings.LoadsIsUnbalance },
      { WarningType.VoltageDropIsHigh, RStrings.VoltageDropIsHigh },
    };


    protected Warning(IElement owner, WarningType warningType)
      : base(owner.Id, owner.Name)
    {
      Owner = owner;
      WarningType = warningType;
    }


    public IElement Owner { get; }

    /// <summary>
    /// Тип предупреждения.
    /// </summary>
    public WarningType WarningType { get; }

    /// <summary>
    /// Текст предупреждения.
    /// </summary>
    public string WarningText { get; protected set; }


    /// <summary>
    /// Calling ToString with a culture on a string returns the string itself.
    /// </summary>
    protected void SetDefaultText() => 
      WarningText = WarningMessages.ContainsKey(WarningType)
        ? WarningMessages[WarningType].ToString(CultureInfo.InvariantCulture)
        : RStrings.Undefined;

    protected void SetWarning(params object[] input)
    {
      try
      {
        if (!WarningMessages.ContainsKey(WarningType))
        {
          WarningText = RStrings.Undefined;
          return;
        }

        var message = WarningMessages[WarningType];
        var required = StringHelper.GetArgumentsCount(message);
        // When the argument count differs from the placeholder count that GetArgumentsCount
        // reports, an array of nulls of the required size is used. A three-placeholder message
        // given two values therefore renders all three placeholders empty.
        var arguments = input.Length == required ? input : new object[required];

        WarningText = string.Format(message, args: arguments);
      }
      catch (FormatException exception)
      {
        Logger.Error($"{nameof(WarningType)}: {WarningType}" +
                     "\n\tinput: " + input.EnumerableToString(", "));
        Logger.Error(exception);
      }
    }

    
    /// <summary>
    /// Two warnings match only if the other object is an IWarning, the base Element comparison
    /// holds and their types are equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      var other = obj as IWarning;
      return other != null && base.Equals(obj) && WarningType == other.WarningType;
    }

    public override string ToString() => $"[{Id}] {WarningType} => {WarningText}";

  }
}
