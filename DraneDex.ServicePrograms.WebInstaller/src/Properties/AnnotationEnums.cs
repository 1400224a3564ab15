namespace DraneDex.ServicePrograms.WebInstaller.Properties
{
    using System;

    /// <summary>
    /// Condition of an asserted parameter (see AssertionConditionAttribute).
    /// </summary>
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3
    }

    /// <summary>
    /// How a method uses a collection (see CollectionAccessAttribute).
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6
    }
}
