// Stand-in for Revit's API: FormatOptions, keeping its unit under the old and the new name.
namespace Autodesk.Revit.DB
{
    public class FormatOptions
    {
        private ForgeTypeId _unitTypeId = new ForgeTypeId();

        public DisplayUnitType DisplayUnits
        {
            get
            {
                foreach (DisplayUnitType displayUnitType in System.Enum.GetValues(typeof(DisplayUnitType)))
                    if (UnitUtils.GetUnitTypeId(displayUnitType) == _unitTypeId)
                        return displayUnitType;
                return DisplayUnitType.DUT_UNDEFINED;
            }
            set => _unitTypeId = UnitUtils.GetUnitTypeId(value);
        }

        public ForgeTypeId GetUnitTypeId() => _unitTypeId;

        public void SetUnitTypeId(ForgeTypeId unitTypeId) => _unitTypeId = unitTypeId;

        public bool UseDefault { get; set; } = true;
    }
}
