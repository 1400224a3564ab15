/*
 * Holds each cabinet kind code as a string constant, with bus and cable variants of the input,
 * input-line, input-section and section kinds kept as separate constants.
 */
namespace NkuSelector.Helper
{
    /// <summary>
    /// Cabinet kind codes: the second segment of a catalogue label ("ШЭ-ЛП-9-6-У3")
    /// </summary>
    public static class NkuCodes
    {
        public const string Distribution = "ПР";
        public const string Group = "ЩО";
        public const string GroupMini = "ЩК";
        public const string GroupDistribution = "ЩРО";
        public const string Input_Bus = "ВШ";
        public const string Input_Cable = "ВК";
        public const string InputDistribution = "ВРУ";
        public const string InputLine_Bus = "ВЛШ";
        public const string InputLine_Cable = "ВЛК";
        public const string InputSection_Bus = "ВСШ";
        public const string InputSection_Cable = "ВСК";
        public const string Line = "ЛП";
        /// <summary>
        /// Section is the first letter of Section_Bus and Section_Cable, so only a comparison of
        /// the whole label segment tells these three apart.
        /// </summary>
        public const string Section = "С";
        public const string Section_Bus = "СШ";
        public const string Section_Cable = "СК";
    }
}
