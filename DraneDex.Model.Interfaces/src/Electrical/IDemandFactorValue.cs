/*
 * One row of IDemandFactor.Values: a Factor paired with the MinRange and MaxRange bounds it
 * belongs to.
 */
using System;
using System.ComponentModel;

namespace DraneDex.Model.Interfaces.Electrical
{
    public interface IDemandFactorValue : ICloneable, INotifyPropertyChanged
    {
        double MinRange { get; set; }
        double MaxRange { get; set; }
        double Factor { get; set; }
    }
}
