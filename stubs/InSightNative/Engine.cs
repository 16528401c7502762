// Stands in for the camera's native vision engine (grid calibrator, line-segment finder, shape finder) that part 120's
// display controls call through their mixed-mode wrapper: the engine's structs as the callers read and write them, and
// the module functions they call. A plain stand-in: the calibrator records the poses it is given; there is no engine.
using System;
using System.Runtime.InteropServices;

/// <summary>The grid calibrator: the poses accepted so far.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct cgrid_calibrator
{
    public int PoseCount;
    public int LastPoseNumber;
    public double LastPoseX;
    public double LastPoseY;
    public double LastPoseAngle;
}

/// <summary>The line-segment finder.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct cip_lineSegmentFinder
{
    public int Reserved;
}

/// <summary>The line-segment finder's parameters.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct cip_lineSegmentFinderParams
{
    public int Reserved;
}

/// <summary>The segments one run of the line-segment finder found.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct cip_lineSegmentFinderResultSet
{
    public int Count;
}

/// <summary>The shapes one run of the shape finder found.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct cptmx_resultSet
{
    public int Count;
}

/// <summary>The shape finder.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct cptmx_shapeFinder
{
    public int Reserved;
}

/// <summary>The shape finder's parameters.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct cptmx_shapeFinderParams
{
    public float Width;
    public float Aspect;
    public float Overlap;
    public int NumToFind;
    public int ScoreUsingClutter;
    public float Angle;
    public float Elasticity;
    public float AcceptThreshold;
    public int ShapeKind;
    public int Polarity;
    public float ScaleLowPercent;
    public float ScaleHighPercent;
    public float AngleLowDegrees;
    public float AngleHighDegrees;
}

/// <summary>The engine's module functions.</summary>
public static unsafe partial class Module1
{
    /// <summary>The status the engine gives for a missing object.</summary>
    public const int BadArgument = unchecked((int)0x80000001);

    /// <summary>Records a pose's features; 0 on success, BadArgument without a calibrator.</summary>
    public static int cgrid_calibrator_acceptFeatures(cgrid_calibrator* calibrator, int poseNumber, double poseX, double poseY, double poseAngle)
    {
        if (calibrator == null)
            return BadArgument;
        calibrator->PoseCount++;
        calibrator->LastPoseNumber = poseNumber;
        calibrator->LastPoseX = poseX;
        calibrator->LastPoseY = poseY;
        calibrator->LastPoseAngle = poseAngle;
        return 0;
    }

    /// <summary>Runs the line-segment finder over an 8-bit image; without the engine no segment is found,
    /// so the result set is left empty. BadArgument without a finder, image or result set.</summary>
    public static int cip_lineSegmentFinder_run(cip_lineSegmentFinder* finder, cip_lineSegmentFinderParams* parameters, byte* pels, int width, int height, int stride, cip_lineSegmentFinderResultSet* results)
    {
        if (results == null || pels == null || width < 0 || height < 0)
            return BadArgument;
        results->Count = 0;
        return 0;
    }

    /// <summary>Empties a result set.</summary>
    public static void cip_lineSegmentFinderResultSet_destruct(cip_lineSegmentFinderResultSet* results)
    {
        if (results != null)
            results->Count = 0;
    }

    /// <summary>Frees memory the engine allocated with the process heap.</summary>
    public static void delete(void* memory)
    {
        if (memory != null)
            Marshal.FreeHGlobal((IntPtr)memory);
    }
}
