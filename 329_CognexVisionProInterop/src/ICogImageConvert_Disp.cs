/*
 * Declares the late-bound dispatch view of an image-conversion COM object and redeclares each
 * ICogImageConvert member with new, so calls bind to this interface's own slots. Every member is
 * InternalCall: the runtime forwards each call to the COM object, and there is no managed body.
 * Each conversion takes an input image and an X, Y, Width, Height region and returns an image
 * interface. The Bayer variants add per-channel scales or weights, and the Ex variants also take a
 * Bayer layout.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	#pragma warning disable 1591

	/// <summary>
	/// SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk on each call.
	/// Because this is a ComImport interface, member order fixes the vtable slot each call uses, so
	/// members must not be reordered or removed.
	/// </summary>
	[ComImport, Guid("64DE103D-B327-4381-A14B-05755FB5DF80"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable), SuppressUnmanagedCodeSecurity]
	public interface ICogImageConvert_Disp : ICogImageConvert
	{
		/// <summary>
		/// C# copies optional defaults into each caller at compile time, so changing the X, Y,
		/// Width or Height defaults here affects a caller only after it is rebuilt.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogImage GetRGBImage([MarshalAs(UnmanagedType.Interface), In] ICogImage InputImage, [In] int X = 0, [In] int Y = 0, [In] int Width = 0, [In] int Height = 0);
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogImage GetHSIImage([MarshalAs(UnmanagedType.Interface), In] ICogImage InputImage, [In] int X = 0, [In] int Y = 0, [In] int Width = 0, [In] int Height = 0);
		/// <summary>
		/// Unlike the RGB and HSI conversions, this returns the narrower ICogImage8Grey interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogImage8Grey GetIntensityImage([MarshalAs(UnmanagedType.Interface), In] ICogImage InputImage, [In] int X = 0, [In] int Y = 0, [In] int Width = 0, [In] int Height = 0);
		/// <summary>
		/// A caller that omits the three scales passes 1.0 for every channel, so all channels get
		/// the same scale.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogImage GetRGBImageFromBayer([MarshalAs(UnmanagedType.Interface), In] ICogImage InputImage, [In] int X = 0, [In] int Y = 0, [In] int Width = 0, [In] int Height = 0, [In] double RedWhiteBalanceScale = 1.0, [In] double GreenWhiteBalanceScale = 1.0, [In] double BlueWhiteBalanceScale = 1.0);
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogImage GetHSIImageFromBayer([MarshalAs(UnmanagedType.Interface), In] ICogImage InputImage, [In] int X = 0, [In] int Y = 0, [In] int Width = 0, [In] int Height = 0, [In] double RedWhiteBalanceScale = 1.0, [In] double GreenWhiteBalanceScale = 1.0, [In] double BlueWhiteBalanceScale = 1.0);
		/// <summary>
		/// The default weights are 0.299, 0.587 and 0.114, stored as single-precision values
		/// widened to double, and they sum to 1. For equal channel values of 200 the weighted sum
		/// is 59.8 + 117.4 + 22.8 = 200.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogImage8Grey GetIntensityImageFromBayer([MarshalAs(UnmanagedType.Interface), In] ICogImage InputImage, [In] int X = 0, [In] int Y = 0, [In] int Width = 0, [In] int Height = 0, [In] double RedGreyscaleWeight = 0.29899999499320984, [In] double GreenGreyscaleWeight = 0.5870000123977661, [In] double BlueGreyscaleWeight = 0.11400000005960464);
		/// <summary>
		/// Same parameters as GetRGBImageFromBayer plus a trailing BayerType that defaults to
		/// cogImageConvertBayerTypeGR; the non-Ex methods take no layout argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogImage GetRGBImageFromBayerEx([MarshalAs(UnmanagedType.Interface), In] ICogImage InputImage, [In] int X = 0, [In] int Y = 0, [In] int Width = 0, [In] int Height = 0, [In] double RedWhiteBalanceScale = 1.0, [In] double GreenWhiteBalanceScale = 1.0, [In] double BlueWhiteBalanceScale = 1.0, [In] CogImageConvertBayerTypeConstants BayerType = CogImageConvertBayerTypeConstants.cogImageConvertBayerTypeGR);
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogImage GetHSIImageFromBayerEx([MarshalAs(UnmanagedType.Interface), In] ICogImage InputImage, [In] int X = 0, [In] int Y = 0, [In] int Width = 0, [In] int Height = 0, [In] double RedWhiteBalanceScale = 1.0, [In] double GreenWhiteBalanceScale = 1.0, [In] double BlueWhiteBalanceScale = 1.0, [In] CogImageConvertBayerTypeConstants BayerType = CogImageConvertBayerTypeConstants.cogImageConvertBayerTypeGR);
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogImage8Grey GetIntensityImageFromBayerEx([MarshalAs(UnmanagedType.Interface), In] ICogImage InputImage, [In] int X = 0, [In] int Y = 0, [In] int Width = 0, [In] int Height = 0, [In] double RedGreyscaleWeight = 0.29899999499320984, [In] double GreenGreyscaleWeight = 0.5870000123977661, [In] double BlueGreyscaleWeight = 0.11400000005960464, [In] CogImageConvertBayerTypeConstants BayerType = CogImageConvertBayerTypeConstants.cogImageConvertBayerTypeGR);
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
		new string GetLocalComputerName();
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
		new ICogObject Clone();
		[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
		new object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);

		/// <summary>
		/// UnmanagedType.Struct on an object marshals the value as a VARIANT rather than as an
		/// interface pointer.
		/// </summary>
		new object Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// SpecialName marks let_Tag as the COM property-let accessor, a second by-value setter
		/// beside the set accessor above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		new void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
	}
	#pragma warning restore 1591
}
