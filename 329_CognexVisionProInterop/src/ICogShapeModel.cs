/*
 * Dual COM interface that extends ICogShapeModelFeature with queries for an effective weight and
 * an effective polarity, and a method that returns an ICogModelFeatureIterator. Its members keep
 * their declared order, which fixes their vtable slots.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop;

[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("51E3773B-AA37-4072-8A8A-BED047D32F48")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | 
                                            System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | 
                                            System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
[System.Security.SuppressUnmanagedCodeSecurity]
public interface ICogShapeModel : ICogShapeModelFeature
{
    /// <summary>
    /// Takes no arguments and returns the weight as a double.
    /// </summary>
    [System.Runtime.InteropServices.DispId(17043463)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    double GetEffectiveWeight();

    /// <summary>
    /// The enum result has no MarshalAs attribute, so it crosses as its underlying integer value.
    /// </summary>
    [System.Runtime.InteropServices.DispId(17043464)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    CogShapeModelPolarityConstants GetEffectivePolarity();

    /// <summary>
    /// If the caller omits InitialIndex, 0 is passed. The iterator comes back as a COM interface
    /// pointer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(17043477)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICogModelFeatureIterator CreateSubFeatureIterator([In] int InitialIndex = 0);
}
