using System.ComponentModel;

namespace DraneDex.Model.Elements.Helpers
{
    /// <summary>
    /// Hooks model objects to the update controller, which writes changed properties back to the
    /// host.
    /// </summary>
    public class PropertyHelper
    {
        public static void SubscribeUpdateProperties(object element)
        {
            var updateController = ElementsController.SytaDorController?.InstanceUpdateController;
            if (updateController == null || !(element is INotifyPropertyChanged notifyPropertyChanged))
                return;

            notifyPropertyChanged.PropertyChanged += updateController.UpdateProperty;
        }
    }
}
