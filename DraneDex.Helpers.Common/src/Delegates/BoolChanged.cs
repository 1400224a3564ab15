/*
 * Event signature and argument type that carry a bool's new value, fixed at construction.
 */
namespace DraneDex.Helpers.Common.Delegates
{
    public delegate void BoolChanged(object sender, BoolChangedArgs args);

    public class BoolChangedArgs
    {
        public BoolChangedArgs(bool newValue) => NewValue = newValue;

        public bool NewValue { get; }
    }
}
