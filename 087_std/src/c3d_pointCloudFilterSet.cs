using System.Runtime.InteropServices;
#pragma warning disable 1591

/// <summary>
/// Managed representation of the C3D structure: <c>c3d_pointCloudFilterSet</c>.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal unsafe struct c3d_pointCloudFilterSet {
    /// <summary>
    /// Only the 56-byte size matters; this field sets 8-byte alignment and the rest is padding, so
    /// the native layout must match.
    /// </summary>
    long _dummy;

} // struct c3d_pointCloudFilterSet
