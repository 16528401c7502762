/*
 * Declares managed views of caliper scorer, scorer collection and caliper tool COM interfaces so
 * that .NET code can call into a native object. Each `ComImport` interface has no managed body, so
 * every call crosses into the COM object through the runtime's interop layer. The runtime converts
 * arguments and results on the way using the `MarshalAs` settings. The `_Disp` interfaces repeat
 * members from their base interfaces and tag them with fixed dispatch ids. The scorer collection
 * exposes `GetEnumerator` under the standard new-enum id so that `foreach` works over it.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32;
namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// `ComImport` means the runtime creates no implementation; a cast from a COM object to this
	/// interface makes the runtime ask the object for the interface with the GUID below, and the
	/// cast fails if the object does not support it.
	/// </summary>
	[ComImport()]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	[Guid("6FFE09B5-3977-44F0-B14B-B9A939D51276")]
	public interface ICogCaliperScorerSizeDiffNorm_Disp : ICogCaliperScorerOneSided
	{
		/// <summary>
		/// Every `_Disp` interface in this file gives `Enabled` the same dispatch id, so late-bound
		/// callers reach the same member whichever scorer view they hold.
		/// </summary>
		[DispId(16855074)]
		bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.VariantBool)] [param: In]  set; }
		/// <summary>
		/// `InternalCall` with no body means the runtime routes the call to the COM object; member
		/// order in a `ComImport` interface fixes which native slot each call reaches, so
		/// reordering or inserting members changes what gets called.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool Scores([In] [MarshalAs(UnmanagedType.I4)] int NumEdges);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetXYParameters([In] [MarshalAs(UnmanagedType.R8)] double X0, [In] [MarshalAs(UnmanagedType.R8)] double X1, [In] [MarshalAs(UnmanagedType.R8)] double XC, [In] [MarshalAs(UnmanagedType.R8)] double Y0, [In] [MarshalAs(UnmanagedType.R8)] double Y1);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1);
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
		/// `UnmanagedType.Struct` on an object means the value crosses as a `VARIANT`, so any value
		/// that fits in a `VARIANT` can be stored and read back.
		/// </summary>
		object Tag { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] [param: In]  set; }
		/// <summary>
		/// Gives a second route for assigning `Tag`, as a plain method taking a `VARIANT`;
		/// `SpecialName` marks it as an accessor-like member and not an ordinary method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);
		/// <summary>
		/// `HasChanged` uses the same dispatch id in every `_Disp` interface here, and it is read
		/// and written as a `VARIANT_BOOL`.
		/// </summary>
		[DispId(16822289)]
		bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.VariantBool)] [param: In]  set; }
		/// <summary>
		/// The suspend and resume calls carry no arguments; any matching of counts between them
		/// happens in the native object, since nothing here tracks it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();
		/// <summary>
		/// Read-only, and returned as a plain int where the other flags use `VARIANT_BOOL`, so
		/// callers should not assume only 0 or 1.
		/// </summary>
		[DispId(16789511)]
		int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
	/// <summary>
	/// Has the same member list and dispatch ids as the size-difference scorer view above, but a
	/// separate GUID, so the two casts succeed on different native objects.
	/// </summary>
	[ComImport()]
	[SuppressUnmanagedCodeSecurity]
	[Guid("06626304-0974-4D84-BB73-F15147C49614")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	public interface ICogCaliperScorerSizeNorm_Disp : ICogCaliperScorerOneSided
	{
		[DispId(16855074)]
		bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.VariantBool)] [param: In]  set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool Scores([In] [MarshalAs(UnmanagedType.I4)] int NumEdges);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetXYParameters([In] [MarshalAs(UnmanagedType.R8)] double X0, [In] [MarshalAs(UnmanagedType.R8)] double X1, [In] [MarshalAs(UnmanagedType.R8)] double XC, [In] [MarshalAs(UnmanagedType.R8)] double Y0, [In] [MarshalAs(UnmanagedType.R8)] double Y1);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLocalComputerName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogObject Clone();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
		object Tag { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] [param: In]  set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);
		[DispId(16822289)]
		bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.VariantBool)] [param: In]  set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();
		[DispId(16789511)]
		int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
	/// <summary>
	/// Unlike the two views above, this one derives from `ICogCaliperScorer` and has no
	/// `SetXYParameters` or `GetXYParameters`, so straddle scorers expose only `Enabled`, `Scores`
	/// and the shared object members.
	/// </summary>
	[ComImport()]
	[Guid("1F11443D-0AFE-4765-BBEC-2B570192E39D")]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	public interface ICogCaliperScorerStraddle_Disp : ICogCaliperScorer
	{
		[DispId(16855074)]
		bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.VariantBool)] [param: In]  set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool Scores([In] [MarshalAs(UnmanagedType.I4)] int NumEdges);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLocalComputerName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogObject Clone();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
		object Tag { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] [param: In]  set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);
		[DispId(16822289)]
		bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.VariantBool)] [param: In]  set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();
		[DispId(16789511)]
		int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
	/// <summary>
	/// `FDual` means callers can reach the methods through the vtable as well as through dispatch
	/// ids; `FNonExtensible` tells late-bound clients not to expect members beyond these.
	/// </summary>
	[ComImport()]
	[Guid("8D41D15E-35E5-4745-AD65-01C77E4C6058")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	[SuppressUnmanagedCodeSecurity]
	public interface ICogCaliperScorerTwoSided : ICogCaliperScorer
	{
		/// <summary>
		/// Declares its own dispatch id here, whereas the `_Disp` view redeclares `Scores` without
		/// one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		[DispId(16855066)]
		bool Scores([In] [MarshalAs(UnmanagedType.I4)] int NumEdges);
		/// <summary>
		/// Takes ten doubles: the same five as the one-sided scorers first, then five `H`-suffixed
		/// ones in the same relative order; all ten must be given, because none is optional.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16855193)]
		void SetXYParameters([In] [MarshalAs(UnmanagedType.R8)] double X0, [In] [MarshalAs(UnmanagedType.R8)] double X1, [In] [MarshalAs(UnmanagedType.R8)] double XC, [In] [MarshalAs(UnmanagedType.R8)] double Y0, [In] [MarshalAs(UnmanagedType.R8)] double Y1, [In] [MarshalAs(UnmanagedType.R8)] double X0H, [In] [MarshalAs(UnmanagedType.R8)] double X1H, [In] [MarshalAs(UnmanagedType.R8)] double XCH, [In] [MarshalAs(UnmanagedType.R8)] double Y0H, [In] [MarshalAs(UnmanagedType.R8)] double Y1H);
		/// <summary>
		/// Returns the ten values in the same order `SetXYParameters` takes them, so a get followed
		/// by a set with the same variables writes back what was read.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16855194)]
		void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1, [Optional] out double X0H, [Optional] out double X1H, [Optional] out double XCH, [Optional] out double Y0H, [Optional] out double Y1H);
	}
	/// <summary>
	/// Derives from the dual two-sided interface and redeclares its members with `new`, which only
	/// hides the inherited C# members; the native call path still depends on declaration order and
	/// dispatch ids.
	/// </summary>
	[ComImport()]
	[Guid("8020954A-1C48-4DC0-8150-7A84D1A84808")]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	public interface ICogCaliperScorerTwoSided_Disp : ICogCaliperScorerTwoSided
	{
		[DispId(16855074)]
		bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.VariantBool)] [param: In]  set; }
		/// <summary>
		/// `new` is needed because `ICogCaliperScorerTwoSided` already declares `Scores`; without
		/// it the compiler warns about hiding the inherited member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		new bool Scores([In] [MarshalAs(UnmanagedType.I4)] int NumEdges);
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SetXYParameters([In] [MarshalAs(UnmanagedType.R8)] double X0, [In] [MarshalAs(UnmanagedType.R8)] double X1, [In] [MarshalAs(UnmanagedType.R8)] double XC, [In] [MarshalAs(UnmanagedType.R8)] double Y0, [In] [MarshalAs(UnmanagedType.R8)] double Y1, [In] [MarshalAs(UnmanagedType.R8)] double X0H, [In] [MarshalAs(UnmanagedType.R8)] double X1H, [In] [MarshalAs(UnmanagedType.R8)] double XCH, [In] [MarshalAs(UnmanagedType.R8)] double Y0H, [In] [MarshalAs(UnmanagedType.R8)] double Y1H);
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1, [Optional] out double X0H, [Optional] out double X1H, [Optional] out double XCH, [Optional] out double Y0H, [Optional] out double Y1H);
		/// <summary>
		/// `SuspendEventDelivery`, `ResumeAndFireEvent` and `EventDeliverySuspended` are marked
		/// `new` here but not in the other `_Disp` views, because this view's base chain declares
		/// them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void ResumeAndFireEvent();
		[DispId(16789511)]
		new int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
	/// <summary>
	/// The most general scorer dispatch view, with only `Enabled`, `Scores` and the event-delivery
	/// members, so code holding any scorer can use it.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	[Guid("5789DE20-294C-4243-AE32-B2384344E9D5")]
	[SuppressUnmanagedCodeSecurity]
	public interface ICogCaliperScorer_Disp : ICogCaliperScorer
	{
		[DispId(16855074)]
		bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.VariantBool)] [param: In]  set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.VariantBool)]
		bool Scores([In] [MarshalAs(UnmanagedType.I4)] int NumEdges);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();
		[DispId(16789511)]
		int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
	/// <summary>
	/// Inheriting `IEnumerable` lets C# `foreach` run over the collection, and the runtime turns
	/// the native enumerator into an `IEnumerator`.
	/// </summary>
	[ComImport()]
	[Guid("0F17429A-FCB2-4D4C-936B-52173B0AB372")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	[SuppressUnmanagedCodeSecurity]
	public interface ICogCaliperScorers : IEnumerable
	{
		/// <summary>
		/// `FRestricted` keeps the enumerator out of macro-language listings, while the custom
		/// marshaler wraps the native `IEnumVARIANT` as a managed `IEnumerator`.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		new IEnumerator GetEnumerator();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16916488)]
		[return: MarshalAs(UnmanagedType.I4)]
		int FindItem([In] [MarshalAs(UnmanagedType.Interface)] ICogCaliperScorer Item);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16916481)]
		void Remove([In] [MarshalAs(UnmanagedType.I4)] int Index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16916482)]
		void Move([In] [MarshalAs(UnmanagedType.I4)] int FromIndex, [In] [MarshalAs(UnmanagedType.I4)] int ToIndex);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16916483)]
		void Clear();
		/// <summary>
		/// When the caller omits `Index`, C# passes -1; what the native collection does with -1 is
		/// decided on its side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16916484)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] ICogCaliperScorer Item, [In] [MarshalAs(UnmanagedType.I4)] int Index = -1);
	}
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	[SuppressUnmanagedCodeSecurity]
	[Guid("79F5C441-1D22-4766-BFF2-D969F29146DE")]
	public interface ICogCaliperScorers_Disp : ICogCaliperScorers
	{
		/// <summary>
		/// Redeclared without a dispatch id, and with the same custom marshaler, so `foreach` still
		/// yields a managed enumerator through this view.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
		/// <summary>
		/// Dispatch id 0 is the standard COM default member, so late-bound code can index the
		/// collection directly; in C# it appears as the indexer.
		/// </summary>
		[DispId(0)]
		ICogCaliperScorer this[[In] [MarshalAs(UnmanagedType.I4)] int Index] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In]  [param: MarshalAs(UnmanagedType.Interface)] set; }
		/// <summary>
		/// Read-only, and marshaled as a 32-bit integer.
		/// </summary>
		[DispId(16916487)]
		int Count { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.I4)] get; }
		/// <summary>
		/// `FindItem`, `Remove`, `Move`, `Clear` and `Add` are marked `new` because
		/// `ICogCaliperScorers` declares them too; their arguments are marshaled the same way as
		/// there.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.I4)]
		new int FindItem([In] [MarshalAs(UnmanagedType.Interface)] ICogCaliperScorer Item);
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void Remove([In] [MarshalAs(UnmanagedType.I4)] int Index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void Move([In] [MarshalAs(UnmanagedType.I4)] int FromIndex, [In] [MarshalAs(UnmanagedType.I4)] int ToIndex);
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void Clear();
		[MethodImpl(MethodImplOptions.InternalCall)]
		new void Add([In] [MarshalAs(UnmanagedType.Interface)] ICogCaliperScorer Item, [In] [MarshalAs(UnmanagedType.I4)] int Index = -1);
		/// <summary>
		/// The collection also carries the shared object members (`GetLocalComputerName`, `Clone`,
		/// `CreateObject`, `Tag`, `HasChanged` and event delivery) with the same marshaling as the
		/// scorer views.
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
		object Tag { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.Struct)] [param: In]  set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);
		[DispId(16822289)]
		bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.VariantBool)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.VariantBool)] [param: In]  set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();
		[DispId(16789511)]
		int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
	/// <summary>
	/// The dual tool interface exposes only `Run` and `Terminate`, each with its own dispatch id
	/// and no arguments or results.
	/// </summary>
	[ComImport()]
	[Guid("CD4CA0FE-0CF6-471B-9D6C-1A662275E1E2")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	[SuppressUnmanagedCodeSecurity]
	public interface ICogCaliperTool
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16896010)]
		void Run();
		/// <summary>
		/// `Terminate` also returns nothing; a failing native result is likewise raised as an
		/// exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16896011)]
		void Terminate();
	}
}
