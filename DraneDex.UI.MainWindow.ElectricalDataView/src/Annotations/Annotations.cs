/*
 * Enumerations for assertion conditions, collection access and implicit-use markers; three are
 * bit-flag sets whose composite members are bitwise ORs of their single-bit members.
 */
using System;

namespace DraneDex.UI.MainWindow.ElectricalDataView.Annotations {
  public enum AssertionConditionType {
    IS_TRUE = 0,
    IS_FALSE = 1,
    IS_NULL = 2,
    IS_NOT_NULL = 3,
  }

  [Flags]
  public enum CollectionAccessType {
    None = 0,
    Read = 1,
    ModifyExistingContent = 2,
    /// <summary>
    /// Equals 6, so testing for ModifyExistingContent also matches UpdatedContent.
    /// </summary>
    UpdatedContent = ModifyExistingContent | 4
  }

  [Flags]
  public enum ImplicitUseKindFlags {
    /// <summary>
    /// Equals 7 (Access, Assign and fixed-signature instantiation); a C# enum member may refer to
    /// members declared after it.
    /// </summary>
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
    Access = 1,
    Assign = 2,
    InstantiatedWithFixedConstructorSignature = 4,
    InstantiatedNoFixedConstructorSignature = 8,
  }

  [Flags]
  public enum ImplicitUseTargetFlags {
    Default = Itself,
    Itself = 1,
    Members = 2,
    WithMembers = Itself | Members
  }
}
