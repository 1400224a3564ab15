using System;

namespace DraneDex.Model.Elements.Annotations
{
    /// <summary>
    /// Specifies how a marked method accesses
    /// the content of a collection.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>
        /// Method does not use or modify the content of the collection.
        /// </summary>
        None = 0,

        /// <summary>
        ///  Method only reads the content of the collection, but does not modify it.
        /// </summary>
        Read = 1,

        /// <summary>
        /// Method can change the content of the collection, but does not add new elements.
        /// </summary>
        ModifyExistingContent = 2,

        /// <summary>
        /// Method can add new elements to the collection.
        /// </summary>
        UpdatedContent = 6
    }
}
