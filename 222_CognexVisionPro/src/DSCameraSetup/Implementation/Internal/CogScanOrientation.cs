/*
 * Plain data holder that pairs a caption and an image URI with a profile camera direction. It
 * holds no logic; all three properties are freely settable and default to null or the enum's
 * default.
 */
using System;

namespace Cognex.VisionPro.DSCameraSetup.Implementation.Internal
{
    #region public class CogScanOrientation
    public class CogScanOrientation
    {
        #region public string Caption { get; set; }
        public string Caption{ get; set; }
        #endregion public string Caption { get; set; }

        #region public Uri Image { get; set; }
        public Uri Image { get; set; }
        #endregion public Uri Image { get; set; }

        #region public CogProfileCameraDirectionConstants Direction { get; set; }
        public CogProfileCameraDirectionConstants Direction { get; set; }
        #endregion public CogProfileCameraDirectionConstants Direction { get; set; }
    }
    #endregion public class CogScanOrientation
}
