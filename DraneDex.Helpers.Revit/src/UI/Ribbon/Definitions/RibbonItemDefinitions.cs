using DraneDex.Resources.Common.UserInterface;

namespace DraneDex.Helpers.Revit.UI.Ribbon.Definitions
{
    /// <summary>
    /// The labels and text boxes of the electrical settings on the ribbon.
    /// </summary>
    public static class RibbonItemDefinitions
    {
        public static RibbonLabelDefinition CableLengthReserveLabelDefinition { get; } =
            new RibbonLabelDefinition(nameof(CableLengthReserveLabelDefinition), () => Dictionary.CableReserve);

        public static RibbonTextBoxDefinition CableLengthReserveTextBoxDefinition { get; } =
            new RibbonTextBoxDefinition(nameof(CableLengthReserveTextBoxDefinition));

        public static RibbonLabelDefinition CircuitBreakerDeviationLabelDefinition { get; } =
            new RibbonLabelDefinition(nameof(CircuitBreakerDeviationLabelDefinition), () => Dictionary.CircuitBreakerDeviation);

        public static RibbonTextBoxDefinition CircuitBreakerDeviationTextBoxDefinition { get; } =
            new RibbonTextBoxDefinition(nameof(CircuitBreakerDeviationTextBoxDefinition));

        public static RibbonLabelDefinition RebalanceLoadDeviationLabelDefinition { get; } =
            new RibbonLabelDefinition(nameof(RebalanceLoadDeviationLabelDefinition), () => Dictionary.RebalanceLoadDeviation);

        public static RibbonTextBoxDefinition RebalanceLoadDeviationTextBoxDefinition { get; } =
            new RibbonTextBoxDefinition(nameof(RebalanceLoadDeviationTextBoxDefinition));

        public static RibbonLabelDefinition DesignTemperatureLabelDefinition { get; } =
            new RibbonLabelDefinition(nameof(DesignTemperatureLabelDefinition), () => Dictionary.TemperatureDesign);

        public static RibbonTextBoxDefinition DesignTemperatureTextBoxDefinition { get; } =
            new RibbonTextBoxDefinition(nameof(DesignTemperatureTextBoxDefinition));

        public static RibbonLabelDefinition VoltageDropAllowableLabelDefinition { get; } =
            new RibbonLabelDefinition(nameof(VoltageDropAllowableLabelDefinition), () => Dictionary.VoltageDropAllowable);

        public static RibbonTextBoxDefinition VoltageDropAllowableTextBoxDefinition { get; } =
            new RibbonTextBoxDefinition(nameof(VoltageDropAllowableTextBoxDefinition));
    }
}
