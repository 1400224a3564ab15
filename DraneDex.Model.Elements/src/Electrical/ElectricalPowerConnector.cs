namespace DraneDex.Model.Elements.Electrical
{
    /// <summary>
    /// Power connector of a family: poles, power factor, load classification and apparent load
    /// (VA), in total and per phase.
    /// </summary>
    public class ElectricalPowerConnector : ElectricalConnector
    {
        public int NumberOfPoles { get; set; }

        public double PowerFactor { get; set; }

        public int IdLoadClassification { get; set; }

        public bool IsPrimary { get; set; }

        public double LoadApparent { get; set; }

        public double LoadApparent1 { get; set; }

        public double LoadApparent2 { get; set; }

        public double LoadApparent3 { get; set; }
    }
}
