/*
 * Declares COM interop interfaces that let managed code drive three unmanaged one-image operators:
 * a 3x3 grey morphology, an N-by-M grey morphology with per-cell mask and kernel values, and a
 * high-pass filter. Every interface is ComImport, so each member call is forwarded by the runtime
 * to the wrapped COM object and no managed logic runs. A caller configures an operator through its
 * settable properties, then calls Execute with an input image, an optional region mode and an
 * optional region, and gets an image interface back. Strings cross as BSTRs, objects as COM
 * interface pointers, and Tag as a VARIANT.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;
    using Cognex.VisionPro.Interop;


    //
    // Start of interfaces.
    //
	[System.Runtime.InteropServices.ComImport, System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.TypeLibTypeAttribute((short)4112), System.Runtime.InteropServices.GuidAttribute("B046CA7B-BD92-4757-B655-4DDB3D343A0D")]
	public interface ICogIPOneImageGreyMorphology_Disp : ICogIPOneImageGreyMorphology
	{
		/// <summary>
		/// Enabled, ControlProgID, OperatorName, HasChanged and EventDeliverySuspended carry the
		/// same DispIds in all three _Disp interfaces here. Late-bound callers therefore reach them
		/// by the same number whichever operator they hold, so a DispId changed in one interface
		/// should be changed in the others too.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863581)] bool Enabled { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// ControlProgID is marshaled as a BSTR in both directions. Assigning a managed string
		/// allocates a BSTR for the duration of the call, and reading it converts the returned BSTR
		/// back into a managed string.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863634)] string ControlProgID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
		/// <summary>
		/// OperatorName has its own DispId, distinct from Enabled and ControlProgID, and uses the
		/// same BSTR marshaling as ControlProgID.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863582)] string OperatorName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
		/// <summary>
		/// The input image crosses as a COM interface pointer. RegionMode is optional, and C#
		/// callers that omit it get enum value 1 from DefaultParameterValue. Region is marked
		/// optional but declares no default value. This redeclaration of Execute has no DispId,
		/// unlike the Execute in the base high-pass interface further down.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogImage Execute([System.Runtime.InteropServices.In,
			System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
			ICogImage InputImage,
			[System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue((Cognex.VisionPro.Interop.CogRegionModeConstants)(1)), 
			System.Runtime.InteropServices.In] Cognex.VisionPro.Interop.CogRegionModeConstants RegionMode,
			[System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
			ICogRegion Region);
		/// <summary>
		/// Elements has only a getter, so the element object cannot be replaced through this
		/// interface. Callers can only read the interface pointer it returns.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863617)] Cognex.VisionPro.Interop.CogIPOneImageGreyMorphology3x3Elements Elements { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
		get; }
		/// <summary>
		/// Operation uses DispId 16863618 here, while the NxM interface's Operation uses 16863262
		/// for the same enum type. Late-bound code must not assume one DispId for Operation across
		/// operators.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863618)] Cognex.VisionPro.Interop.CogIPOneImageMorphologyOperationConstants Operation { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// Width has a getter only, so the operator's width cannot be assigned through this
		/// interface.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863619)] int Width { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Height is read-only like Width, whereas OriginX and OriginY below have setters.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863620)] int Height { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// OriginX is a plain int with no marshaling attributes. Nothing on the managed side checks
		/// its range, and the value passes straight to the COM object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863621)] int OriginX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// OriginY follows the same rules as OriginX: readable, writable and passed through
		/// unchecked.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863622)] int OriginY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// GetLocalComputerName takes no arguments and returns a BSTR that the marshaler converts
		/// to a managed string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetLocalComputerName();
		/// <summary>
		/// Clone returns the copy as the general ICogObject interface, so callers must cast it back
		/// to the operator interface they need before using operator-specific members.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogObject Clone();
		/// <summary>
		/// CreateObject takes a single BSTR that names a ProgID or a class ID. It returns the raw
		/// IUnknown pointer as object, which must be cast to a specific interface before use.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string ProgIDOrClassID);
		/// <summary>
		/// Tag is marshaled as a VARIANT in both directions, so it holds any value the marshaler
		/// can wrap in a VARIANT. Unlike the properties above it, Tag declares no DispId.
		/// </summary>
		object Tag { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }
		/// <summary>
		/// let_Tag is a separate SpecialName method alongside the Tag setter, and both take a
		/// VARIANT. It corresponds to COM's by-value property put, while the setter is the other
		/// assignment form. In a ComImport interface, member order fixes the COM slot each call
		/// uses, so removing or reordering either member can make calls reach a different native
		/// method.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		void let_Tag([System.Runtime.InteropServices.In,
					  System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
			object pVal);
		/// <summary>
		/// HasChanged has both a getter and a setter, so callers can set it back themselves after
		/// reading it. Its DispId matches the one in the other two _Disp interfaces.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16822289)] bool HasChanged { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// SuspendEventDelivery takes no arguments and returns nothing, so any effect it has is
		/// visible only through the COM object's later behaviour.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();
		/// <summary>
		/// ResumeAndFireEvent likewise takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();
		/// <summary>
		/// EventDeliverySuspended is typed int rather than bool and has no setter, so callers
		/// should read it as a number, not as a true/false flag.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16789511)] int EventDeliverySuspended { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}


	// Summary:
	//  Dispinterface declaration for Dual Interface ICogIPOneImageGreyMorphologyNxM.
	[System.Runtime.InteropServices.ComImport, System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.TypeLibTypeAttribute((short)4112), System.Runtime.InteropServices.GuidAttribute("92668557-EC72-4D35-832C-888292E387A3")]
	public interface ICogIPOneImageGreyMorphologyNxM_Disp : ICogIPOneImageGreyMorphologyNxM
	{
		/// <summary>
		/// The NxM interface repeats the shared members with the same DispIds as the 3x3 interface.
		/// Its operator-specific members come after Execute, and as a ComImport interface its
		/// declaration order fixes which COM slot each call uses.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863581)] bool Enabled { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// ControlProgID is marshaled as a BSTR on both get and set, the same as in the other
		/// interfaces.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863634)] string ControlProgID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
		/// <summary>
		/// OperatorName has the same DispId and BSTR marshaling as in the other two _Disp
		/// interfaces.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863582)] string OperatorName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
		/// <summary>
		/// The attributes on RegionMode are listed in a different order than in the 3x3 Execute,
		/// but attribute order has no effect. RegionMode still defaults to enum value 1 when
		/// omitted, and Region still has no default.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogImage Execute([System.Runtime.InteropServices.In,
						   System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
			ICogImage InputImage,
						  [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Cognex.VisionPro.Interop.CogRegionModeConstants)(1))] 
			Cognex.VisionPro.Interop.CogRegionModeConstants RegionMode,
						  [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
			ICogRegion Region);
		/// <summary>
		/// Operation uses DispId 16863262 here, not the 16863618 used by the 3x3 interface.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863262)] Cognex.VisionPro.Interop.CogIPOneImageMorphologyOperationConstants Operation { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// KernelWidth is settable here, unlike the read-only Width of the 3x3 interface. Nothing
		/// on the managed side ties it to the Col values passed to the mask and kernel accessors
		/// below.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863263)] int KernelWidth { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// KernelHeight is settable like KernelWidth, and Row arguments below are not checked
		/// against it before reaching the COM object.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863264)] int KernelHeight { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// The column index comes before the row index. For a kernel 5 wide and 3 high, (Col 4, Row
		/// 1) names a cell inside it, while the swapped call (Col 1, Row 4) names row 4, which lies
		/// outside the three rows.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		bool GetMaskValue([System.Runtime.InteropServices.In] int Col,
						  
						  [System.Runtime.InteropServices.In] int Row);
		/// <summary>
		/// SetMaskValue takes the same (Col, Row) order as GetMaskValue and writes a bool per cell.
		/// The mask holds on/off values, separate from the integer kernel values below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetMaskValue([System.Runtime.InteropServices.In] int Col,
						  
						  [System.Runtime.InteropServices.In] int Row,
						  
						  [System.Runtime.InteropServices.In] bool NewValue);
		/// <summary>
		/// GetKernelValue reads an int per cell using the same column-then-row order as the mask
		/// accessors.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int GetKernelValue([System.Runtime.InteropServices.In] int Col,
						   
						   [System.Runtime.InteropServices.In] int Row);
		/// <summary>
		/// SetKernelValue writes an int at (Col, Row). Keep the argument order the same as the
		/// getter, because the marshaler passes the three ints by position.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetKernelValue([System.Runtime.InteropServices.In] int Col,
							[System.Runtime.InteropServices.In] int Row,
							[System.Runtime.InteropServices.In] int NewValue);
		/// <summary>
		/// InputImageMask is typed as CogImage8Grey rather than a general image interface, but it
		/// still crosses as a COM interface pointer in both directions. Assigning null passes a
		/// null pointer.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863272)] Cognex.VisionPro.Interop.CogImage8Grey InputImageMask { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
		get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In]
						  [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		set; }
		/// <summary>
		/// InputImageMaskOffsetX is a plain int passed through without checks.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863273)] int InputImageMaskOffsetX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// InputImageMaskOffsetY pairs with InputImageMaskOffsetX; both are readable and writable.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863274)] int InputImageMaskOffsetY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// KernelEnabled is a bool with its own DispId, next in sequence after the mask offsets.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863275)] bool KernelEnabled { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// GetLocalComputerName has the same BSTR return as in the 3x3 interface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetLocalComputerName();
		/// <summary>
		/// Clone returns ICogObject, so the result must be cast back to the NxM interface before
		/// calling the mask or kernel members.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogObject Clone();
		/// <summary>
		/// CreateObject returns the raw IUnknown pointer as object, exactly as in the 3x3
		/// interface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string ProgIDOrClassID);
		/// <summary>
		/// Tag is a VARIANT-marshaled property with no DispId, matching the other interfaces.
		/// </summary>
		object Tag { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }
		/// <summary>
		/// let_Tag is kept beside the Tag setter so that the COM slots after it keep their
		/// positions.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		void let_Tag([System.Runtime.InteropServices.In,
					  System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
			object pVal);
		/// <summary>
		/// HasChanged has the same DispId and read/write access as in the other interfaces.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16822289)] bool HasChanged { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// SuspendEventDelivery takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();
		/// <summary>
		/// ResumeAndFireEvent takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();
		/// <summary>
		/// EventDeliverySuspended returns an int, not a bool, and has no setter.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16789511)] int EventDeliverySuspended { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
	
	
	/// <summary>
	/// The high-pass interface adds only Execute on top of ICogIPOneImageOperator. Its _Disp
	/// interface below builds on it, and its TypeLibType value differs from the one on the three
	/// _Disp interfaces.
	/// </summary>
	[System.Runtime.InteropServices.ComImport, System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.TypeLibTypeAttribute((short)4288), System.Runtime.InteropServices.GuidAttribute("56A1C1AA-389D-41E1-8012-51E5DD73B80F")]
	public interface ICogIPOneImageHighPassFilter : Cognex.VisionPro.Interop.ICogIPOneImageOperator
	{
		/// <summary>
		/// This Execute carries DispId 16863518, so late-bound calls reach it by that number. The
		/// redeclaration in the _Disp interface below has the same parameters but no DispId.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[System.Runtime.InteropServices.DispId(16863518)]
		ICogImage Execute([System.Runtime.InteropServices.In,
						   System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
			ICogImage InputImage,
						  [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Cognex.VisionPro.Interop.CogRegionModeConstants)(1))] 
			Cognex.VisionPro.Interop.CogRegionModeConstants RegionMode,
						  [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
			Cognex.VisionPro.Interop.ICogRegion Region);
	}
	
	
	// Summary:
	//  Dispinterface declaration for Dual Interface ICogIPOneImageHighPassFilter.
	[System.Runtime.InteropServices.ComImport, System.Security.SuppressUnmanagedCodeSecurity, System.Runtime.InteropServices.TypeLibTypeAttribute((short)4112), System.Runtime.InteropServices.GuidAttribute("7428AB24-4E92-409A-B9E0-0500F70EBA31")]
	public interface ICogIPOneImageHighPassFilter_Disp : ICogIPOneImageHighPassFilter
	{
		/// <summary>
		/// Enabled has the same DispId as in both morphology interfaces.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863581)] bool Enabled { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// ControlProgID is a BSTR property with the shared DispId.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863634)] string ControlProgID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
		/// <summary>
		/// OperatorName is a BSTR property with the shared DispId.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863582)] string OperatorName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
		/// <summary>
		/// Execute has the same parameters and defaults as the base declaration: an image interface
		/// in, RegionMode defaulting to enum value 1, an optional Region, and an image interface
		/// out.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogImage Execute([System.Runtime.InteropServices.In,
						   System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
			ICogImage InputImage,
						  [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((Cognex.VisionPro.Interop.CogRegionModeConstants)(1))] 
			Cognex.VisionPro.Interop.CogRegionModeConstants RegionMode,
						  [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] 
			Cognex.VisionPro.Interop.ICogRegion Region);
		/// <summary>
		/// SmoothnessX is a settable int. Nothing on the managed side checks its range.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863640)] int SmoothnessX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// SmoothnessY is a settable int like SmoothnessX, with its own DispId.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863641)] int SmoothnessY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// SigmaX is a double with a getter only, so it cannot be assigned through this interface.
		/// The code shows no formula linking it to SmoothnessX.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863643)] double SigmaX { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// SigmaY is likewise read-only, with the DispId after SigmaX.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863644)] double SigmaY { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// OutputImageFormat is a settable value of its own enum type, passed as a plain enum value
		/// with no marshaling attributes.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16863661)] Cognex.VisionPro.Interop.CogIPOneImageHighPassFilterImageFormatConstants OutputImageFormat { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// GetLocalComputerName returns a BSTR converted to a managed string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetLocalComputerName();
		/// <summary>
		/// Clone returns ICogObject, so callers must cast it back to the high-pass interface before
		/// using its members.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ICogObject Clone();
		/// <summary>
		/// CreateObject takes a ProgID or class ID as a BSTR and returns the raw IUnknown pointer
		/// as object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		object CreateObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
			string ProgIDOrClassID);
		/// <summary>
		/// Tag is VARIANT-marshaled on get and set and declares no DispId.
		/// </summary>
		object Tag { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] set; }
		/// <summary>
		/// let_Tag is the by-value put counterpart of the Tag setter, and its position in the
		/// declaration fixes the COM slots that follow it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.CompilerServices.SpecialName]
		void let_Tag([System.Runtime.InteropServices.In,
					  System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
			object pVal);
		/// <summary>
		/// HasChanged is readable and writable, with the shared DispId.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16822289)] bool HasChanged { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: System.Runtime.InteropServices.In] set; }
		/// <summary>
		/// SuspendEventDelivery takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();
		/// <summary>
		/// ResumeAndFireEvent takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();
		/// <summary>
		/// EventDeliverySuspended is a read-only int, not a bool, with the same DispId as in the
		/// morphology interfaces.
		/// </summary>
		[System.Runtime.InteropServices.DispId(16789511)] int EventDeliverySuspended { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}

}  // namespace Cognex.VisionPro.Interop
