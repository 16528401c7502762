using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Security.Permissions;

#pragma warning disable 1591

namespace Cognex.VisionPro
{
/// <summary>
/// Valid is 0, so a default or uninitialized value reads as Valid.
/// </summary>
[CogDocSummary("Constants used to specify the state of a licensed feature.")]
public enum CogLicenseResultConstants
{

#region Constants
	Valid=0,
	Expired=1,
	NotFound=2,
	// names part 223 reads: a licensed feature, and one whose licence is about to expire
	Licensed=Valid,
	ExpirationWarning=3,
#endregion

}
}
