using System;

namespace DraneDex.Model.Elements.Annotations
{
    /// <summary>
    /// Same as <see cref="ImplicitUseKindFlags"/>, but
    /// used for marking methods, that support implicit use
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default is equal to Itself (1), so by default the members are not treated as used.
        /// </summary>
        Default = Itself,
        /// <summary>
        /// Only the marked entity itself is considered used.
        /// </summary>
        Itself = 1,

        /// <summary>Members of entity marked with attribute are considered used</summary>
        Members = 2,

        /// <summary>Entity marked with attribute and all its members considered used</summary>
        WithMembers = Itself | Members
    }
}
