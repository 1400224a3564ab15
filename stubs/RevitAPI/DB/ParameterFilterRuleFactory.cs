// Stand-in for Revit's API: ParameterFilterRuleFactory, rules comparing a parameter's value with a string, a number
// (within epsilon), an integer or an element id.
using System;

namespace Autodesk.Revit.DB
{
    public static class ParameterFilterRuleFactory
    {
        public static FilterRule CreateContainsRule(ElementId parameter, string value, bool caseSensitive) =>
            new FilterValueRule(parameter, n => (n.AsString() ?? "").IndexOf(value, Comparison(caseSensitive)) >= 0);

        public static FilterRule CreateNotContainsRule(ElementId parameter, string value, bool caseSensitive) =>
            new FilterValueRule(parameter, n => (n.AsString() ?? "").IndexOf(value, Comparison(caseSensitive)) < 0);

        public static FilterRule CreateEqualsRule(ElementId parameter, string value, bool caseSensitive) => Rule(parameter, value, caseSensitive, c => c == 0);

        public static FilterRule CreateNotEqualsRule(ElementId parameter, string value, bool caseSensitive) => Rule(parameter, value, caseSensitive, c => c != 0, true);

        public static FilterRule CreateGreaterRule(ElementId parameter, string value, bool caseSensitive) => Rule(parameter, value, caseSensitive, c => c > 0);

        public static FilterRule CreateGreaterOrEqualRule(ElementId parameter, string value, bool caseSensitive) => Rule(parameter, value, caseSensitive, c => c >= 0);

        public static FilterRule CreateLessRule(ElementId parameter, string value, bool caseSensitive) => Rule(parameter, value, caseSensitive, c => c < 0);

        public static FilterRule CreateLessOrEqualRule(ElementId parameter, string value, bool caseSensitive) => Rule(parameter, value, caseSensitive, c => c <= 0);

        public static FilterRule CreateEqualsRule(ElementId parameter, double value, double epsilon) => Rule(parameter, value, epsilon, c => c == 0);

        public static FilterRule CreateNotEqualsRule(ElementId parameter, double value, double epsilon) => Rule(parameter, value, epsilon, c => c != 0, true);

        public static FilterRule CreateGreaterRule(ElementId parameter, double value, double epsilon) => Rule(parameter, value, epsilon, c => c > 0);

        public static FilterRule CreateGreaterOrEqualRule(ElementId parameter, double value, double epsilon) => Rule(parameter, value, epsilon, c => c >= 0);

        public static FilterRule CreateLessRule(ElementId parameter, double value, double epsilon) => Rule(parameter, value, epsilon, c => c < 0);

        public static FilterRule CreateLessOrEqualRule(ElementId parameter, double value, double epsilon) => Rule(parameter, value, epsilon, c => c <= 0);

        public static FilterRule CreateEqualsRule(ElementId parameter, int value) => new FilterValueRule(parameter, n => n.AsInteger() == value);

        public static FilterRule CreateNotEqualsRule(ElementId parameter, int value) => new FilterValueRule(parameter, n => n.AsInteger() != value, true);

        public static FilterRule CreateGreaterRule(ElementId parameter, int value) => new FilterValueRule(parameter, n => n.AsInteger() > value);

        public static FilterRule CreateGreaterOrEqualRule(ElementId parameter, int value) => new FilterValueRule(parameter, n => n.AsInteger() >= value);

        public static FilterRule CreateLessRule(ElementId parameter, int value) => new FilterValueRule(parameter, n => n.AsInteger() < value);

        public static FilterRule CreateLessOrEqualRule(ElementId parameter, int value) => new FilterValueRule(parameter, n => n.AsInteger() <= value);

        public static FilterRule CreateEqualsRule(ElementId parameter, ElementId value) => new FilterValueRule(parameter, n => n.AsElementId().CompareTo(value) == 0);

        public static FilterRule CreateNotEqualsRule(ElementId parameter, ElementId value) => new FilterValueRule(parameter, n => n.AsElementId().CompareTo(value) != 0, true);

        public static FilterRule CreateGreaterRule(ElementId parameter, ElementId value) => new FilterValueRule(parameter, n => n.AsElementId().CompareTo(value) > 0);

        public static FilterRule CreateGreaterOrEqualRule(ElementId parameter, ElementId value) => new FilterValueRule(parameter, n => n.AsElementId().CompareTo(value) >= 0);

        public static FilterRule CreateLessRule(ElementId parameter, ElementId value) => new FilterValueRule(parameter, n => n.AsElementId().CompareTo(value) < 0);

        public static FilterRule CreateLessOrEqualRule(ElementId parameter, ElementId value) => new FilterValueRule(parameter, n => n.AsElementId().CompareTo(value) <= 0);

        private static StringComparison Comparison(bool caseSensitive) => caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

        private static FilterRule Rule(ElementId parameter, string value, bool caseSensitive, Func<int, bool> test, bool passesWithoutValue = false) =>
            new FilterValueRule(parameter, n => test(string.Compare(n.AsString() ?? "", value, Comparison(caseSensitive))), passesWithoutValue);

        private static FilterRule Rule(ElementId parameter, double value, double epsilon, Func<int, bool> test, bool passesWithoutValue = false) =>
            new FilterValueRule(parameter, n => test(Math.Abs(n.AsDouble() - value) <= epsilon ? 0 : n.AsDouble().CompareTo(value)), passesWithoutValue);
    }
}
