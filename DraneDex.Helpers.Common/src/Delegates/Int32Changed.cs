/*
 * Event signature and argument type that carry an int's new value, fixed at construction.
 */
namespace DraneDex.Helpers.Common.Delegates
{
    public delegate void Int32Changed(object sender, Int32ChangedArgs args);

    public class Int32ChangedArgs
    {
        public Int32ChangedArgs(int newValue) => NewValue = newValue;

        public int NewValue { get; }
    }
}
