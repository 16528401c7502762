using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Internal;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Range and Grey are separate bits, so both outputs are requested with Range | Grey (3); zero
    /// means neither.
    /// </summary>
    [Flags]
    public enum Cog3DVisionDataStitchOutputConstants
    { 
        Range = 0x0001,
        
        Grey = 0x0002,

        // the names 222's camera-setup wizard gives the two outputs
        RangeImage = Range,
        GreyImage = Grey,
    }

    public enum Cog3DVisionDataStitchXYModeConstants
    {
        /// <summary>
        /// These mode enums start at 1, so a default-initialized field holds 0, which matches no
        /// named member.
        /// </summary>
        Limit = 1,
        
        Auto = 2,
    }

    public enum Cog3DVisionDataStitchZModeConstants
    {
        UseZMin = 1,

        Auto = 2,
    }

    public enum Cog3DVisionDataStitchOverlapModeConstants
    {
        MaxZ = 1,

        MinZ = 2,

        NearestImageCenter = 3,

        Priority = 4,
    }

    public enum Cog3DVisionDataStitchScaleModeConstants
    {
        UsePELVILIAScales = 1,

        UseInputImageScales = 2,

        UseFirstInputImageScales = 3,

        // the scales are set by hand (222's camera-setup wizard)
        Manual = 4,
    }
  
    /// <summary>
    /// Callers should check IsThreadSafe before running Execute concurrently on one instance.
    /// </summary>
    public interface ICog3DCalibrationFeatureExtractor
    {
        //  Apply the pre-specified extraction operation to an image or
        //  an image group, returning a result as a set of PELVILIAImage calibration features.
        List<List<Cog3DCrspFeaturesCollection>> Execute(List<List<ICogImage>> images);

        // overload to handle the case of a single image, which returns
        //  the list of features found in "image"
        Cog3DCrspFeaturesCollection Execute(ICogImage image);
        bool IsThreadSafe { get; }
    }
}
