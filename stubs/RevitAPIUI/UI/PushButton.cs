// Stand-in for Revit's API: PushButton, naming the command class Revit runs.
namespace Autodesk.Revit.UI
{
    public class PushButton : RibbonButton
    {
        internal PushButton(PushButtonData pushButtonData) : base(pushButtonData, new Windows.RibbonButton())
        {
            AssemblyName = pushButtonData.AssemblyName;
            ClassName = pushButtonData.ClassName;
            AvailabilityClassName = pushButtonData.AvailabilityClassName;
        }

        public string AssemblyName { get; }

        public string ClassName { get; }

        public string AvailabilityClassName { get; set; }
    }
}
