/*
 * Event signature and argument type that carry a string's new value, fixed at construction.
 */
namespace DraneDex.Helpers.Common.Delegates
{
    public delegate void StringChanged(object sender, StringChangedArgs args);

    public class StringChangedArgs
    {
        public StringChangedArgs(string newValue) => NewValue = newValue;

        public string NewValue { get; }
    }
}
