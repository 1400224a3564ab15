#pragma warning disable 1591
#pragma warning restore 1591


namespace DraneDex.UI.DeviceManager.Properties
{
    #region Imports namespace version 2019.2.3

    using System;

    // JetBrains.Annotations.AssertionConditionType
    /// <summary>
    /// Specifies the condition type for a condition assertion.
    /// </summary>
    public enum AssertionConditionType
    {
        /// <summary>Marked parameter should be evaluated to true.</summary>
        IS_TRUE = 0,

        /// <summary>Marked parameter should be evaluated to false.</summary>
        IS_FALSE = 1,

        /// <summary>Marked parameter should be evaluated to null value.</summary>
        IS_NULL = 2,

        /// <summary>Marked parameter should be evaluated to not null value.</summary>
        IS_NOT_NULL = 3,
    }

    // JetBrains.Annotations.ImplicitUseKindFlags
    /// <summary>
    /// Specifies what features of the marked member are used by ReSharper.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>Default value is the same as Access + Assign + InstantiatedWithFixedConstructorSignature.</summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>Indicates implicit access to the member: read or write value of the property, call the method, use the field, and so on.</summary>
        Access = 1,
        /// <summary>Indicates implicit assignment to the member: write to the property, write to the field, but not the property <i>get</i>-call, not the method call, not the field read.</summary>
        Assign = 2,
        /// <summary>
        /// Indicates implicit instantiation of a type with a fixed constructor signature.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>
        /// Indicates implicit instantiation of a type without a fixed constructor signature.
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }

    // JetBrains.Annotations.ImplicitUseTargetFlags
    /// <summary>
    /// Specifies what is considered to be used implicitly when marked.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>Default value is the same as <see cref="Itself"/>.</summary>
        Default = Itself,
        /// <summary>Mark the type itself as used.</summary>
        Itself = 1,
        /// <summary>Mark the members of the type as used.</summary>
        Members = 2,
        /// <summary>Mark the type and its members as used.</summary>
        WithMembers = Itself | Members,
    }

    // JetBrains.Annotations.CollectionAccessType
    /// <summary>
    /// Specifies how a collection or array type is used.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>Indicates that the method does not use or modify the content of the collection.</summary>
        None = 0,
        /// <summary>Indicates that the method only reads the content of the marked parameter.</summary>
        Read = 1,
        /// <summary>
        /// Indicates that the method modifies the content of the collection, but only existing, preserving identity,
        /// <i>without adding new elements to the collection or replacing existing elements.</i>
        /// </summary>
        ModifyExistingContent = 2,
        /// <summary>Indicates that the method modifies the content of the collection, and may change its identity, adding new elements to or replacing existing elements from the collection.</summary>
        UpdatedContent = 4 | ModifyExistingContent,
    }

    #endregion
}
