/*
 * Declares a dual COM interface that converts an ICogImage into RGB, HSI or intensity images,
 * either directly or from Bayer-pattern input, each for a region given by X, Y, Width and Height.
 * Every method has an explicit DispId and returns the new image as an interface pointer. The Bayer
 * methods add per-channel white-balance scales or greyscale weights. The Ex variants also add a
 * BayerType parameter that defaults to the GR constant. All defaults are C# optional values that
 * the compiler applies at each call site.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// FDual together with FDispatchable means the interface supports both vtable calls and
    /// IDispatch; without an InterfaceType attribute the runtime uses the dual layout, so the
    /// method order defines the vtable slots.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("A0A5127F-55DD-46B5-B8DE-4FF25EDAF996")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags)((TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual) 
                    | TypeLibTypeFlags.FDispatchable)))]
    public interface ICogImageConvert
    {
        /// <summary>
        /// The region arguments default to 0; what a zero Width or Height selects is decided by the
        /// native side, not by this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17104903)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage GetRGBImage([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In()] int X = 0, [In()] int Y = 0, [In()] int Width = 0, [In()] int Height = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17104897)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage GetHSIImage([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In()] int X = 0, [In()] int Y = 0, [In()] int Width = 0, [In()] int Height = 0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17104898)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage8Grey GetIntensityImage([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In()] int X = 0, [In()] int Y = 0, [In()] int Width = 0, [In()] int Height = 0);

        /// <summary>
        /// The three white-balance scales default to 1d and are passed as separate red, green and
        /// blue arguments, in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17104900)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage GetRGBImageFromBayer([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In()] int X = 0, [In()] int Y = 0, [In()] int Width = 0, [In()] int Height = 0, [In()] double RedWhiteBalanceScale = 1d, [In()] double GreenWhiteBalanceScale = 1d, [In()] double BlueWhiteBalanceScale = 1d);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17104901)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage GetHSIImageFromBayer([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In()] int X = 0, [In()] int Y = 0, [In()] int Width = 0, [In()] int Height = 0, [In()] double RedWhiteBalanceScale = 1d, [In()] double GreenWhiteBalanceScale = 1d, [In()] double BlueWhiteBalanceScale = 1d);

        /// <summary>
        /// The greyscale weights are the single-precision values of 0.299, 0.587 and 0.114 widened
        /// to double, and they sum to 1.000. For example, a weighted sum with red, green and blue
        /// all equal to 200 gives 59.8 + 117.4 + 22.8 = 200.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17104902)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage8Grey GetIntensityImageFromBayer([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In()] int X = 0, [In()] int Y = 0, [In()] int Width = 0, [In()] int Height = 0, [In()] double RedGreyscaleWeight = 0.29899999499320984, [In()] double GreenGreyscaleWeight = 0.5870000123977661, [In()] double BlueGreyscaleWeight = 0.11400000005960464);

        /// <summary>
        /// This method matches GetRGBImageFromBayer with BayerType appended last, so positional
        /// arguments shared with the non-Ex method keep their meaning. The DispIds in this
        /// interface do not follow declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17104905)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage GetRGBImageFromBayerEx([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In()] int X = 0, [In()] int Y = 0, [In()] int Width = 0, [In()] int Height = 0, [In()] double RedWhiteBalanceScale = 1d, [In()] double GreenWhiteBalanceScale = 1d, [In()] double BlueWhiteBalanceScale = 1d, [In()] CogImageConvertBayerTypeConstants BayerType = CogImageConvertBayerTypeConstants.cogImageConvertBayerTypeGR);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17104906)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage GetHSIImageFromBayerEx([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In()] int X = 0, [In()] int Y = 0, [In()] int Width = 0, [In()] int Height = 0, [In()] double RedWhiteBalanceScale = 1d, [In()] double GreenWhiteBalanceScale = 1d, [In()] double BlueWhiteBalanceScale = 1d, [In()] CogImageConvertBayerTypeConstants BayerType = CogImageConvertBayerTypeConstants.cogImageConvertBayerTypeGR);

        /// <summary>
        /// The intensity methods return ICogImage8Grey, while the RGB and HSI methods return the
        /// general ICogImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17104907)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogImage8Grey GetIntensityImageFromBayerEx([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In()] int X = 0, [In()] int Y = 0, [In()] int Width = 0, [In()] int Height = 0, [In()] double RedGreyscaleWeight = 0.29899999499320984, [In()] double GreenGreyscaleWeight = 0.5870000123977661, [In()] double BlueGreyscaleWeight = 0.11400000005960464, [In()] CogImageConvertBayerTypeConstants BayerType = CogImageConvertBayerTypeConstants.cogImageConvertBayerTypeGR);
    }
}
