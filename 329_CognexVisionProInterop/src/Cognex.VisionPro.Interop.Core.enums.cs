/*
 * Declares two enumerations marked hidden in the COM type library: one that holds a single event
 * identifier, and one that holds a set of member custom-data constants.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop {
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public enum CogMaximizerEventIDs{
    /// <summary>
    /// This member's value is set to 1 explicitly rather than left to the default of zero.
    /// </summary>
    cogMaximizer_Evaluate = 1
  }

  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public enum CogMemberCustomDataConstants{
    /// <summary>
    /// None of these members has an explicit value, so they number 0 through 5 in declaration
    /// order; moving or inserting one changes the integers that other code sees.
    /// </summary>
    cogMemberCustomDataFA,
    cogMemberCustomDataDontGenerateCode,
    cogMemberCustomDataObjectStateMethod,
    cogMemberCustomDataLoadObjectFromVPP,
    cogMemberCustomDataIndexedProperty,
    cogMemberCustomDataWideSetterOnly
  }
}
