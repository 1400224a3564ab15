namespace DraneDex.Views.LoadFamilies.Properties {
using System;

    public enum AssertionConditionType {
        /// <summary>
        /// Indicates that the marked value is null or an empty string.
        /// </summary>
        IS_TRUE = 0,

        /// <summary>
        /// Indicates that the marked value is not null or empty string.
        /// </summary>
        IS_FALSE = 1,

        /// <summary>
        /// Indicates that the marked value is null.
        /// </summary>
        IS_NULL = 2,

        /// <summary>
        /// Indicates that the marked value is not null.
        /// </summary>
        IS_NOT_NULL = 3
    }

    [Flags]
    public enum CollectionAccessType {
        /// <summary>
        /// Indicates that the marked symbol is never used.
        /// </summary>
        None = 0,

        /// <summary>
        /// Indicates that the collection's content is just read or enumerated.
        /// </summary>
        Read = 1,

        /// <summary>
        /// Indicates that the collection's count or content is modified with existing items.
        /// </summary>
        ModifyExistingContent = 2,

        /// <summary>
        /// Indicates that the collection's count or content is modified with existing items
        /// or new items are inserted.
        /// </summary>
        UpdatedContent = 6
    }

    [Flags]
    public enum ImplicitUseKindFlags {
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }

    [Flags]
    public enum ImplicitUseTargetFlags {
        Default = Itself,
        Itself = 1,
        Members = 2,
        WithMembers = Itself | Members
    }
}
