/*
 * Declares enums that describe assertion conditions, how a method uses a collection's contents,
 * and what counts as implicit use of a symbol or its members. The [Flags] enums combine by bitwise
 * OR, and some named members are themselves such combinations.
 */
namespace DraneDex.Resources.View.Properties
{
    using System;

    /// <summary>
    /// This enum is not marked [Flags], so each value names exactly one condition, numbered 0 to 3.
    /// </summary>
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3
    }

    /// <summary>
    /// UpdatedContent is ModifyExistingContent | 4, which is 6. A method marked with it therefore
    /// also counts as modifying existing content.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>Method does not use or modify content of the collection.</summary>
        None = 0,

        /// <summary>Method only reads content of the collection but does not modify it.</summary>
        Read = 1,

        /// <summary>Method can change content of the collection but does not add new elements.</summary>
        ModifyExistingContent = 2,

        /// <summary>Method can add new elements to the collection.</summary>
        UpdatedContent = ModifyExistingContent | 4
    }

    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default is 7, the OR of Access (1), Assign (2) and
        /// InstantiatedWithFixedConstructorSignature (4). It leaves out
        /// InstantiatedNoFixedConstructorSignature (8).
        /// </summary>
        Default = 7,
        /// <summary>
        /// Only entity marked with attribute considered used
        /// </summary>
        Access = 1,
        /// <summary>
        /// Indicates implicit assignment to a member
        /// </summary>
        Assign = 2,
        /// <summary>
        /// Indicates implicit instantiation of a type with fixed constructor signature.
        /// That means any unused constructor parameters won't be reported as such.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>
        /// Indicates implicit instantiation of a type
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8
    }

    /// <summary>
    /// Specify what is considered to be used implicitly
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>Default value, i.e. same as ‘Itself’.</summary>
        Default = Itself,

        /// <summary>Mark symbol usage as implicit.</summary>
        Itself = 1,

        /// <summary>Members of entity marked with attribute are considered used.</summary>
        Members = 2,

        /// <summary>Entity marked with attribute and all its members considered used.</summary>
        WithMembers = Itself | Members
    }
}
