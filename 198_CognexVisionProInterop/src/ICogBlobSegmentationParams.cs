/*
 * Declares the COM-imported interface that configures the segmentation step of blob analysis on a
 * native object. Three byte-array maps are exposed as get_/set_ method pairs, and each pair shares
 * one DispId. A family of SetSegmentation methods each chooses one mode and sets all of its
 * parameters in one call, and the threshold modes also take a polarity enum. Arrays cross as
 * SAFEARRAYs of bytes, and the setters take them by ref, so callers must pass array variables, not
 * expressions.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Security;


    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("771951DC-62AA-4F2D-BCD2-2C32A7CB6B86")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogBlobSegmentationParams {

        /// <summary>
        /// A byte[] return with no MarshalAs is marshaled as a SAFEARRAY of unsigned bytes and
        /// arrives as a new managed array. Changing that array does not change the native map until
        /// it is passed back to set_PreMap.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(16842940)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        byte[] get_PreMap();

        /// <summary>
        /// This shares its DispId with get_PreMap, making the two the get and put halves of one
        /// dispatch property. It is a method rather than a property setter because a setter cannot
        /// take a ref parameter, so callers write set_PreMap(ref map).
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(16842940)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void set_PreMap(
            [System.Runtime.InteropServices.InAttribute()] ref byte[] pVal);

        /// <summary>
        /// This works like get_PreMap: it returns a managed copy of the native SAFEARRAY.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(16842941)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        byte[] get_PostMap();

        /// <summary>
        /// Uses the same DispId as get_PostMap and takes the array by ref, so the call needs a
        /// variable.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(16842941)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void set_PostMap(
            [System.Runtime.InteropServices.InAttribute()] ref byte[] pVal);

        /// <summary>
        /// Returns a managed copy of the Map property, and writing to that copy leaves the native
        /// side unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(16842942)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        byte[] get_Map();

        /// <summary>
        /// Pairs with get_Map through the shared DispId. The array is passed by ref, like the other
        /// map setters.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispIdAttribute(16842942)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void set_Map(
            [System.Runtime.InteropServices.InAttribute()] ref byte[] pVal);

        /// <summary>
        /// This mode takes only a scaling value and no threshold or polarity.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842866)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetSegmentationNone(
            [System.Runtime.InteropServices.InAttribute()] int ScalingValue);

        /// <summary>
        /// The map array goes in by ref next to the scaling value, so callers write
        /// SetSegmentationMap(ref map, scaling).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842867)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetSegmentationMap(
            [System.Runtime.InteropServices.InAttribute()] ref byte[] Map,
            [System.Runtime.InteropServices.InAttribute()] int ScalingValue);

        /// <summary>
        /// This is the only mode here that takes a single threshold, plus the polarity enum, which
        /// crosses as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842868)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetSegmentationHardFixedThreshold(
            [System.Runtime.InteropServices.InAttribute()] int HardFixedThreshold,
            [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogBlobSegmentationPolarityConstants Polarity);

        /// <summary>
        /// This mode adds a threshold after the low and high tail values, and the polarity comes
        /// last.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842869)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetSegmentationHardRelativeThreshold(
            [System.Runtime.InteropServices.InAttribute()] int TailLow,
            [System.Runtime.InteropServices.InAttribute()] int TailHigh,
            [System.Runtime.InteropServices.InAttribute()] int HardRelativeThreshold,
            [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogBlobSegmentationPolarityConstants Polarity);

        /// <summary>
        /// This mode takes only the two tail values and a polarity, with no explicit threshold.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842870)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetSegmentationHardDynamicThreshold(
            [System.Runtime.InteropServices.InAttribute()] int TailLow,
            [System.Runtime.InteropServices.InAttribute()] int TailHigh,
            [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogBlobSegmentationPolarityConstants Polarity);

        /// <summary>
        /// This mode takes a low and a high threshold plus a softness value, instead of the single
        /// threshold of the hard fixed mode.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842871)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetSegmentationSoftFixedThreshold(
            [System.Runtime.InteropServices.InAttribute()] int SoftFixedThresholdLow,
            [System.Runtime.InteropServices.InAttribute()] int SoftFixedThresholdHigh,
            [System.Runtime.InteropServices.InAttribute()] int Softness,
            [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogBlobSegmentationPolarityConstants Polarity);

        /// <summary>
        /// This has the most parameters of the family: the two tails, a low and a high relative
        /// threshold, softness and polarity, in that order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842872)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetSegmentationSoftRelativeThreshold(
            [System.Runtime.InteropServices.InAttribute()] int TailLow,
            [System.Runtime.InteropServices.InAttribute()] int TailHigh,
            [System.Runtime.InteropServices.InAttribute()] int SoftRelativeThresholdLow,
            [System.Runtime.InteropServices.InAttribute()] int SoftRelativeThresholdHigh,
            [System.Runtime.InteropServices.InAttribute()] int Softness,
            [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogBlobSegmentationPolarityConstants Polarity);

        /// <summary>
        /// The two byte maps go in by ref around a grey image passed as a COM interface pointer.
        /// Both offsets default to 0, so callers that omit them pass zero offsets.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16842873)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetSegmentationSubtractionImage(
            [System.Runtime.InteropServices.InAttribute()] ref byte[] PreMap, 
            [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogImage8Grey SubtractionImage, 
            [System.Runtime.InteropServices.InAttribute()] ref byte[] PostMap, 
            [System.Runtime.InteropServices.InAttribute()] int ScalingValue, 
            [System.Runtime.InteropServices.InAttribute()] int SubtractionImageOffsetX = 0, 
            [System.Runtime.InteropServices.InAttribute()] int SubtractionImageOffsetY = 0);
    }
}
