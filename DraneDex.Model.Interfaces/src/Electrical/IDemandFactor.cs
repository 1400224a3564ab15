/*
 * Defines a demand factor as rows of range and factor values plus an additional load; GetValue
 * turns a list of electrical elements into one factor under the chosen CalculateOptions.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Generic;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IDemandFactor : IElement, INotifyPropertyChanged, ICloneable
    {
        DemandFactorOptions CalculateOptions { get; set; }
        ObservableCollection<IDemandFactorValue> Values { get; }
        double GetValue(List<IElectricalElement> elements);
        double AdditionalLoad { get; set; }
        /// <summary>
        /// Sits beside ICloneable.Clone() and takes an id for the copy; ILoadClassification offers
        /// the same overload.
        /// </summary>
        object Clone(int validId);
    }
}
