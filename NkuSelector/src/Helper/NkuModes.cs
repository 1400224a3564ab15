namespace NkuSelector.Helper
{
    /// <summary>
    /// Names of the cabinet modes a panel is built in
    /// </summary>
    public static class NkuModes
    {
        public const string MainDistributionBoard = "Main distribution board";
        public const string InputDistributionPanel = "Input distribution panel";
        public const string DistributionPanel = "Distribution panel";
        public const string GroupPanel125 = "Group panel 125 A";
        public const string GroupPanel63 = "Group panel 63 A";
    }
}
