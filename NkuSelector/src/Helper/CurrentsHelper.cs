namespace NkuSelector.Helper
{
    using System.Linq;

    /// <summary>
    /// Standard rated currents of the catalogue and their designations in cabinet codes
    /// </summary>
    public static class CurrentsHelper
    {
        public const string Current63AmpsName = "63";
        public const string Current125AmpsName = "125";
        public const string Current250AmpsName = "250";
        public const string Current630AmpsName = "6";
        public const string Current800AmpsName = "8";
        public const string Current1000AmpsName = "10";
        public const string Current1250AmpsName = "12";
        public const string Current1600AmpsName = "16";
        public const string Current2000AmpsName = "20";
        public const string Current2500AmpsName = "25";
        public const string Current3200AmpsName = "32";

        /// <summary>
        /// Rated currents in amperes, ascending
        /// </summary>
        private static readonly int[] Currents = { 63, 125, 250, 630, 800, 1000, 1250, 1600, 2000, 2500, 3200 };

        public static bool IsValidCurrent(int currentValue)
        {
            return Currents.Contains(currentValue);
        }

        /// <summary>
        /// The smallest rated current that carries the load; a load above every rating gets the
        /// largest one.
        /// </summary>
        public static int GetValidCurrent(double devicesMaxCurrent)
        {
            foreach (var current in Currents)
            {
                if (current >= devicesMaxCurrent)
                    return current;
            }

            return Currents.Last();
        }
    }
}
