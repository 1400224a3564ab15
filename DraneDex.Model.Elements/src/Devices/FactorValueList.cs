/*
 * Holds a list of multiplying factors and a rated value, and derives Values as each factor times
 * the rating. Setting either RatedValue or Factors recomputes and stores Values once both are
 * usable. GerNearestValue then snaps any number to the closest of those values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Interfaces.Devices;

namespace DraneDex.Model.Elements.Devices
{
    public class FactorValueList : IFactorValueList
    {
        public string RatedValuePropertyName { get; set; }

        double _ratedValue;
        List<double> _factors;
        List<double> _values;

        public double RatedValue
        {
            get => _ratedValue;
            set
            {
                _ratedValue = value;
                SetValuesByFactors();
            }
        }

        void SetValuesByFactors()
        {
            // Setting RatedValue before Factors leaves Values as they are until Factors is set.
            if (Factors?.Any() == true && RatedValue > 0)
                Values = Factors.Select(n=>n*RatedValue).ToList();
        }

        public List<double> Factors
        {
            get => _factors;
            set
            {
                _factors = value;
                SetValuesByFactors();
            }
        }

        public List<double> Values
        {
            // With no stored list, the products are recomputed on every read, which happens for
            // example while the rating is zero or negative.
            get => _values ?? Factors.Select(n => n * RatedValue).ToList();
            set => _values = value;
        }

        public double MaxFactor => Factors?.Any() == true? Factors.Max() : 0;
        public double MaxValue => Values?.Any() == true ? Values.Max() : 0;
        public double MinFactor => Factors?.Any() == true ? Factors.Min() : 0;
        public double MinValue => Values?.Any() == true ? Values.Min() : 0;


        public double GerNearestValue(double oldValue)
        {
            double minError = double.MaxValue;
            double value = oldValue;

            // Strict less-than keeps the first of two equally close values. Example: with values
            // {40, 100}, an input of 70 is 30 from each and returns 40. With no values, the input
            // comes back unchanged.
            foreach (double v in Values)
            {
                double tmp = Math.Abs(oldValue - v);
                if (tmp < minError)
                {
                    minError = tmp;
                    value = v;
                }
            }

            return value;
        }

    }
}
