/*
 * Lists the lens distortion models by numeric code; the values are sparse (1, 4, 5) and no member
 * is 0.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Security.Permissions;

#pragma warning disable 1591

namespace Cognex.VisionPro
{
/// <summary>
/// Because no member has value 0, a default or zero-initialized field of this type holds no named
/// model, and Enum.IsDefined returns false for it.
/// </summary>
[CogDocSummary("Enumeration of lens distortion models.")]
public enum CogLensDistortionModelConstants
{

#region Constants
    [CogDocRemarks("Use the SineTanLawProjection distortion model. May be used for high distortion lenses - short focal length lenses which exhibit apparent distortion.")]
	SineTanLawProjection=1,

    [CogDocRemarks("In this model no lens distortion is present. May be used for ideal lenses without distortion.")]
	NoDistortion=4,

    [CogDocRemarks("Use the ThreeParamRadial distortion model. May be used for low distortion lenses - where the distortion is not apparent to the human eye - but where distortion correction can improve accuracy performance nonetheless.")]
	ThreeParamRadial=5,
#endregion

}
}
