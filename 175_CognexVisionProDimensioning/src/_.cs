/*
 * Declares public 8-byte value types marked NativeCppClass, one per dimensioning tool dispatch
 * interface, each holding a single private long. Managed code can name these types and form
 * pointers to them, as the tool wrappers do with their _Disp pointer fields, without access to any
 * members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// These types are public, so pointers to them may appear in protected members of public classes,
/// such as the ComPointer fields of the tool wrappers. Any less accessible type would not compile
/// there.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogAngleLineLineTool_Disp
{
    private long data;
}
/// <summary>
/// Size 8 equals the one long field, so the layout adds no padding; every struct in this file
/// follows that shape.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogAnglePointPointTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogCreateCircleTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogCreateEllipseTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogCreateLineBisectPointsTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogCreateLineParallelTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogCreateLinePerpendicularTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogCreateLineTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogCreateSegmentAvgSegsTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogCreateSegmentTool_Disp
{
    private long data;
}
/// <summary>
/// Same shape as the ones above; the distance tool interfaces from here on are declared the same
/// way.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogDistanceCircleCircleTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogDistanceLineCircleTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogDistanceLineEllipseTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogDistancePointCircleTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogDistancePointEllipseTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogDistancePointLineTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogDistancePointPointTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogDistancePointSegmentTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogDistanceSegmentCircleTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogDistanceSegmentEllipseTool_Disp
{
    private long data;
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogDistanceSegmentLineTool_Disp
{
    private long data;
}
/// <summary>
/// The single field is private and nothing else is declared, so values of this type can only be
/// copied or addressed as a whole and never inspected from managed code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct ICogDistanceSegmentSegmentTool_Disp
{
    private long data;
}
