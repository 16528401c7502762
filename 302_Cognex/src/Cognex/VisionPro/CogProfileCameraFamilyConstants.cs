using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Possible camera model families.  Your profile camera model will
    /// belong to one of these families.
    /// </summary>
    [CogDocSummary("Possible camera model families.  Your profile camera model will belong to one of these families.")]
    public enum CogProfileCameraFamilyConstants
    {
        /// <summary>
        /// The camera is a member of the DS1000 model family.
        /// </summary>
        [CogDocSummary("The camera is a member of the DS1000 model family.")]
        DS1000 = 0,

        /// <summary>
        /// The camera is a member of the L4000 model family.
        /// </summary>
        [CogDocSummary("The camera is a member of the L4000 model family.")]
        L4000 = 2,

        /// <summary>
        /// The camera is a member of the L38 model family.
        /// </summary>
        [CogDocSummary("The camera is a member of the L38 model family.")]
        L38 = 3,

        // the name 222's camera-setup converters give the DS1000 family
        DS_1000 = DS1000,
        L4k = L4000,

        // the families 222's camera-setup wizard keeps feature limits for
        DS1100 = 4,
        DS1200 = 5,
        DS1300 = 6,
        // the family 222's region set-up display flips the Z axis for (value chosen: the next free number)
        DS920xx = 7,
    }
}
