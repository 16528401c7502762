using System.Runtime.InteropServices;
#pragma warning disable 1591

/// <summary>
/// Managed representation of the C3D structure: <c>c3d_pointCloudGenerationParams</c>.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=192)]
internal unsafe struct c3d_pointCloudGenerationParams {
    /// <summary>
    /// The declared size of 192 bytes must match the native struct; this field only gives 8-byte
    /// alignment.
    /// </summary>
    long _dummy;

} // struct c3d_pointCloudGenerationParams
