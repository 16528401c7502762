/// <summary>
/// Declares fixed-size value types that stand in for native objects, together with the public 3D
/// shape and transform interfaces and the status enums they use. Each struct marked with
/// NativeCppClassAttribute reserves exactly the byte count in its StructLayout Size but names only
/// one private leading field. Managed code can therefore copy, store or point at the whole block
/// without reading its contents by name. The interfaces give the contract a 3D shape offers:
/// ShapeState, IsFinite and IsEmpty, nearest-point, distance and bounding-box queries, and
/// MapShape, which takes an ICog3DTransform. That transform in turn maps single points or
/// collections, and returns inverted, copied and composed transforms as new interface values.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct ccRange
{
    /// <summary>
    /// Only the first 8 of the 24 reserved bytes have a field name. The other 16 exist only through
    /// the Size setting, so copying a ccRange moves all 24 bytes even though managed code can name
    /// none beyond this private long.
    /// </summary>
    private long m_value;
}
/// <summary>
/// UnsafeValueTypeAttribute tells the runtime the type may hold a buffer that can overrun. Methods
/// with locals of this 56-byte type then get stack overrun checks, while the layout itself is
/// unchanged.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=56)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
internal struct ccSecurityViolation
{
    /// <summary>
    /// The type has no constructor, property or method. Its bytes change only by whole-value copy
    /// or by writing through a pointer, and a default instance has all 56 bytes zeroed.
    /// </summary>
    private long m_value;
}
/// <summary>
/// Size=16 with a double field names bytes 0 to 7. Bytes 8 to 15 have no name, so managed code can
/// reach them only through a pointer at offset 8.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
internal struct RealPair
{
    /// <summary>
    /// Typing the leading field as double rather than long keeps the 16-byte size and 8-byte
    /// alignment. It changes only how the first slot looks from managed code.
    /// </summary>
    private double m_value;
}
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=48)]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct ccUnknownError
{
    /// <summary>
    /// 48 bytes are reserved and 8 are named. The remaining 40 bytes after this long are unnamed
    /// from the managed side.
    /// </summary>
    private long m_value;
}
/// <summary>
/// 24 bytes is room for three doubles at offsets 0, 8 and 16. Only the one at offset 0 is declared
/// below.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
internal struct RealTriple
{
    private double m_value;
}
/// <summary>
/// Unlike the pair, triple and error blocks above, this type has no UnsafeValueTypeAttribute, so
/// locals of it get no extra overrun checks.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct ccPersistent
{
    private long m_value;
}
/// <summary>
/// With an int as its only field the struct aligns on 4 bytes rather than 8. Size=16 still fixes
/// the total, leaving 12 unnamed bytes after the 4-byte int.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct PelCell
{
    private int m_value;
}
/// <summary>
/// Size=8 equals one long, so here the declared field covers the whole struct and no byte is left
/// unnamed.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=8)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock8
{
    private long m_value;
}
/// <summary>
/// The 16-byte blocks A to E share the same declaration but are distinct types. A value of one
/// cannot be assigned to another without an explicit reinterpretation, even though their layouts
/// match byte for byte.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock16C
{
    private long m_value;
}
/// <summary>
/// 4 named bytes from the int are followed by 4 unnamed ones, and the struct aligns on 4 bytes.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=8)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct PelSlot
{
    private int m_value;
}
/// <summary>
/// Same 16-byte long-led layout as LongBlock16C, kept as a separate type.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock16B
{
    private long m_value;
}
/// <summary>
/// A 4-byte int in a 16-byte block leaves 12 bytes, room for three more ints that carry no name
/// here.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct ccPelRect
{
    private int m_value;
}
/// <summary>
/// A nested type does not embed itself in its outer struct, so ccStatistics stays at 40 bytes
/// whatever NoSamples holds.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct ccStatistics
{
    private long m_value;
    /// <summary>
    /// A public type nested inside an internal struct is still reachable only within this assembly.
    /// CLSCompliant(false) exempts it from CLS compliance checking.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    [global::System.CLSCompliantAttribute(false)]
    public struct NoSamples
    {
        /// <summary>
        /// The nested block is 16 bytes, with the first 8 named and 8 unnamed.
        /// </summary>
        private long m_value;
    }
}
/// <summary>
/// The 24-byte blocks A to E each name one long at offset 0 and leave 16 bytes unnamed. Choosing
/// the wrong one of them is a type error even though the sizes agree.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock24C
{
    private long m_value;
}
/// <summary>
/// Identical in layout to LongBlock24C.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock24E
{
    private long m_value;
}
/// <summary>
/// 32 bytes is four longs' worth, of which only the one at offset 0 is named.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=32)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock32C
{
    private long m_value;
}
/// <summary>
/// The 32-byte blocks A to C are interchangeable in size and layout only, not in type.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=32)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock32B
{
    private long m_value;
}
/// <summary>
/// Same 32-byte shape as LongBlock32B and LongBlock32C.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=32)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock32A
{
    private long m_value;
}
/// <summary>
/// Another 24-byte block, differing from the other 24-byte blocks only by name.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock24B
{
    private long m_value;
}
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock24A
{
    private long m_value;
}
/// <summary>
/// The 16-byte family continues here. Like LongBlock16B to LongBlock16E it has no
/// UnsafeValueTypeAttribute.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock16A
{
    private long m_value;
}
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock16D
{
    private long m_value;
}
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock16E
{
    private long m_value;
}
/// <summary>
/// The last of the 24-byte long-led blocks, with the same 8 named bytes and 16 unnamed bytes.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct LongBlock24D
{
    private long m_value;
}
/// <summary>
/// ccShape is 56 bytes like ccSecurityViolation, but lacks UnsafeValueTypeAttribute, so only the
/// latter asks for overrun checks on its locals.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=56)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct ccShape
{
    private long m_value;
}
/// <summary>
/// 88 is a multiple of 8 (eleven longs). An array of these therefore packs with no gap between
/// elements and each element starts on an 8-byte boundary.
/// </summary>
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=88)]
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
[global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
internal struct ccQuaternion
{
    /// <summary>
    /// Only offset 0 is named out of 88 bytes, and 80 remain without names.
    /// </summary>
    private long m_value;
}
/// <summary>
/// There is no StructLayoutAttribute and no instance field, so C# gives this struct a size of one
/// byte. Its only content is the three nested 48-byte types.
/// </summary>
[global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
internal struct ccRangeDefs
{
    /// <summary>
    /// Nested types add nothing to ccRangeDefs's own size. Each of BadParams, Errors and
    /// NotPartialRange is its own 48-byte type, written from outside as ccRangeDefs.BadParams and
    /// so on.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=48)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    [global::System.CLSCompliantAttribute(false)]
    public struct BadParams
    {
        private long m_value;
    }
    /// <summary>
    /// Same 48-byte layout and overrun checking as BadParams.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=48)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    [global::System.CLSCompliantAttribute(false)]
    public struct Errors
    {
        private long m_value;
    }
    /// <summary>
    /// The third 48-byte nested type, with identical attributes to its two siblings.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=48)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    [global::System.CLSCompliantAttribute(false)]
    public struct NotPartialRange
    {
        private long m_value;
    }
}
namespace d
{
    /// <summary>
    /// This is the only type in namespace d. It is 8 bytes, fully covered by its single long.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=8)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct LanguageSupport
    {
        private long m_value;
    }
}
namespace Cognex.VisionPro3D
{
    /// <summary>
    /// Numbering starts at 1, so a zeroed or default variable of this enum holds 0, which matches
    /// neither member. A switch with only these two cases falls through for it.
    /// </summary>
    public enum Cog3DShapeProjectionStatusConstants
    {
        StandardProjection = 1,
        DegenerateProjection = 2
    }
    /// <summary>
    /// Clone and MapShape both return ICog3DShape, so their results accept the same queries as the
    /// original. ComputeBoundingBox instead returns the concrete Cog3DAlignedBox type.
    /// </summary>
    public interface ICog3DShape
    {
        ICog3DShape Clone();
        [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.FilterLevel4)]
        bool IsFinite {
            // MarshalAs U1 makes the bool cross to native code as a single byte, 0 for false,
            // instead of the 4-byte BOOL that platform interop uses by default for bool.
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }
        [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.FilterLevel4)]
        bool IsEmpty {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }
        /// <summary>
        /// Both the query point and the result are Cog3DVect3 values passed by value.
        /// ComputeDistance takes the same argument, so the two calls can be made with one point.
        /// </summary>
        Cog3DVect3 ComputeNearestPoint(Cog3DVect3 point3D);
        double ComputeDistance(Cog3DVect3 point3D);
        Cog3DAlignedBox ComputeBoundingBox();
        /// <summary>
        /// MapShape takes the transform as the interface type, so any ICog3DTransform, linear or
        /// not as reported by its Linear property, is accepted here.
        /// </summary>
        ICog3DShape MapShape(ICog3DTransform transform);
        /// <summary>
        /// Unlike IsFinite and IsEmpty, ShapeState is read-write. Its type's values 1 to 16 are
        /// named Vertex, Curve, Surface, Volume and Collection.
        /// </summary>
        [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.FilterLevel4)]
        Cog3DShapeStateConstants ShapeState { get; set; }
        /// <summary>
        /// Read-write string with no marshalling attribute, unlike the bool members above.
        /// </summary>
        string SelectedSpaceName3D { get; set; }
    }
    /// <summary>
    /// The members carry a Surface suffix, as the vertex, volume and curve interfaces carry theirs.
    /// A type implementing several of these interfaces alongside ICog3DShape can therefore give
    /// separate nearest-point and distance answers per role without name clashes.
    /// </summary>
    public interface ICog3DSurface
    {
        double ComputeArea();
        [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.FilterLevel4)]
        bool IsDegenerateSurface {
            // The degeneracy flag uses the same one-byte bool marshalling as the shape interface's
            // flags.
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }
        Cog3DVect3 ComputeNearestPointSurface(Cog3DVect3 point3D);
        double ComputeDistanceSurface(Cog3DVect3 point3D);
    }
    /// <summary>
    /// This interface has only a nearest-point and distance pair. Unlike the surface, volume and
    /// curve interfaces it has no measure such as area, volume or perimeter and no degeneracy flag.
    /// </summary>
    public interface ICog3DVertex
    {
        Cog3DVect3 ComputeNearestPointVertex(Cog3DVect3 point3D);
        double ComputeDistanceVertex(Cog3DVect3 point3D);
    }
    /// <summary>
    /// ComputeVolume returns a double, while IsDegenerateVolume reports separately through a
    /// one-byte bool.
    /// </summary>
    public interface ICog3DVolume
    {
        double ComputeVolume();
        [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.FilterLevel4)]
        bool IsDegenerateVolume {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }
        Cog3DVect3 ComputeNearestPointVolume(Cog3DVect3 point3D);
        double ComputeDistanceVolume(Cog3DVect3 point3D);
    }
    /// <summary>
    /// ComputePerimeter is the curve's counterpart to ComputeArea and ComputeVolume.
    /// </summary>
    public interface ICog3DCurve
    {
        double ComputePerimeter();
        [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.FilterLevel4)]
        bool IsDegenerateCurve {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }
        Cog3DVect3 ComputeNearestPointCurve(Cog3DVect3 point3D);
        double ComputeDistanceCurve(Cog3DVect3 point3D);
    }
    /// <summary>
    /// None is the explicit value 3, not zero, so a zeroed variable of this enum matches none of
    /// Intersect, Overlap or None.
    /// </summary>
    public enum Cog3DShapeIntersectionStatusConstants
    {
        Intersect = 1,
        Overlap = 2,
        None = 3
    }
    /// <summary>
    /// Empty is 0, so default(Cog3DRangeTypeConstants) and any zeroed field read as Empty. Partial
    /// is 1 and Full is 2, even though Partial is listed first.
    /// </summary>
    public enum Cog3DRangeTypeConstants
    {
        Partial = 1,
        Empty = 0,
        Full = 2
    }
    /// <summary>
    /// Inversion, copying and composition each return a new ICog3DTransform value rather than
    /// filling an out parameter. Calls can therefore chain, for example
    /// a.ComposeBase(b.InverseBase()), and the result feeds straight into MapPoint or MapPoints.
    /// </summary>
    public interface ICog3DTransform
    {
        Cog3DVect3 MapPoint(Cog3DVect3 point3D);
        /// <summary>
        /// The collection form takes and returns Cog3DVect3Collection, so a batch of points goes
        /// through one call instead of one MapPoint call per point.
        /// </summary>
        Cog3DVect3Collection MapPoints(Cog3DVect3Collection points3D);
        ICog3DTransform InverseBase();
        ICog3DTransform CopyBase();
        ICog3DTransform ComposeBase(ICog3DTransform rhs);
        /// <summary>
        /// Read-only, and returned to native callers as a one-byte bool like the shape flags.
        /// </summary>
        bool Linear {
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get;
        }
    }
    /// <summary>
    /// The values 1, 2, 4, 8 and 16 each occupy their own bit, so no two members overlap. The enum
    /// carries no Flags attribute, and 0 names no member.
    /// </summary>
    public enum Cog3DShapeStateConstants
    {
        Vertex = 1,
        Curve = 2,
        Surface = 4,
        Volume = 8,
        Collection = 16
    }
    /// <summary>
    /// The values 1, 4, 5 and 7 are not contiguous. Casting 0, 2, 3 or 6 produces an unnamed value
    /// that Enum.IsDefined reports as not defined.
    /// </summary>
    public enum Cog3DCameraCalibrationDistortionModelConstants
    {
        eSineTanLawProjection = 1,
        eNoDistortion = 4,
        e3ParamRadial = 5,
        eTelecentric = 7
    }
    /// <summary>
    /// The delegate receives only a bare address. The signature says nothing about the layout
    /// behind it or how long it stays valid.
    /// </summary>
    internal delegate void CogTelvirenTreeDelegate(System.IntPtr args);
    /// <summary>
    /// The six 104-byte blocks A to F share one declaration. 104 bytes is thirteen longs, and only
    /// the first has a name.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=104)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct Block104A
    {
        private long m_value;
    }
    /// <summary>
    /// Identical in size and layout to Block104A, but a distinct type.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=104)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct Block104B
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=104)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct Block104C
    {
        private long m_value;
    }
    /// <summary>
    /// Another 104-byte block in the same series.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=104)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct Block104D
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=104)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct Block104E
    {
        private long m_value;
    }
    /// <summary>
    /// Last of the 104-byte series, with no UnsafeValueTypeAttribute, like the other five.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=104)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct Block104F
    {
        private long m_value;
    }
}
namespace Telviren.CoordinateSpace
{
    /// <summary>
    /// The 48-byte event argument blocks here (space added, subtree deleted, tree added, transform
    /// changed) all carry UnsafeValueTypeAttribute. So do the 80-byte name changed and subtree
    /// moved blocks.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=48)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct SpaceAddedEventArgs
    {
        private long m_value;
    }
    /// <summary>
    /// Transform is only 8 bytes, the size of one long, far smaller than the 104-byte Rigid and
    /// Affine blocks and the 80-byte Rotation block.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=8)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct Transform
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=48)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct SubtreeDeletedEventArgs
    {
        private long m_value;
    }
    /// <summary>
    /// At 352 bytes this is the largest block in the file. Unlike the event argument types around
    /// it, it has no UnsafeValueTypeAttribute.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=352)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct Tree
    {
        private long m_value;
    }
    /// <summary>
    /// 80 bytes, 32 more than the added and deleted event arguments. SubtreeMovedEventArgs has the
    /// same 80-byte size.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=80)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct NameChangedEventArgs
    {
        private long m_value;
    }
    /// <summary>
    /// Rigid and Affine both reserve 104 bytes, the same size as the Block104 series, but they are
    /// not interchangeable types.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=104)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct Rigid
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=48)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct TreeAddedEventArgs
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=104)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct Affine
    {
        private long m_value;
    }
    /// <summary>
    /// 80 bytes, 24 fewer than Rigid and Affine.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=80)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct Rotation
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=48)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct TransformChangedEventArgs
    {
        private long m_value;
    }
    /// <summary>
    /// Same 80-byte size and attributes as NameChangedEventArgs.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=80)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct SubtreeMovedEventArgs
    {
        private long m_value;
    }
}
namespace Telviren.CoordinateSpace.Exception
{
    /// <summary>
    /// All nine exception blocks in this namespace are 24 bytes with one long and no
    /// UnsafeValueTypeAttribute. The blocks in Telviren.Exception and Telviren.Math.Exception match
    /// them.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct CoordSpacePartiallyQualifiedName
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct FixturedSpaceNameCollision
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct SpaceTreeDuplicateChildName
    {
        /// <summary>
        /// Same 24-byte exception layout as its neighbours.
        /// </summary>
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct SpaceTreeInvalidNameSyntax
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct SpaceTreeInvalidNodeLocation
    {
        /// <summary>
        /// Another 24-byte exception block, distinguished only by its type name.
        /// </summary>
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct SpaceTreeNameNotInTree
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct SpaceTreeNameNotUnique
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct SpaceTreeNodeIsRoot
    {
        /// <summary>
        /// Identical layout to the other coordinate-space exception blocks.
        /// </summary>
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct SpaceTreeNotBound
    {
        private long m_value;
    }
}
namespace Telviren.Event
{
    /// <summary>
    /// The six 40-byte event blocks here name 8 bytes each and leave 32 unnamed, with no
    /// overrun-check attribute.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct EventBlock40D
    {
        private long m_value;
    }
    /// <summary>
    /// ArgumentBase is 8 bytes, so its single long covers it entirely.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=8)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct ArgumentBase
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct EventBlock40A
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct EventBlock40B
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct EventBlock40E
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct EventBlock40C
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct EventBlock40F
    {
        private long m_value;
    }
    /// <summary>
    /// The six 96-byte event blocks name 8 bytes and leave 88 unnamed.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=96)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct EventBlock96F
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=96)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct EventBlock96C
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=96)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct EventBlock96D
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=96)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct EventBlock96E
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=96)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct EventBlock96B
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=96)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct EventBlock96A
    {
        private long m_value;
    }
}
namespace Telviren.Exception
{
    /// <summary>
    /// The five blocks in this namespace share the 24-byte, one-long layout used by the
    /// coordinate-space exception blocks.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct ArgumentNull
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct ArgumentOutOfRange
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct NotImplemented
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct NotSupported
    {
        private long m_value;
    }
    /// <summary>
    /// Within this namespace an unqualified Exception resolves to this struct rather than
    /// System.Exception. That is one reason system types in this file are written with
    /// global::System qualification.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct Exception
    {
        private long m_value;
    }
}
namespace Telviren.Math.Exception
{
    /// <summary>
    /// Sole type in Telviren.Math.Exception, using the same 24-byte layout.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct DegenerateTransform
    {
        private long m_value;
    }
}
namespace Telviren.Math
{
    /// <summary>
    /// 72 bytes is nine doubles. Only the first, at offset 0, is named, and the struct carries
    /// overrun checks.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=72)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct MathBlock72
    {
        private double m_value;
    }
    /// <summary>
    /// 96 bytes is twelve doubles' worth. MathBlock96A and MathBlock96B are distinct types with
    /// identical layouts.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=96)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct MathBlock96A
    {
        private double m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=96)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct MathBlock96B
    {
        private double m_value;
    }
}
namespace Telviren.Text
{
    /// <summary>
    /// 32 bytes led by a long, with UnsafeValueTypeAttribute, so locals of it get overrun checks
    /// like the 48-byte event arguments.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=32)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct UTF8
    {
        private long m_value;
    }
}
namespace boost
{
    /// <summary>
    /// The lowercase names exception and bad_function_call are kept as they stand. Being internal
    /// structs in namespace boost, they do not collide with System.Exception or the Telviren
    /// exception struct.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct exception
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock16E
    {
        private long m_value;
    }
    /// <summary>
    /// 24 bytes, the same size as the Telviren exception blocks, but 16 smaller than the exception
    /// block above.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct bad_function_call
    {
        private long m_value;
    }
    /// <summary>
    /// At 160 bytes this is the largest block in the boost namespace, and it carries overrun
    /// checks.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=160)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock160
    {
        private long m_value;
    }
    /// <summary>
    /// The seven 16-byte blocks in this namespace carry no UnsafeValueTypeAttribute.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock16F
    {
        private long m_value;
    }
    /// <summary>
    /// The twelve 40-byte blocks here (A to L) all carry UnsafeValueTypeAttribute, unlike the
    /// 40-byte event blocks in Telviren.Event.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock40A
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock40D
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock40J
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock40H
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock40C
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock40B
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock40F
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock40E
    {
        private long m_value;
    }
    /// <summary>
    /// Another of the 16-byte blocks, with 8 named and 8 unnamed bytes.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock16B
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock16C
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock16D
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock16G
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=16)]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock16A
    {
        private long m_value;
    }
    /// <summary>
    /// Same 40-byte checked layout as the other lettered 40-byte blocks.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock40K
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock40I
    {
        private long m_value;
    }
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock40L
    {
        private long m_value;
    }
    /// <summary>
    /// Last of the 40-byte blocks, identical in layout to BoostBlock40A.
    /// </summary>
    [global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Sequential, Size=40)]
    [global::System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
    [global::System.Runtime.CompilerServices.NativeCppClassAttribute()]
    internal struct BoostBlock40G
    {
        private long m_value;
    }
}
