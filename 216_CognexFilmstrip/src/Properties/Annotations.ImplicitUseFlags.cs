/*
 * Bit-flag enums naming kinds and targets of implicit use, with two compiler warnings suppressed
 * around them.
 */
#pragma warning disable 1591
#pragma warning disable 2239
namespace Cognex.Filmstrip.Properties
{
    using System;

    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Combines the first three flags: 1 | 2 | 4 = 7.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }

    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        Members = 2,
        /// <summary>
        /// Itself plus Members: 1 | 2 = 3.
        /// </summary>
        WithMembers = Itself | Members,
    }
}
#pragma warning restore 2239
#pragma warning restore 1591
