/*
 * Declares four enums; three are bit flags, so members are single bits or ORs of them.
 */
using System;

namespace Cognex.Designer.IDE.Annotations {
    public enum AssertionConditionType {
        IS_TRUE,
        IS_FALSE,
        IS_NULL,
        IS_NOT_NULL
    }

    [Flags]
    public enum ImplicitUseKindFlags {
        /// <summary>
        /// Default is 1 | 2 | 4 = 7, leaving out InstantiatedNoFixedConstructorSignature (8).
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

    [Flags]
    public enum CollectionAccessType {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// UpdatedContent is 2 | 4 = 6, so a test for ModifyExistingContent on it succeeds.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4
    }
}
