/*
 * Declares managed wrappers for COM classes that handle images, image color conversion and digital
 * input lines, plus the integer enumerations those objects exchange. Each class is marked
 * ComImport with a class GUID, so creating one with new asks the runtime to create the matching
 * COM object. Every extern method has no managed body: the InternalCall and Runtime pair tells the
 * CLR to route the call to the COM object, converting strings to BSTRs and objects to interface
 * pointers or VARIANTs. None of the classes has a field, so all state lives in the COM objects.
 * The enum values cross the boundary as plain integers, so their numbers must stay exactly as
 * written.
 */
namespace Cognex.VisionPro.Interop {
	/// <summary>
	/// ClassInterfaceType.None means the runtime synthesizes no class interface, so members are
	/// reached through the listed interfaces or these extern declarations. The ComSourceInterfaces
	/// string is a list separated by null characters and ended by an extra null; here it names a
	/// single event interface, ICogChangeEvent, which backs ICogChangeEvent_Event.
	/// SuppressUnmanagedCodeSecurity skips the per-call stack walk for unmanaged-code permission on
	/// frameworks that perform one.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
	[System.Runtime.InteropServices.Guid("0A57F6BD-364B-43B0-A4BD-F4A2D667F26E")]
	public class CogImageClass : CogImage, ICogImage, ICogChangeEvent_Event, IPellaRioData, ICogChangeEventConfiguration {
		
		/// <summary>
		/// Width and Height are passed by value as 32-bit ints. Any range checking happens on the
		/// COM side, because the method has no managed body. The DispId is the dispatch identifier
		/// used when the call goes through IDispatch, so it has to stay equal to the COM member's
		/// identifier.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(16805892)]
		public virtual extern void Allocate([System.Runtime.InteropServices.In()] int Width, [System.Runtime.InteropServices.In()] int Height);
		
		/// <summary>
		/// The copy comes back as an ICogImage interface pointer wrapped by the runtime. CopyMode
		/// defaults to cogImageCopyModeCopyPixels, value 0, and C# compiles that default into each
		/// call site, so editing the default affects callers only once they are rebuilt. FHidden
		/// hides the member in type-library browsers but leaves it callable.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(16805896)]
		[System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogImage CopyBase([System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogImageCopyModeConstants CopyMode = Cognex.VisionPro.Interop.CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
		
		/// <summary>
		/// Both names are converted to BSTRs. The parameter order is ToSpaceName first and
		/// FromSpaceName second, so positional calls must supply the destination before the source.
		/// The result arrives as an ICogTransform2D interface pointer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(16805908)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogTransform2D GetTransform([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ToSpaceName, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FromSpaceName);

        /// <summary>
        /// The wrapper has no fields, so it keeps no suspension flag or count; whatever delivery
        /// state this call sets is held by the COM image object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.InternalCall,
            MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();

        /// <summary>
        /// Events this object raises arrive through ICogChangeEvent, the only source interface
        /// named on this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.InternalCall,
            MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
    }
    
    /// <summary>
    /// Unlike the image class, this one declares no event source. FCanCreate, FAppObject and
    /// FPreDeclId describe how type-library clients may reach the class; managed code still creates
    /// it with new. Each conversion method below takes an input image plus X, Y, Width and Height,
    /// and all four of those default to 0.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FAppObject | System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | System.Runtime.InteropServices.TypeLibTypeFlags.FPreDeclId)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	[System.Runtime.InteropServices.Guid("9B21EFC2-B327-4381-A14B-05755FB5DF80")]
	public class CogImageConvertClass : CogImageConvert, ICogImageConvert, ICogObject {
		
		/// <summary>
		/// InputImage is passed as an interface pointer and the result comes back as a new
		/// ICogImage wrapper. The four region ints default to 0, and the COM object decides how a
		/// zero-sized region is treated.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(17104903)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogImage GetRGBImage(
			[System.Runtime.InteropServices.In()] 
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, 
			[System.Runtime.InteropServices.In()] int X = 0, 
			[System.Runtime.InteropServices.In()] int Y = 0, 
			[System.Runtime.InteropServices.In()] int Width = 0, 
			[System.Runtime.InteropServices.In()] int Height = 0);
		
		/// <summary>
		/// Takes the same arguments as GetRGBImage and differs only in its DispId and the
		/// conversion it requests. The result is typed as the general ICogImage, not as a
		/// format-specific interface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(17104897)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogImage GetHSIImage(
			[System.Runtime.InteropServices.In()] 
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, 
			[System.Runtime.InteropServices.In()] int X = 0, 
			[System.Runtime.InteropServices.In()] int Y = 0, 
			[System.Runtime.InteropServices.In()] int Width = 0, 
			[System.Runtime.InteropServices.In()] int Height = 0);
		
		/// <summary>
		/// Unlike the RGB and HSI variants, this one returns ICogImage8Grey, so the result can be
		/// used without a cast wherever that interface is required.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(17104898)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogImage8Grey GetIntensityImage(
			[System.Runtime.InteropServices.In()] 
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, 
			[System.Runtime.InteropServices.In()] int X = 0, 
			[System.Runtime.InteropServices.In()] int Y = 0, 
			[System.Runtime.InteropServices.In()] int Width = 0, 
			[System.Runtime.InteropServices.In()] int Height = 0);
		
		/// <summary>
		/// Adds three double scale factors after the region, each defaulting to 1, so a call that
		/// supplies only the image and region sends 1, 1, 1. Because the scales sit after Height,
		/// setting only RedWhiteBalanceScale means passing all four region values first or using
		/// named arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(17104900)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogImage GetRGBImageFromBayer(
			[System.Runtime.InteropServices.In()] 
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, 
			[System.Runtime.InteropServices.In()] int X = 0, 
			[System.Runtime.InteropServices.In()] int Y = 0, 
			[System.Runtime.InteropServices.In()] int Width = 0, 
			[System.Runtime.InteropServices.In()] int Height = 0, 
			[System.Runtime.InteropServices.In()] double RedWhiteBalanceScale = 1, 
			[System.Runtime.InteropServices.In()] double GreenWhiteBalanceScale = 1, 
			[System.Runtime.InteropServices.In()] double BlueWhiteBalanceScale = 1);
		
		/// <summary>
		/// Has the same nine-argument layout and defaults as GetRGBImageFromBayer; only the DispId
		/// and the requested conversion differ.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(17104901)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogImage GetHSIImageFromBayer(
			[System.Runtime.InteropServices.In()] 
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, 
			[System.Runtime.InteropServices.In()] int X = 0, 
			[System.Runtime.InteropServices.In()] int Y = 0, 
			[System.Runtime.InteropServices.In()] int Width = 0, 
			[System.Runtime.InteropServices.In()] int Height = 0, 
			[System.Runtime.InteropServices.In()] double RedWhiteBalanceScale = 1, 
			[System.Runtime.InteropServices.In()] double GreenWhiteBalanceScale = 1, 
			[System.Runtime.InteropServices.In()] double BlueWhiteBalanceScale = 1);
		
		/// <summary>
		/// The three weights default to 0.299, 0.587 and 0.114 after they were held in single
		/// precision and widened to double, which is why they print with long tails such as
		/// 0.29899999499320984. Together they sum to about 1 (0.299 + 0.587 + 0.114 = 1.000).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(17104902)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogImage8Grey GetIntensityImageFromBayer(
			[System.Runtime.InteropServices.In()] 
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, 
			[System.Runtime.InteropServices.In()] int X = 0, 
			[System.Runtime.InteropServices.In()] int Y = 0, 
			[System.Runtime.InteropServices.In()] int Width = 0, 
			[System.Runtime.InteropServices.In()] int Height = 0, 
			[System.Runtime.InteropServices.In()] double RedGreyscaleWeight = 0.29899999499320984, 
			[System.Runtime.InteropServices.In()] double GreenGreyscaleWeight = 0.5870000123977661, 
			[System.Runtime.InteropServices.In()] double BlueGreyscaleWeight = 0.11400000005960464);
		
		/// <summary>
		/// Extends GetRGBImageFromBayer with a trailing BayerType that defaults to
		/// cogImageConvertBayerTypeGR, the enum's zero value. A caller that omits it therefore
		/// always sends 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(17104905)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogImage GetRGBImageFromBayerEx(
			[System.Runtime.InteropServices.In()] 
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, 
			[System.Runtime.InteropServices.In()] int X = 0, 
			[System.Runtime.InteropServices.In()] int Y = 0, 
			[System.Runtime.InteropServices.In()] int Width = 0, 
			[System.Runtime.InteropServices.In()] int Height = 0, 
			[System.Runtime.InteropServices.In()] double RedWhiteBalanceScale = 1, 
			[System.Runtime.InteropServices.In()] double GreenWhiteBalanceScale = 1, 
			[System.Runtime.InteropServices.In()] double BlueWhiteBalanceScale = 1, 
			[System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogImageConvertBayerTypeConstants BayerType = Cognex.VisionPro.Interop.CogImageConvertBayerTypeConstants.cogImageConvertBayerTypeGR);
		
		/// <summary>
		/// Uses the same layout as GetRGBImageFromBayerEx: the region, then three scales defaulting
		/// to 1, then BayerType defaulting to GR, which is 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(17104906)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogImage GetHSIImageFromBayerEx(
			[System.Runtime.InteropServices.In()] 
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, 
			[System.Runtime.InteropServices.In()] int X = 0, 
			[System.Runtime.InteropServices.In()] int Y = 0, 
			[System.Runtime.InteropServices.In()] int Width = 0, 
			[System.Runtime.InteropServices.In()] int Height = 0, 
			[System.Runtime.InteropServices.In()] double RedWhiteBalanceScale = 1, 
			[System.Runtime.InteropServices.In()] double GreenWhiteBalanceScale = 1, 
			[System.Runtime.InteropServices.In()] double BlueWhiteBalanceScale = 1, 
			[System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogImageConvertBayerTypeConstants BayerType = Cognex.VisionPro.Interop.CogImageConvertBayerTypeConstants.cogImageConvertBayerTypeGR);
		
		/// <summary>
		/// Takes ten arguments: the region, the three grey weights with the same defaults as
		/// GetIntensityImageFromBayer, then BayerType defaulting to GR. To change only BayerType,
		/// use a named argument instead of filling all nine earlier positions.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(17104907)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogImage8Grey GetIntensityImageFromBayerEx(
			[System.Runtime.InteropServices.In()] 
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage InputImage, 
			[System.Runtime.InteropServices.In()] int X = 0, 
			[System.Runtime.InteropServices.In()] int Y = 0, 
			[System.Runtime.InteropServices.In()] int Width = 0, 
			[System.Runtime.InteropServices.In()] int Height = 0, 
			[System.Runtime.InteropServices.In()] double RedGreyscaleWeight = 0.29899999499320984, 
			[System.Runtime.InteropServices.In()] double GreenGreyscaleWeight = 0.5870000123977661, 
			[System.Runtime.InteropServices.In()] double BlueGreyscaleWeight = 0.11400000005960464, 
			[System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogImageConvertBayerTypeConstants BayerType = Cognex.VisionPro.Interop.CogImageConvertBayerTypeConstants.cogImageConvertBayerTypeGR);
		
		/// <summary>
		/// The native BSTR result is converted to a managed string and released by the marshaller.
		/// No DispId is given for this member.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();
		
		/// <summary>
		/// The copy is returned as the general ICogObject interface. Casting it to ICogImageConvert
		/// makes the runtime query the returned COM object for that interface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();
		
		/// <summary>
		/// The identifier string is passed as a BSTR and the result is a bare IUnknown wrapped as
		/// object. A cast to a specific interface performs QueryInterface and throws
		/// InvalidCastException if the object does not support it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// SpecialName and the let_ prefix follow the COM property-put form. UnmanagedType.Struct
        /// on object marshals the value as a VARIANT, so strings, numbers and COM objects pass, and
        /// a managed type with no VARIANT form makes the marshaller throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.InternalCall,
            MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName]
        public virtual extern void let_Tag(
			[System.Runtime.InteropServices.In()] 
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
	}
	
	/// <summary>
	/// Numbering starts at 1 and HSI follows implicitly as 2. No member is 0, so a
	/// default-initialized value of this type matches no name.
	/// </summary>
	public enum CogImageColorSpaceConstants
	{
		
		cogImageColorSpaceRGB = 1,
		
		cogImageColorSpaceHSI,
	}
	
	/// <summary>
	/// The implicit values follow declaration order: GR 0, RG 1, BG 2, GB 3. GR is the default of
	/// the three Ex conversion methods, so reordering these members would change what those
	/// defaults send.
	/// </summary>
	public enum CogImageConvertBayerTypeConstants
	{
		
		cogImageConvertBayerTypeGR,
		
		cogImageConvertBayerTypeRG,
		
		cogImageConvertBayerTypeBG,
		
		cogImageConvertBayerTypeGB,
	}

	/// <summary>
	/// CopyPixels is 0, SharePixels 1 and NoPixels 2. Callers of CopyBase compile in CopyPixels as
	/// 0 when they omit CopyMode.
	/// </summary>
	public enum CogImageCopyModeConstants
	{
		
		cogImageCopyModeCopyPixels,
		
		cogImageCopyModeSharePixels,
		
		cogImageCopyModeNoPixels,
	}
	
	/// <summary>
	/// Read is 1, Write 2 and ReadWrite 3, so ReadWrite equals Read | Write numerically, even
	/// though the enum has no Flags attribute.
	/// </summary>
	public enum CogImageDataModeConstants
	{
		
		cogImageDataModeRead = 1,
		
		cogImageDataModeWrite,
		
		cogImageDataModeReadWrite,
	}
	
	/// <summary>
	/// Diagonal is 1 and Axial is 2; no member is 0.
	/// </summary>
	public enum CogImageInterlacedLightingSequenceTypeConstants
	{
		
		cogImageInterlacedLightingSequenceTypeDiagonal = 1,
		
		cogImageInterlacedLightingSequenceTypeAxial,
	}
	
	/// <summary>
	/// Areascan is 1 and Linescan is 2; no member is 0.
	/// </summary>
	public enum CogImageInterlacedScanTypeConstants
	{
		
		cogImageInterlacedScanTypeAreascan = 1,
		
		cogImageInterlacedScanTypeLinescan,
	}
	
	/// <summary>
	/// The start value is explicit and LightingSequenceType follows implicitly as 16805969.
	/// </summary>
	public enum CogImageInterlacedStateIDs
	{
		
		cogImageInterlaced_ScanType = 16805968,
		
		cogImageInterlaced_LightingSequenceType,
	}
	
	/// <summary>
	/// Values run implicitly from Grey8 = 1 up to ValidRange = 35, then jump to the explicit 4096,
	/// 65534 and 65535. Inserting a member before ValidRange would renumber every member after it.
	/// </summary>
	public enum CogImagePixelFormatConstants
	{
		
		cogImagePixelFormatGrey8 = 1,
		
		cogImagePixelFormatGrey16,
		
		cogImagePixelFormatPackedRGB16,
		
		cogImagePixelFormatPackedRGB32,
		
		cogImagePixelFormatBayer8,
		
		cogImagePixelFormatBayer16,
		
		cogImagePixelFormatUYYVYY,
		
		cogImagePixelFormatUYVY,
		
		cogImagePixelFormatUYV,
		
		cogImagePixelFormatPackedRGB24,
		
		cogImagePixelFormatPackedRGB48,
		
		cogImagePixelFormatPlanarRGB8,
		
		cogImagePixelFormatGrey10,
		
		cogImagePixelFormatGrey12,
		
		cogImagePixelFormatPackedBGR24,
		
		cogImagePixelFormatGrey16BigEndian,
		
		cogImagePixelFormatGrey14,
		
		cogImagePixelFormatGrey10Packed,
		
		cogImagePixelFormatGrey12Packed,
		
		cogImagePixelFormatGrey82Byte,
		
		cogImagePixelFormatRange16,
		
		cogImagePixelFormatPeak16,
		
		cogImagePixelFormatMask8,
		
		cogImagePixelFormatStork,
		
		cogImagePixelFormatPointCloud,
		
		cogImagePixelFormatGrey10p,
		
		cogImagePixelFormatGrey12p,
		
		/// <summary>
		/// The four Bayer formats are 28 to 31 in the order GR, RG, GB, BG, while
		/// CogImageConvertBayerTypeConstants uses GR, RG, BG, GB. Subtracting 28 maps GR and RG
		/// correctly but turns BayerGB8 (30) into 2, which is BG, so the two enums cannot be
		/// converted by a fixed offset.
		/// </summary>
		cogImagePixelFormatBayerGR8,
		
		cogImagePixelFormatBayerRG8,
		
		cogImagePixelFormatBayerGB8,
		
		cogImagePixelFormatBayerBG8,
		
		cogImagePixelFormatYCbCr422_8,
		
		cogImagePixelFormatYCbCr422_8_CbYCrY,
		
		cogImagePixelFormatYUV422_8,
		
		/// <summary>
		/// ValidRange takes 35, one past YUV422_8 at 34. The explicit values below do not continue
		/// this run.
		/// </summary>
		cogImagePixelFormatValidRange,
		
		/// <summary>
		/// Set explicitly to 4096, so the values 36 through 4095 have no name.
		/// </summary>
		cogImagePixelFormatPlanarHSI8 = 4096,
		
		cogImagePixelFormatVariable = 65534,
		
		/// <summary>
		/// 65535 is the largest 16-bit unsigned value, and Variable sits one below it at 65534.
		/// </summary>
		cogImagePixelFormatUnknown = 65535,
	}
	
	/// <summary>
	/// Red is 0, Green 1 and Blue 2. Hue then jumps to 4, leaving 3 unnamed, and Saturation 5 and
	/// Intensity 6 follow.
	/// </summary>
	public enum CogImagePlaneConstants
	{
		
		cogImagePlaneRed,
		
		cogImagePlaneGreen,
		
		cogImagePlaneBlue,
		
		cogImagePlaneHue = 4,
		
		cogImagePlaneSaturation,
		
		cogImagePlaneIntensity,
	}
	
	/// <summary>
	/// All three values are written out explicitly and are consecutive, from 16805897 to 16805899.
	/// </summary>
	public enum CogImageStateIDs
	{
		
		cogImage_SelectedSpaceName = 16805897,
		
		cogImage_CoordinateSpaceTree = 16805898,
		
		cogImage_PixelFromRootTransform = 16805899,
	}
	
	/// <summary>
	/// This ComSourceInterfaces string names two event interfaces, ICogChangeEvent and
	/// ICogInputLineEvents. The concatenation adds the final null that ends the list. The class
	/// implements both ICogChangeEvent_Event and ICogInputLineEvents_Event, so handlers from either
	/// set can be attached.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogInputLineEvents\0" +
        "\0")]
	[System.Runtime.InteropServices.Guid("58F97A02-D485-11D5-BFBA-006008BE1019")]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	public class CogInputLineClass : CogInputLine, ICogInputLine, ICogChangeEvent_Event, ICogInputLineInternal, ICogIOLine, ICogChangeEventConfiguration, ICogObject, ICogInputLineEvents_Event {
		
		/// <summary>
		/// CogInputLineEventsClass.CreateEventSink uses the same DispId, 16781574, so both
		/// declarations bind to the same dispatch member. The string goes as a BSTR and the result
		/// comes back as a bare IUnknown.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(16781574)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		public virtual extern object CreateEventSink([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
		
		/// <summary>
		/// It takes no arguments and returns nothing. The class has no fields, so any sink
		/// registration this makes is held by the COM object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		public virtual extern void AddDotNetSink();

        /// <summary>
        /// Matches the declaration on CogImageClass. This class has two event sources, and the
        /// declaration itself names neither.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.InternalCall,
            MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();

        /// <summary>
        /// Like SuspendEventDelivery, it carries no DispId and passes no arguments, so any state it
        /// acts on is inside the COM input-line object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.InternalCall,
            MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>
        /// The same BSTR-returning declaration appears on CogImageConvertClass and
        /// CogInputLinesClass; the marshaller frees the native string after copying it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.InternalCall,
            MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();
		
		/// <summary>
		/// Returns ICogObject, so a cast is needed to reach the input-line interfaces on the copy.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();
		
		/// <summary>
		/// The result is a bare IUnknown, and a cast performs QueryInterface on it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// The value crosses as a VARIANT, just as in the let_Tag declaration on
        /// CogImageConvertClass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.InternalCall,
            MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName]
        public virtual extern void let_Tag(
			[System.Runtime.InteropServices.In()] 
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
	}
	
	/// <summary>
	/// FHidden only hides the enum in type-library browsers. LowToHigh is 1 and HighToLow is 2,
	/// with no zero member.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public enum CogInputLineEventIDs
	{
		
		cogInputLine_LowToHigh = 1,
		
		cogInputLine_HighToLow,
	}
	
	/// <summary>
	/// Declares a single event source, ICogInputLineEvents, and one extern method. It does not
	/// implement ICogObject, so it has no Clone, CreateObject or let_Tag.
	/// </summary>
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("227C3A10-BE77-11D5-BFAA-006008BE1019")]
	[System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogInputLineEvents\0\0")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	public class CogInputLineEventsClass : CogInputLineEvents, ICogInputLine, ICogInputLineEvents_Event {
		
		/// <summary>
		/// Has the same DispId and marshalling as CogInputLineClass.CreateEventSink: a BSTR goes in
		/// and an IUnknown comes out.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(16781574)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		public virtual extern object CreateEventSink([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
	}
	
	/// <summary>
	/// Enabled at 16781321 and TriggerMode at 16781322 are consecutive. DebounceDuration is set
	/// explicitly to 16781330, leaving 16781323 through 16781329 unnamed.
	/// </summary>
	public enum CogInputLineStateIDs
	{
		
		cogInputLine_Enabled = 16781321,
		
		cogInputLine_TriggerMode,
		
		cogInputLine_DebounceDuration = 16781330,
	}
	
	/// <summary>
	/// The values follow declaration order, from None at 0 to Any at 4. None is the zero value, so
	/// a default-initialized field of this type reads as None.
	/// </summary>
	public enum CogInputLineTriggerModeConstants
	{
		
		cogInputLineTriggerModeNone,
		
		cogInputLineTriggerModeLowToHigh,
		
		cogInputLineTriggerModeHighToLow,
		
		cogInputLineTriggerModeAll,
		
		cogInputLineTriggerModeAny,
	}
	
	/// <summary>
	/// Implementing System.Collections.IEnumerable lets foreach iterate the collection, with the
	/// enumerator supplied by GetEnumerator below. FCanCreate marks the class as creatable for
	/// type-library clients.
	/// </summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
	[System.Runtime.InteropServices.ComImport()]
	[System.Runtime.InteropServices.Guid("8D4D5BB4-C730-11D5-BFAB-006008BE1019")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Security.SuppressUnmanagedCodeSecurity()]
	public class CogInputLinesClass : CogInputLines, ICogInputLines, ICogObject, System.Collections.IEnumerable {
		
		/// <summary>
		/// DispId -4 is the standard COM DISPID_NEWENUM slot. The custom marshaller wraps the
		/// returned COM IEnumVARIANT as a managed IEnumerator, so each MoveNext and Current goes
		/// back to the COM side. FRestricted hides the member from scripting clients but not from
		/// managed code.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(-4)]
		[return: System.Runtime.InteropServices.MarshalAs(
			System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, 
            MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// Item is passed as an interface pointer and the int position is computed by the COM
		/// collection. The value returned for an item that is not present is defined there, not
		/// here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.InteropServices.DispId(16916488)]
		public virtual extern int FindItem([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogInputLine Item);
		
		/// <summary>
		/// SpecialName and the get_ prefix mark this as the accessor of an indexed COM property. It
		/// takes a starting index and a bit count as two ints and returns one int.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[System.Runtime.CompilerServices.SpecialName()]
		[System.Runtime.InteropServices.DispId(1610743812)]
		public virtual extern int get_GroupValue([System.Runtime.InteropServices.In()] int FirstIndex, [System.Runtime.InteropServices.In()] int NumberOfBits);
		
		/// <summary>
		/// The BSTR result is converted to a managed string. No DispId is given here, unlike
		/// FindItem and get_GroupValue.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();
		
		/// <summary>
		/// The copy is returned as ICogObject, so it must be cast back to ICogInputLines, which
		/// performs QueryInterface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();
		
		/// <summary>
		/// The result is a bare IUnknown; a failed cast to a specific interface throws
		/// InvalidCastException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
		    System.Runtime.CompilerServices.MethodImplOptions.InternalCall, 
		    MethodCodeType=System.Runtime.CompilerServices.MethodCodeType.Runtime)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// The value is marshalled as a VARIANT, as in the other let_Tag declarations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.InternalCall,
            MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        [System.Runtime.CompilerServices.SpecialName]
        public virtual extern void let_Tag(
			[System.Runtime.InteropServices.In()] 
			[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
	}
	
	/// <summary>
	/// Every member has an explicit value, and they are not in ascending order (1024, 12, 7, 9, 17,
	/// 10). Declaration order therefore carries no meaning, and no member is 0.
	/// </summary>
	public enum CogLanguageIDConstants
	{
		
		cogLanguageIDDefault = 1024,
		
		cogLanguageIDFrench = 12,
		
		cogLanguageIDGerman = 7,
		
		cogLanguageIDEnglish = 9,
		
		cogLanguageIDJapanese = 17,
		
		cogLanguageIDSpanish = 10,
	}
	
	/// <summary>
	/// The values follow declaration order, from None at 0 to SolidArrowInDisplay at 4, so None is
	/// the default of an uninitialized field.
	/// </summary>
	public enum CogLineAdornmentConstants
	{
		
		cogLineAdornmentNone,
		
		cogLineAdornmentArrowAtReferencePoint,
		
		cogLineAdornmentSolidArrowAtReferencePoint,
		
		cogLineAdornmentArrowInDisplay,
		
		cogLineAdornmentSolidArrowInDisplay,
	}
}
