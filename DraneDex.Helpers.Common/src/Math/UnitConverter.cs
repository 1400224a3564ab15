/*
 * Extension methods that convert between feet and millimetres or metres, using the factors 304.8
 * mm and 0.3048 m per foot. Each conversion has two overloads. The bool overload rounds to a whole
 * number with Math.Round, which sends midpoints to the even neighbour. The int overload passes its
 * argument to Rounding.Round as a count of significant digits, not of decimals.
 */
namespace DraneDex.Helpers.Common.Math
{
    public static class UnitConverter
    {
        public static double MillimetersToFeet(this double millimeters, bool round = false)
        {
            var feet = millimeters / 304.8;
            return round ? System.Math.Round(feet) : feet;
        }

        public static double MillimetersToFeet(this double millimeters, int digits)
        {
            // Example: 1000 mm with 3 digits gives 1000/304.8 = 3.2808..., which is returned as
            // 3.28 feet.
            return (millimeters / 304.8).Round(digits);
        }

        public static double MetersToFeet(this double meters, bool round = false)
        {
            var feet = meters / 0.3048;
            return round ? System.Math.Round(feet) : feet;
        }

        public static double MetersToFeet(this double meters, int digits)
        {
            return (meters / 0.3048).Round(digits);
        }
        
        public static double FeetToMillimeters(this double feet, bool round = false)
        {
            var meters = feet * 304.8;
            return round ? System.Math.Round(meters) : meters;
        }

        public static double FeetToMillimeters(this double feet, int digits)
        {
            return (feet * 304.8).Round(digits);
        }

        public static double FeetToMeters(this double feet, bool round = false)
        {
            var meters = feet * 0.3048;
            return round ? System.Math.Round(meters) : meters;
        }

        public static double FeetToMeters(this double feet, int digits)
        {
            return (feet * 0.3048).Round(digits);
        }
    }
}
