/*
 * Event signature and argument type that carry a double's new value, fixed at construction.
 */
namespace DraneDex.Helpers.Common.Delegates
{
    public delegate void DoubleChanged(object sender, DoubleChangedArgs args);

    public class DoubleChangedArgs
    {
        public DoubleChangedArgs(double newValue) => NewValue = newValue;

        public double NewValue { get; }
    }
}
