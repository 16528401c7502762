/*
 * Declares the option enums for 3D calibration tools: bit-flag sets that choose which images and
 * graphics the volume calculator, rerender and stitch tools keep in their current and last-run
 * records, the robust-fit technique and outlier-mode choices, and subfeature codes. It also
 * declares progress callbacks that receive a fraction and return a bool marshaled as one byte.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Cognex.VisionPro;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Internal;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Flags combine with bitwise OR. None (0) selects nothing, and All (-1) sets every bit, so it
    /// also covers any flag added later.
    /// </summary>
    [Flags]
    public enum Cog3DRangeImageVolumeCalculatorLastRunRecordDiagConstants
    {
        None = 0,
        InputImageByReference = 1,
        InputImageDeepCopy = 2,
        Region = 4,
        InputImageMask = 8,
        UsedPixels = 16,
        All = -1
    }
    [Flags]
    public enum Cog3DVisionDataRerenderCurrentRecordConstants
    {
        None = 0,
        InputRangeImage = 1,
        InputGreyImage = 2,
        SetupImage = 4,
        DestinationRectangle = 8,
        All = -1
    }
    [Flags]
    public enum Cog3DVisionDataRerenderLastRunRecordConstants
    {
        None = 0,
        OutputRangeImage = 1,
        OutputGreyImage = 2,
        All = -1
    }
    /// <summary>
    /// DestinationRectangle is 4 here but 8 in the current-record enum, so values must not be cast
    /// between these enums.
    /// </summary>
    [Flags]
    public enum Cog3DVisionDataRerenderLastRunRecordDiagConstants
    {
        None = 0,
        InputRangeImage = 1,
        InputGreyImage = 2,
        DestinationRectangle = 4,
        All = -1
    }
    public enum Cog3DRobustFitTechniqueConstants
    {
        AllPoints,
        AdaptiveRANSAC
    }
    /// <summary>
    /// The edge kind sits in bits 8 and up (1 straight, 2 circular, 4 occluding) and the low byte
    /// tells edges of one kind apart: CircularEdge0 is 2 &lt;&lt; 8 = 512, CircularEdge1 is 512 + 2
    /// = 514.
    /// </summary>
    public enum Cog3DSubfeatureConstants : long
    {
        Point0 = 0,
        StraightEdge0 = 1 << 8,     //  line
        CircularEdge0 = 2 << 8,     //  outermost circular edge
        CircularEdge1 = (2 << 8) + 2, //  inner circular edge
        OccludingEdge0 = 4 << 8,  //  outermost occluding edge
        OccludingEdge1 = (4 << 8) + 2  //  inner occluding edge
    }
    public enum Cog3DRobustFitWorstCaseProportionOutliersModeConstants
    {
        Standard,
        Legacy
    }

    [Flags]
    public enum Cog3DVisionDataStitchCurrentRecordConstants
    {
        None = 0,
        InputRangeImages = 1,
        InputGreyImages = 2,
        SetupImage = 4,
        DestinationRectangle = 8,
        All = -1
    }

    [Flags]
    public enum Cog3DVisionDataStitchLastRunRecordConstants
    {
        None = 0,
        OutputRangeImage = 1,
        OutputGreyImage = 2,
        All = -1
    }

    /// <summary>
    /// As with rerender, DestinationRectangle is 4 here and 8 in the stitch current-record enum.
    /// </summary>
    [Flags]
    public enum Cog3DVisionDataStitchLastRunRecordDiagConstants
    {
        None = 0,
        InputRangeImages = 1,
        InputGreyImages = 2,
        DestinationRectangle = 4,
        All = -1
    }

    // Prototypes for called-back plugin functions
    [return: MarshalAs(UnmanagedType.U1)]
    internal delegate bool CogCameraCalibrationProgressDelegate(double dFraction);

    //--------------------------------------------------------

    // Prototypes for called-back plugin functions
    [return: MarshalAs(UnmanagedType.U1)]
    internal delegate bool CogHandEyeCalibrationProgressDelegate(double dFraction);
}
