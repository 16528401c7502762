/*
 * Declares six COM-imported dispatch interfaces for caliper scorer objects. None of them holds
 * managed state: every member forwards through the runtime-callable wrapper to the native object.
 * Five extend ICogCaliperScorerOneSided and carry five XY parameters. The sixth extends
 * ICogCaliperScorerTwoSided and carries ten. All six repeat one member list with matching DispIds,
 * so a late-bound caller uses the same dispatch ID for a member whichever scorer it holds.
 * Declaration order fixes the slot each member binds to, so members must not be reordered,
 * inserted or removed.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// Dispatch view of a one-sided scorer. The Guid must equal the native interface ID, because
	/// casting a COM object to this type queries for exactly that ID and throws
	/// InvalidCastException when the object lacks it.
	/// </summary>
	[TypeLibType(4112)]
	[Guid("8E4D718C-2234-4F68-84EF-88C7A422400B")]
	[SuppressUnmanagedCodeSecurity]
	[ComImport]
	public interface ICogCaliperScorerOneSided_Disp : ICogCaliperScorerOneSided
	{
		/// <summary>
		/// Getter and setter share one DispId, as a COM property get and put do. The same ID
		/// appears on Enabled in all six interfaces, so a change here must be made in each.
		/// </summary>
		bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16855074)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16855074)]
			set;
		}

		/// <summary>
		/// Redeclared with new so the member keeps its own slot in this interface's list. Whether
		/// the scorer handles the given NumEdges is decided by the native object, and the answer
		/// comes back as the bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new bool Scores([In] int NumEdges);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SetXYParameters([In] double X0, [In] double X1, [In] double XC, [In] double Y0, [In] double Y1);

		/// <summary>
		/// Optional helps only late-bound callers. A C# caller still supplies every out argument,
		/// for example GetXYParameters(out x0, out x1, out xc, out y0, out y1).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1);

		/// <summary>
		/// The returned BSTR is converted to a managed string by the marshaller, so callers receive
		/// an ordinary string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetLocalComputerName();

		/// <summary>
		/// The copy arrives as an ICogObject interface pointer wrapped in a new runtime-callable
		/// wrapper. It is a separate COM object from the one Clone was called on.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ICogObject Clone();

		/// <summary>
		/// The string goes across as a BSTR. The result comes back as a bare IUnknown typed object,
		/// so callers must cast it to the interface they expect.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		new object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// Marshalled as a VARIANT in both directions, so only values convertible to a VARIANT can
		/// be stored.
		/// </summary>
		new object Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// A separate method that also takes the Tag value as a VARIANT. It sits between Tag and
		/// HasChanged in slot order and must stay there.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// Read and write share one DispId. Its getter and setter pass plain bools.
		/// </summary>
		new bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16822289)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16822289)]
			set;
		}

		/// <summary>
		/// Takes no arguments and returns nothing. Any effect exists only on the native side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ResumeAndFireEvent();

		/// <summary>
		/// Only a getter is declared, so this interface can read the value but never write it.
		/// </summary>
		int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16789511)]
			get;
		}
	}

	/// <summary>
	/// Same members and DispIds as the first interface, still over the five-value one-sided
	/// parameters. Only the Guid differs, and it decides which native interface a cast reaches.
	/// </summary>
	[Guid("F8C7F8DA-5474-4B5E-9BAA-12EAB82D6BA7")]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(4112)]
	[ComImport]
	public interface ICogCaliperScorerPositionNeg_Disp : ICogCaliperScorerOneSided
	{
		bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16855074)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16855074)]
			set;
		}

		/// <summary>
		/// The signature and position match the first interface. Calls through either type land in
		/// the same slot of their own interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new bool Scores([In] int NumEdges);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SetXYParameters([In] double X0, [In] double X1, [In] double XC, [In] double Y0, [In] double Y1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		new object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		new object Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

		new bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16822289)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16822289)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ResumeAndFireEvent();

		int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16789511)]
			get;
		}
	}

	/// <summary>
	/// Another one-sided scorer view with the identical member list. A wrong Guid here would make
	/// casts fail at run time rather than at compile time.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(4112)]
	[ComImport]
	[Guid("845B6F2E-A46E-43D2-AEBC-79950A996BC2")]
	public interface ICogCaliperScorerPositionNormNeg_Disp : ICogCaliperScorerOneSided
	{
		bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16855074)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16855074)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new bool Scores([In] int NumEdges);

		/// <summary>
		/// Five values in fixed order, all passed by value. Swapping two of them compiles but sends
		/// the wrong numbers to the native object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SetXYParameters([In] double X0, [In] double X1, [In] double XC, [In] double Y0, [In] double Y1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		new object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		new object Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

		new bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16822289)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16822289)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ResumeAndFireEvent();

		int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16789511)]
			get;
		}
	}

	/// <summary>
	/// One-sided scorer view sharing every DispId with its siblings. Only its Guid tells it apart.
	/// </summary>
	[Guid("D291E167-6286-4924-A4C6-E9686A8EFB02")]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(4112)]
	[ComImport]
	public interface ICogCaliperScorerPositionNorm_Disp : ICogCaliperScorerOneSided
	{
		bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16855074)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16855074)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new bool Scores([In] int NumEdges);

		/// <summary>
		/// As in the other one-sided views, the Get counterpart declared next returns the same five
		/// values in the same order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SetXYParameters([In] double X0, [In] double X1, [In] double XC, [In] double Y0, [In] double Y1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		new object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		new object Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

		new bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16822289)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16822289)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ResumeAndFireEvent();

		int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16789511)]
			get;
		}
	}

	/// <summary>
	/// Last of the five one-sided views. Its layout must stay in step with the others, since each
	/// redeclares the same base members.
	/// </summary>
	[Guid("20E9B978-D877-4393-A102-A9306ED6B4A7")]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(4112)]
	[ComImport]
	public interface ICogCaliperScorerPosition_Disp : ICogCaliperScorerOneSided
	{
		bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16855074)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16855074)]
			set;
		}

		/// <summary>
		/// The result depends on the native scorer. This declaration only forwards the edge count.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new bool Scores([In] int NumEdges);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SetXYParameters([In] double X0, [In] double X1, [In] double XC, [In] double Y0, [In] double Y1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		new object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		new object Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

		new bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16822289)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16822289)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ResumeAndFireEvent();

		int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16789511)]
			get;
		}
	}

	/// <summary>
	/// Dispatch view of a two-sided scorer. It extends ICogCaliperScorerTwoSided, so its XY methods
	/// take ten values instead of five, while every other member and DispId matches the one-sided
	/// views.
	/// </summary>
	[Guid("25B4EB4A-DA23-4FAD-AFE2-2106AD1B5C1E")]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(4112)]
	[ComImport]
	public interface ICogCaliperScorerSizeDiffNormAsym_Disp : ICogCaliperScorerTwoSided
	{
		bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16855074)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16855074)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new bool Scores([In] int NumEdges);

		/// <summary>
		/// The first five values have the same names as in the one-sided scorers. The five
		/// H-suffixed values follow them, all passed by value in this order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SetXYParameters([In] double X0, [In] double X1, [In] double XC, [In] double Y0, [In] double Y1, [In] double X0H, [In] double X1H, [In] double XCH, [In] double Y0H, [In] double Y1H);

		/// <summary>
		/// Returns the ten values in the same order SetXYParameters takes them. A C# caller must
		/// still pass all ten out arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1, [Optional] out double X0H, [Optional] out double X1H, [Optional] out double XCH, [Optional] out double Y0H, [Optional] out double Y1H);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		new ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		new object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		new object Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

		new bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16822289)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16822289)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ResumeAndFireEvent();

		/// <summary>
		/// Same read-only shape as in the other five interfaces, and the last slot, so new members
		/// cannot follow it without changing the binding.
		/// </summary>
		int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(16789511)]
			get;
		}
	}
}
