/*
 * Declares the COM-imported calibration interface through which managed code drives an
 * N-point-to-N-point calibration object. Point pairs go in through indexed accessors, the Set/Get
 * point methods or AddPointPair, and settings such as DOFsToCompute and the calibrated origin and
 * axis rotation are set as properties. Calibrate, Execute and the computed-transform getters are
 * then called on the same COM object. Every member is InternalCall, so the runtime forwards each
 * call to the COM object and none has a managed body. The interface also carries the cloning, Tag,
 * change-tracking and event-suspension members, so one reference reaches all of them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// Because this is a ComImport interface, the order of its members must match the COM vtable;
	/// reordering, inserting or removing a member shifts every later slot, and calls would reach
	/// the wrong native method.
	/// </summary>
	[ComImport]
	[Guid("6A1A20EA-CA6A-11D5-BD41-00104B1CAA62")]
	[TypeLibType(4112)]
	[SuppressUnmanagedCodeSecurity]
	public interface ICogCalibNPointToNPoint_Disp : ICogCalibNPointToNPoint
	{
		[DispId(16937024)]
		int NumPoints
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// C# allows one indexer per type, so only UncalibratedPointX is an indexer, and
		/// IndexerName makes its accessors compile to get_UncalibratedPointX and
		/// set_UncalibratedPointX; the Y and raw calibrated coordinates are declared below as
		/// explicit SpecialName accessor methods taking the same Index.
		/// </summary>
		[IndexerName("UncalibratedPointX")]
		[DispId(16937027)]
		double this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		double get_UncalibratedPointY([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_UncalibratedPointY([In] int Index, [In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		double get_RawCalibratedPointX([In] int Index);

		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_RawCalibratedPointX([In] int Index, [In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		double get_RawCalibratedPointY([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_RawCalibratedPointY([In] int Index, [In] double pVal);

		/// <summary>
		/// The Set/Get point methods move both coordinates of one index in a single COM call; the
		/// Get forms return them through out parameters, as in GetUncalibratedPoint(2, out x, out
		/// y).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetUncalibratedPoint([In] int Index, [In] double X, [In] double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetRawCalibratedPoint([In] int Index, [In] double X, [In] double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetUncalibratedPoint([In] int Index, out double X, out double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetRawCalibratedPoint([In] int Index, out double X, out double Y);

		/// <summary>
		/// AddPointPair takes no index: the uncalibrated point and the raw calibrated point are
		/// passed together as one pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddPointPair([In] double UncalibratedX, [In] double UncalibratedY, [In] double RawCalibratedX, [In] double RawCalibratedY);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeletePointPair([In] int Index);

		[DispId(16937029)]
		CogNPointToNPointDOFConstants DOFsToCompute
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(16937100)]
		CogCalibFixComputationModeConstants ComputationMode
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(16937030)]
		double CalibratedOriginX
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(16937031)]
		double CalibratedOriginY
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(16937032)]
		CogCalibNPointAdjustmentSpaceConstants CalibratedOriginSpace
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(16937033)]
		double CalibratedXAxisRotation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(16937034)]
		CogCalibNPointAdjustmentSpaceConstants CalibratedXAxisRotationSpace
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(16937035)]
		bool SwapCalibratedHandedness
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Calibrated, ComputedRMSError and the two computed-transform getters have no setters
		/// here, so managed code can only read them.
		/// </summary>
		[DispId(16937036)]
		bool Calibrated
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogTransform2D GetComputedUncalibratedFromCalibratedTransform();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogTransform2D GetComputedUncalibratedFromRawCalibratedTransform();

		[DispId(16937039)]
		double ComputedRMSError
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogStringCollection GetInfoStrings();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Calibrate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Uncalibrate();

		/// <summary>
		/// Execute passes the input image and the run parameters as COM interface pointers and gets
		/// the resulting image back as an interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogImage Execute([In] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In] [MarshalAs(UnmanagedType.Interface)] CogCalibNPointToNPointRunParams RunParams);

		/// <summary>
		/// UnmanagedType.BStr marshals the strings as COM BSTRs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// UnmanagedType.Struct marshals Tag as a VARIANT; let_Tag is a separate SpecialName method
		/// for the by-value property put, declared alongside the set accessor.
		/// </summary>
		object Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

		[DispId(16822289)]
		bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Nothing in this declaration ties SuspendEventDelivery to ResumeAndFireEvent;
		/// EventDeliverySuspended is read-only and typed int, not bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();

		[DispId(16789511)]
		int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
