/*
 * IDs for the sampler's state properties; members without a value continue from the one before.
 */
namespace Cognex.VisionPro.Interop
{
    public enum CogIPOneImageGaussSamplerStateIDs
    {
        cogIPOneImageGaussSampler_Enabled = 16863581,
        /// <summary>
        /// Becomes 16863582; SampleY through SigmaY run 16863604 to 16863609, so inserting a member
        /// renumbers the rest.
        /// </summary>
        cogIPOneImageGaussSampler_OperatorName,
        cogIPOneImageGaussSampler_ControlProgID = 16863634,
        cogIPOneImageGaussSampler_SampleX = 16863603,
        cogIPOneImageGaussSampler_SampleY,
        cogIPOneImageGaussSampler_SmoothnessX,
        cogIPOneImageGaussSampler_SmoothnessY,
        cogIPOneImageGaussSampler_MagnitudeShift,
        cogIPOneImageGaussSampler_SigmaX,
        cogIPOneImageGaussSampler_SigmaY,
        cogIPOneImageGaussSampler_OutputImageFormat = 16863660,
    }
}
