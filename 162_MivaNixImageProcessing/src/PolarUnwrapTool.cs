/*
 * Wraps one native polar-unwrap tool instance behind the managed tool base class, forwarding every
 * property, method and comparison to an export of the native library through a single stored
 * handle. The public constructor asks the native side for a new instance, while the internal one
 * adopts a handle that already exists. Each member first refuses to run while the handle is null,
 * then converts this wrapper to its native pointer, calls the matching export, turns an error
 * status into an exception, and finally converts the out value into a managed object, string or
 * plain value. No property value is cached here, so every read goes to the native side. Hashing
 * and equality follow the native address rather than the wrapper reference.
 */
namespace MivaNix.ImageProcessing {
	using System;
	using Cognex.Rbbt;
	using Cognex.Rbbt.Interop;

	public sealed partial class PolarUnwrapTool : MivaNix.Implementation.ToolBase, IObject {
		public override IInteropHandle Handle => _handle;
		/// <summary>
		/// Sole link to the native instance; every member reads it through Handle and throws
		/// ObjectDisposedException while it is null.
		/// </summary>
		private InteropHandle _handle;

		public PolarUnwrapTool() {
			// ThrowIfError runs before the handle is wrapped, so a failed native construction
			// throws here and no wrapper with a bad handle is produced.
			InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Construct_(out var result).ThrowIfError();
			_handle = new InteropHandle(result);
		}

		/// <summary>
		/// Adopts an existing handle without creating a new native instance, so two wrappers built
		/// from the same handle refer to one native object and compare equal.
		/// </summary>
		internal PolarUnwrapTool(InteropHandle handle) {
			_handle = handle;
		}

		/// <summary>
		/// The enum value crosses the boundary by value in both directions; the getter returns it
		/// directly with no Conversion step, unlike the object-typed properties.
		/// </summary>
		public PolarUnwrapCurrentRecordConstants CurrentRecordEnable {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_CurrentRecordEnable(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return result;
			}
			set {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		/// <summary>
		/// The getter rebuilds an IImage wrapper from the returned instance data, while the setter
		/// casts the value to IObject so Conversion.ToHandle can take its native pointer.
		/// </summary>
		public IImage InputImage {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_InputImage(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return Conversion.GetObject<IImage>(result);
			}
			set {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle((IObject)value)).ThrowIfError();
			}
		}
		public PolarUnwrapLastRunRecordDiagConstants LastRunRecordDiagEnable {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return result;
			}
			set {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		public PolarUnwrapLastRunRecordConstants LastRunRecordEnable {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_LastRunRecordEnable(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return result;
			}
			set {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		/// <summary>
		/// Follows the same object round trip as InputImage: instance data converted to IRegion on
		/// read, and an IObject cast to get the pointer on write.
		/// </summary>
		public IRegion Region {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_Region(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return Conversion.GetObject<IRegion>(result);
			}
			set {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Set_Region(Conversion.ToHandle(this), Conversion.ToHandle((IObject)value)).ThrowIfError();
			}
		}
		/// <summary>
		/// This wrapper exposes only a getter, so OutputImage can be read but never assigned from
		/// managed code.
		/// </summary>
		public IImage OutputImage {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_OutputImage(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return Conversion.GetObject<IImage>(result);
			}
		}
		/// <summary>
		/// Each read asks the native side again and builds a PolarUnwrap wrapper from the result;
		/// the setter passes the native pointer of the assigned object.
		/// </summary>
		public PolarUnwrap RunParams {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_RunParams(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return Conversion.GetObject<PolarUnwrap>(result);
			}
			set {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Set_RunParams(Conversion.ToHandle(this), Conversion.ToHandle((IObject)value)).ThrowIfError();
			}
		}
		public override bool FailOnInvalidDataBinding {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return result;
			}
			set {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		/// <summary>
		/// Read-only collection returned as a tracking collection wrapper; Outputs below follows
		/// the same pattern.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Inputs {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_Inputs(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(result);
			}
		}
		/// <summary>
		/// Strings travel differently each way: the getter receives a native pointer that
		/// Conversion.GetString turns into a managed string, while the setter hands the managed
		/// string straight to the export.
		/// </summary>
		public override string Name {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_Name(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return Conversion.GetString(result);
			}
			set {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		public override MivaNix.Implementation.ToolPinTrackingCollection Outputs {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_Outputs(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(result);
			}
		}
		public override IRunStatus RunStatus {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_RunStatus(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return Conversion.GetObject<IRunStatus>(result);
			}
		}
		public override bool Enabled {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_Enabled(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return result;
			}
			set {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		/// <summary>
		/// Read-only string, converted from a native pointer the same way as Name.
		/// </summary>
		public override string ID {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_ID(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return Conversion.GetString(result);
			}
		}
		/// <summary>
		/// The setter needs no cast because the value is already typed as IObject, which
		/// Conversion.ToHandle accepts.
		/// </summary>
		public override IObject Parent {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_Parent(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return Conversion.GetObject<IObject>(result);
			}
			set {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
			}
		}
		/// <summary>
		/// Read-only integer copied straight from the native out parameter without any conversion.
		/// </summary>
		public override int ChangedEventSuspended {
			get {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Get_ChangedEventSuspended(Conversion.ToHandle(this) , out var result).ThrowIfError();
				return result;
			}
		}
		/// <summary>
		/// Each call asks the native side to build a record and returns it as a Record wrapper;
		/// CreateLastRunRecord below works the same way.
		/// </summary>
		public override Record CreateCurrentRecord() {
			if(Handle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_CreateCurrentRecord_(Conversion.ToHandle(this) , out var result).ThrowIfError();
			return Conversion.GetObject<Record>(result);
		}
		public override Record CreateLastRunRecord() {
			if(Handle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_CreateLastRunRecord_(Conversion.ToHandle(this) , out var result).ThrowIfError();
			return Conversion.GetObject<Record>(result);
		}
		/// <summary>
		/// The export returns nothing besides its status, so a failed run is seen only as the
		/// exception ThrowIfError raises.
		/// </summary>
		public override void Run() {
			if(Handle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
		}
		/// <summary>
		/// The copy mode is passed by value as the enum, and the copy comes back typed only as
		/// ITool, so callers must cast to reach PolarUnwrapTool members.
		/// </summary>
		public override ITool CopyBase(ToolCopyModeConstants copyMode) {
			if(Handle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this) , copyMode, out var result).ThrowIfError();
			return Conversion.GetObject<ITool>(result);
		}
		public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager() {
			if(Handle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this) , out var result).ThrowIfError();
			return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(result);
		}
		/// <summary>
		/// Gives no result value; a failed check surfaces only as an exception from ThrowIfError.
		/// </summary>
		public override void CheckRunConditionsSelf() {
			if(Handle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
		}
		public override bool IsCheckRunConditionsDelegateToOwner() {
			if(Handle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this) , out var result).ThrowIfError();
			return result;
		}
		public override void ResumeAndRaiseChangedEvent() {
			if(Handle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
		}
		public override void SuspendChangedEvent() {
			if(Handle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
		}
		/// <summary>
		/// Returns the type description as a TypeMeta wrapper built from native instance data.
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta() {
			if(Handle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_GetTypeMeta_const_(Conversion.ToHandle(this) , out var result).ThrowIfError();
			return Conversion.GetObject<MivaNix.Meta.TypeMeta>(result);
		}
		/// <summary>
		/// Text comes from the native side, not from the default object formatting.
		/// </summary>
		public override string ToString() {
			if(Handle == null) throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_ToString_(Conversion.ToHandle(this) , out var result).ThrowIfError();
			return Conversion.GetString(result);
		}

		/// <summary>
		/// Hashing the native address makes two wrappers around the same native instance hash
		/// alike, which Equals relies on.
		/// </summary>
		public override int GetHashCode() {
			if(Handle == null) throw new ObjectDisposedException("Handle");
			return Handle.Address.GetHashCode();
		}

		public override bool Equals(object obj) {
			// Null and objects of any other type give false here before any handle is touched.
			if(!(obj is PolarUnwrapTool other)) return false;
			// The hash comparison runs first as a quick filter, and the address comparison
			// confirms the match, since different addresses can share a hash.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		public static bool operator ==(PolarUnwrapTool a, PolarUnwrapTool b) {
			// Casting to object forces a reference test against null; comparing the typed operands
			// would call this operator again and recurse. Two nulls are equal, and a null against
			// a non-null is not.
			if((object)a == null) return (object)b == null;
			return a.Equals(b);
		}

		/// <summary>
		/// Defined as the negation of == so both operators always agree.
		/// </summary>
		public static bool operator !=(PolarUnwrapTool a, PolarUnwrapTool b) { return !(a == b); }
	}
}
