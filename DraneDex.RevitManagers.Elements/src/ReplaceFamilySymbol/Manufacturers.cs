namespace DraneDex.RevitManagers.Elements.ReplaceFamilySymbol
{
    /// <summary>
    /// Названия производителей, записываемые в параметры семейств.
    /// </summary>
    internal static class Manufacturers
    {
        public const string ZallanexElectric = "Zallanex Electric";
    }
}
