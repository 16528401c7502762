/*
 * Bit-flag enums whose values combine with bitwise OR.
 */
namespace System.Annotations
{
    [Flags]
    internal enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        Members = 2,
        /// <summary>
        /// Itself | Members gives 3.
        /// </summary>
        WithMembers = Itself | Members
    }

    [Flags]
    internal enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Access, Assign and InstantiatedWithFixedConstructorSignature combine to 7, leaving out
        /// 8.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }
}
