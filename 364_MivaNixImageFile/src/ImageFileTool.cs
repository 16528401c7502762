/*
 * Gives managed code a thin wrapper over an object that lives in a native library, reached through
 * P/Invoke. The wrapper holds only an InteropHandle. Each property, method and event accessor
 * checks that the handle is present, turns this object into a native pointer, and calls a matching
 * extern in the nested InteropSupport class. It then converts the returned status into an
 * exception with ThrowIfError and converts the out value back to a managed type. Events go through
 * EventManager, keyed by this handle and a fixed slot number; the nested handler classes register
 * native callbacks that raise the managed event. Equality and hashing use the native address, so
 * wrappers of the same native object compare equal.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Implementation;
using MivaNix.Meta;

namespace MivaNix.ImageFile
{
    using EventArgs = System.EventArgs;
	/// <summary>
	/// Apart from the handle, the class keeps no managed copy of any value. Every getter asks the
	/// native object again, so two wrappers over the same address always see the same state.
	/// </summary>
	public sealed class ImageFileTool : ToolBase, IObject
    {
		/// <summary>
		/// Only the two constructors below assign this field. Every member treats a null value as
		/// disposed and throws ObjectDisposedException before any native call is made.
		/// </summary>
		private InteropHandle _interopHandle;
		/// <summary>
		/// Each flag is a single bit, a distinct power of two from 0x80 up to 0x8000, so flags can
		/// be combined with | and tested with &amp;. For example, SfOperator | SfInputImage = 0x400
		/// | 0x8000 = 0x8400, and (0x8400 &amp; SfInputImage) != 0 is true.
		/// </summary>
		public const long SfLastRunRecordEnable = 0x80L;
		public const long SfLastRunRecordDiagEnable = 0x100L;
		public const long SfCurrentRecordEnable = 0x200L;
		public const long SfOperator = 0x400L;
		public const long SfCurrentImageIndex = 0x800L;
		public const long SfNextImageIndex = 0x1000L;
		public const long SfImageIndexIncrement = 0x2000L;
		public const long SfOutputImage = 0x4000L;
		public const long SfInputImage = 0x8000L;
		/// <summary>
		/// Returns the private handle through the interface type. GetHashCode and Equals read the
		/// native address from here rather than from the field.
		/// </summary>
		public override IInteropHandle Handle
		{
			get
			{
				return this._interopHandle;
			}
		}
		/// <summary>
		/// Asks the native library to create a fresh object. ThrowIfError runs before the handle is
		/// wrapped, so a failed construction throws out of the constructor and no wrapper is handed
		/// back.
		/// </summary>
		public ImageFileTool()
		{
			InstanceData status;
            InstanceData newly_constructed;
            status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Construct_(out newly_constructed);
            status.ThrowIfError();
			this._interopHandle = new InteropHandle(newly_constructed);
		}
		/// <summary>
		/// Wraps a native object that already exists, with no native construct call. The caller
		/// provides the handle, and if it is null, every later member throws
		/// ObjectDisposedException.
		/// </summary>
		internal ImageFileTool(InteropHandle handle)
		{
			this._interopHandle = handle;
		}
		/// <summary>
		/// Managed subscriptions are kept by EventManager under this handle and slot 0. The add and
		/// remove accessors must use the same slot number, or removing a handler would not match
		/// the entry that adding created. The type argument ChangedEvent is the class that hooks up
		/// the native callback.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// The null check above must come first, because this.Handle would otherwise hand
				// EventManager a null key.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0L, value);
			}
			remove
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0L, value);
			}
		}
		/// <summary>
		/// Uses slot 1 with RanEvent. Its native callback carries no argument data, so handlers
		/// always receive EventArgs.Empty.
		/// </summary>
		public override event EventHandler<EventArgs> Ran
		{
			add
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(this.Handle, 1L, value);
			}
			remove
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Unsubscribe<EventArgs>(this.Handle, 1L, value);
			}
		}
		/// <summary>
		/// Uses slot 2 with RunningEvent. Like Ran, the callback supplies only the sender, and the
		/// event arguments are always EventArgs.Empty.
		/// </summary>
		public override event EventHandler<EventArgs> Running
		{
			add
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(this.Handle, 2L, value);
			}
			remove
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Unsubscribe<EventArgs>(this.Handle, 2L, value);
			}
		}
		/// <summary>
		/// Uses slot 3 with NameChangingEvent. Its callback turns a native argument object into
		/// CancelChangingStringEventArgs before raising the event.
		/// </summary>
		public override event EventHandler<CancelChangingStringEventArgs> NameChanging
		{
			add
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(this.Handle, 3L, value);
			}
			remove
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, 3L, value);
			}
		}
		/// <summary>
		/// This property is read-only here; the managed side has no way to set it. Each read is a
		/// fresh native call, so the value can differ between two reads if the native object
		/// changes in between.
		/// </summary>
		public int CurrentImageIndex
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// This pattern repeats in every value getter. The native call returns a status and
				// writes its result into an out slot, and ThrowIfError runs before that slot is
				// returned, so a failed call throws instead of returning whatever the slot holds.
				InstanceData status;
                int newly_constructed;
				// Casting to IObject lets Conversion.ToHandle take the native pointer that
				// identifies this object to the library.
				status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_CurrentImageIndex(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return newly_constructed;
			}
		}
        /// <summary>
        /// The enum is passed by value in both directions with no managed check. Whatever numeric
        /// value the caller casts to this enum type is exactly what the native setter receives.
        /// </summary>
        public ImageFileCurrentRecordConstants CurrentRecordEnable
        {
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status;
                ImageFileCurrentRecordConstants newly_constructed;
				status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_CurrentRecordEnable(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return newly_constructed;
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// The setter returns nothing. A rejected value shows up only as the exception that
				// ThrowIfError raises from the returned status.
				InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Set_CurrentRecordEnable(Conversion.ToHandle((IObject)this), value);
				status.ThrowIfError();
			}
		}
		/// <summary>
		/// The int goes straight through to native code. Zero and negative numbers are not clamped
		/// or rejected on the managed side.
		/// </summary>
		public int ImageIndexIncrement
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status;
                int newly_constructed;
				status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_ImageIndexIncrement(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return newly_constructed;
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Set_ImageIndexIncrement(Conversion.ToHandle((IObject)this), value);
				status.ThrowIfError();
			}
		}
		/// <summary>
		/// Image objects cross the boundary as native pointers. The getter wraps the returned
		/// pointer with Conversion.GetObject&lt;IImage&gt;, and the setter turns the incoming image
		/// back into a pointer.
		/// </summary>
		public IImage InputImage
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status, newly_constructed;
                status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_InputImage(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				// Each read builds its result from the native pointer through
				// Conversion.GetObject, rather than from any field cached in this wrapper.
				return Conversion.GetObject<IImage>(newly_constructed);
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// The value is cast to IObject so that Conversion.ToHandle can take its native
				// pointer. That pointer, not the managed object, is what the native tool stores.
				InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Set_InputImage(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value));
				status.ThrowIfError();
			}
		}
		/// <summary>
		/// This works the same way as CurrentRecordEnable, but with the diagnostics enum type. The
		/// value is marshaled by value with no managed validation.
		/// </summary>
		public ImageFileLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status;
                ImageFileLastRunRecordDiagConstants newly_constructed;
				status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return newly_constructed;
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle((IObject)this), value);
				status.ThrowIfError();
			}
		}
		/// <summary>
		/// This has the same get and set shape as LastRunRecordDiagEnable, with its own enum type
		/// and its own pair of native entry points.
		/// </summary>
		public ImageFileLastRunRecordConstants LastRunRecordEnable
        {
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status;
                ImageFileLastRunRecordConstants newly_constructed;
				status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_LastRunRecordEnable(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return newly_constructed;
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Set_LastRunRecordEnable(Conversion.ToHandle((IObject)this), value);
				status.ThrowIfError();
			}
		}
		/// <summary>
		/// Unlike CurrentImageIndex, this index can be both read and written. A set writes directly
		/// to the native object, with no managed bounds check.
		/// </summary>
		public int NextImageIndex
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status;
                int newly_constructed;
				status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_NextImageIndex(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return newly_constructed;
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Set_NextImageIndex(Conversion.ToHandle((IObject)this), value);
				status.ThrowIfError();
			}
		}
		/// <summary>
		/// The getter wraps the native operator pointer as an ImageFileOperator. The setter passes
		/// the given operator's native pointer, so the tool and the caller end up referring to the
		/// same native operator.
		/// </summary>
		public ImageFileOperator Operator
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status, newly_constructed;
                status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_Operator(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				// The wrapper comes from Conversion.GetObject each time, so this wrapper keeps no
				// reference of its own to the operator.
				return Conversion.GetObject<ImageFileOperator>(newly_constructed);
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Set_Operator(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value));
				status.ThrowIfError();
			}
		}
		/// <summary>
		/// The output image is read-only through this wrapper. Only the native side can replace it,
		/// so reads after different runs may return different native objects.
		/// </summary>
		public IImage OutputImage
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status, newly_constructed;
                status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_OutputImage(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return Conversion.GetObject<IImage>(newly_constructed);
			}
		}
		/// <summary>
		/// In both directions the bool travels as a one-byte value, because of the MarshalAs(I1)
		/// attributes on the matching imports.
		/// </summary>
		public override bool FailOnInvalidDataBinding
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status;
                bool newly_constructed;
				status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return newly_constructed;
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle((IObject)this), value);
				status.ThrowIfError();
			}
		}
		/// <summary>
		/// Returns a collection wrapper built from a native pointer. Changes made through that
		/// collection act on the native object and do not touch any managed copy.
		/// </summary>
		public override ToolPinTrackingCollection Inputs
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status, newly_constructed;
                status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_Inputs(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return Conversion.GetObject<ToolPinTrackingCollection>(newly_constructed);
			}
		}
		/// <summary>
		/// The getter receives a raw native string pointer and turns it into a managed string with
		/// Conversion.GetString. The setter sends the value as UTF-8, as set by the import's
		/// MarshalAs attribute.
		/// </summary>
		public override string Name
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status;
                IntPtr newly_constructed;
				status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_Name(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return Conversion.GetString(newly_constructed);
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Set_Name(Conversion.ToHandle((IObject)this), value);
				status.ThrowIfError();
			}
		}
		/// <summary>
		/// Works like Inputs, but calls the outputs entry point.
		/// </summary>
		public override ToolPinTrackingCollection Outputs
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status, newly_constructed;
                status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_Outputs(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return Conversion.GetObject<ToolPinTrackingCollection>(newly_constructed);
			}
		}
		/// <summary>
		/// Read-only. Each read asks the native object for its current run status and wraps the
		/// returned pointer as IRunStatus.
		/// </summary>
		public override IRunStatus RunStatus
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status, newly_constructed;
                status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_RunStatus(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return Conversion.GetObject<IRunStatus>(newly_constructed);
			}
		}
		/// <summary>
		/// Travels as a one-byte bool in both directions, like FailOnInvalidDataBinding.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status;
                bool newly_constructed;
				status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_Enabled(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return newly_constructed;
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Set_Enabled(Conversion.ToHandle((IObject)this), value);
				status.ThrowIfError();
			}
		}
		/// <summary>
		/// Read-only. The identifier comes back as a native string pointer and is converted the
		/// same way as Name.
		/// </summary>
		public override string ID
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status;
                IntPtr newly_constructed;
				status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_ID(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return Conversion.GetString(newly_constructed);
			}
		}
		/// <summary>
		/// The setter passes value to Conversion.ToHandle with no cast, because it is already typed
		/// as IObject.
		/// </summary>
		public override IObject Parent
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status, newly_constructed;
                status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_Parent(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return Conversion.GetObject<IObject>(newly_constructed);
			}
			set
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Set_Parent(Conversion.ToHandle((IObject)this), Conversion.ToHandle(value));
				status.ThrowIfError();
			}
		}
		/// <summary>
		/// Read-only int taken from the native object. This wrapper keeps no count of its own for
		/// SuspendChangedEvent and ResumeAndRaiseChangedEvent.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if (this._interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData status;
                int newly_constructed;
				status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Get_ChangedEventSuspended(Conversion.ToHandle((IObject)this), out newly_constructed);
				status.ThrowIfError();
				return newly_constructed;
			}
		}
		/// <summary>
		/// Each call asks native code to build a record and wraps the returned pointer as Record.
		/// Calling it twice makes two native calls.
		/// </summary>
		public override Record CreateCurrentRecord()
		{
			if (this._interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData status, newly_constructed;
            status = InteropSupport.MivaNix_ImageFile_ImageFileTool_CreateCurrentRecord_(Conversion.ToHandle((IObject)this), out newly_constructed);
			status.ThrowIfError();
			return Conversion.GetObject<Record>(newly_constructed);
		}
		/// <summary>
		/// Has the same shape as CreateCurrentRecord, but calls the last-run entry point.
		/// </summary>
		public override Record CreateLastRunRecord()
		{
			if (this._interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData status, newly_constructed;
            status = InteropSupport.MivaNix_ImageFile_ImageFileTool_CreateLastRunRecord_(Conversion.ToHandle((IObject)this), out newly_constructed);
			status.ThrowIfError();
			return Conversion.GetObject<Record>(newly_constructed);
		}
		/// <summary>
		/// A single native call with no return value. Failures reach the caller only as exceptions
		/// from ThrowIfError, and Running or Ran handlers fire only through native callbacks set up
		/// by the event accessors.
		/// </summary>
		public override void Run()
		{
			if (this._interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_Run_(Conversion.ToHandle((IObject)this));
			status.ThrowIfError();
		}
		/// <summary>
		/// Passes copyMode through by value and wraps the returned pointer as ITool. The result is
		/// a separate wrapper, so it is compared with this one by native address, not by reference.
		/// </summary>
		public override ITool CopyBase(ToolCopyModeConstants copyMode)
		{
			if (this._interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData status;
            InstanceData newly_constructed;
			status = InteropSupport.MivaNix_ImageFile_ImageFileTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle((IObject)this), copyMode, out newly_constructed);
			status.ThrowIfError();
			return Conversion.GetObject<ITool>(newly_constructed);
		}
		/// <summary>
		/// Wraps whatever container pointer the native side returns, through
		/// Conversion.GetObject&lt;ILinkManager&gt;.
		/// </summary>
		public override ILinkManager GetContainerAsILinkManager()
		{
			if (this._interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData status, newly_constructed;
            status = InteropSupport.MivaNix_ImageFile_ImageFileTool_GetContainerAsILinkManager_const_(Conversion.ToHandle((IObject)this), out newly_constructed);
			status.ThrowIfError();
			return Conversion.GetObject<ILinkManager>(newly_constructed);
		}
		/// <summary>
		/// Returns nothing. The outcome of the check shows only in whether ThrowIfError throws.
		/// </summary>
		public override void CheckRunConditionsSelf()
		{
			if (this._interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_CheckRunConditionsSelf_const_(Conversion.ToHandle((IObject)this));
			status.ThrowIfError();
		}
		/// <summary>
		/// The result comes back as a one-byte bool through an out parameter, and it is returned
		/// only after the status has been checked.
		/// </summary>
		public override bool IsCheckRunConditionsDelegateToOwner()
		{
			if (this._interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData status;
            bool newly_constructed;
			status = InteropSupport.MivaNix_ImageFile_ImageFileTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle((IObject)this), out newly_constructed);
			status.ThrowIfError();
			return newly_constructed;
		}
		/// <summary>
		/// Makes exactly one native call and does no managed bookkeeping. Any pairing with
		/// SuspendChangedEvent and any count are kept by the native object, and
		/// ChangedEventSuspended reads that count back.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (this._interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle((IObject)this));
			status.ThrowIfError();
		}
		/// <summary>
		/// Like ResumeAndRaiseChangedEvent, this makes a single native call and keeps no managed
		/// state.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if (this._interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData status = InteropSupport.MivaNix_ImageFile_ImageFileTool_SuspendChangedEvent_(Conversion.ToHandle((IObject)this));
			status.ThrowIfError();
		}
		/// <summary>
		/// Wraps the native type description as TypeMeta. Each call returns a wrapper built from
		/// the pointer the library gives back.
		/// </summary>
		public override TypeMeta GetTypeMeta()
		{
			if (this._interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData status;
            InstanceData newly_constructed;
			status = InteropSupport.MivaNix_ImageFile_ImageFileTool_GetTypeMeta_const_(Conversion.ToHandle((IObject)this), out newly_constructed);
			status.ThrowIfError();
			return Conversion.GetObject<TypeMeta>(newly_constructed);
		}
		/// <summary>
		/// Unlike object.ToString, this throws ObjectDisposedException when the handle is null, so
		/// string interpolation or logging of such a wrapper throws too. The text itself comes from
		/// native code.
		/// </summary>
		public override string ToString()
		{
			if (this._interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData status;
            IntPtr newly_constructed;
			status = InteropSupport.MivaNix_ImageFile_ImageFileTool_ToString_(Conversion.ToHandle((IObject)this), out newly_constructed);
			status.ThrowIfError();
			return Conversion.GetString(newly_constructed);
		}
		/// <summary>
		/// Casting to object makes the null check a reference test rather than any overloaded ==.
		/// The hash comes from the native address, so two wrappers over one address hash alike,
		/// which is what Equals relies on.
		/// </summary>
		public override int GetHashCode()
		{
			if ((object)this.Handle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			return this.Handle.Address.GetHashCode();
		}
		/// <summary>
		/// Equality compares native handle addresses, so two wrappers are equal when they wrap the
		/// same native address; the argument must be an ImageFileTool.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Comparing hash codes first quickly rejects different addresses before the full
			// address compare. Because other.GetHashCode() is called, an ImageFileTool argument
			// with a null handle throws ObjectDisposedException instead of returning false, and
			// any object that is not an ImageFileTool returns false.
			return obj is ImageFileTool other && other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
		}
		/// <summary>
		/// The casts to object stop this operator from calling itself. If a and b are both null the
		/// result is true, if only one is null it is false, and otherwise it calls Equals, which
		/// compares native addresses.
		/// </summary>
		public static bool operator ==(ImageFileTool a, ImageFileTool b)
		{
			return (object)a == null ? (object)b == null : a.Equals((object)b);
		}
		/// <summary>
		/// Defined as the negation of ==, so it follows the same null and address rules.
		/// </summary>
		public static bool operator !=(ImageFileTool a, ImageFileTool b)
		{
			return !(a == b);
		}
		/// <summary>
		/// Holds every extern binding to MivaNix.ImageFile.ffi.dll, each tied to an explicit entry
		/// point name. Each binding returns an InstanceData status and writes any result through an
		/// out parameter, which the outer class checks and converts.
		/// </summary>
		private class InteropSupport
        {
            /// <summary>
            /// The constructor entry point takes no instance pointer, because it creates the object
            /// and returns it through the out parameter.
            /// </summary>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Construct_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Construct_([Out] out InstanceData _OutResult_);

            /// <summary>
            /// Plain Int32 results are marshaled directly and need no conversion after the call.
            /// </summary>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_CurrentImageIndex")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_CurrentImageIndex(IntPtr instance, [Out] out Int32 _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_CurrentRecordEnable(IntPtr instance, [Out] out ImageFileCurrentRecordConstants _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_ImageIndexIncrement")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_ImageIndexIncrement(IntPtr instance, [Out] out Int32 _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_InputImage")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_InputImage(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_LastRunRecordDiagEnable(IntPtr instance, [Out] out ImageFileLastRunRecordDiagConstants _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_LastRunRecordEnable(IntPtr instance, [Out] out ImageFileLastRunRecordConstants _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_NextImageIndex")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_NextImageIndex(IntPtr instance, [Out] out Int32 _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_Operator")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_Operator(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_OutputImage")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_OutputImage(IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// MarshalAs(UnmanagedType.I1) makes the bool a single byte instead of the default
            /// four-byte Win32 BOOL, so both sides agree on its size.
            /// </summary>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1), Out] out Boolean _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_Inputs")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_Inputs(IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// The string comes back as a raw IntPtr rather than a managed string, and the property
            /// getter converts it with Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_Name")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_Name(IntPtr instance, [Out] out IntPtr _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_Outputs")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_Outputs(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_RunStatus")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_RunStatus(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_Enabled")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1), Out] out Boolean _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_ID")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_ID(IntPtr instance, [Out] out IntPtr _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_Parent")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_Parent(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Get_ChangedEventSuspended(IntPtr instance, [Out] out Int32 _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Set_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Set_CurrentRecordEnable(IntPtr instance, ImageFileCurrentRecordConstants newVal);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Set_ImageIndexIncrement")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Set_ImageIndexIncrement(IntPtr instance, Int32 newVal);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Set_InputImage")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Set_InputImage(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Set_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Set_LastRunRecordDiagEnable(IntPtr instance, ImageFileLastRunRecordDiagConstants newVal);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Set_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Set_LastRunRecordEnable(IntPtr instance, ImageFileLastRunRecordConstants newVal);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Set_NextImageIndex")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Set_NextImageIndex(IntPtr instance, Int32 newVal);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Set_Operator")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Set_Operator(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Set_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] Boolean value);

            /// <summary>
            /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the
            /// duration of the call.
            /// </summary>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Set_Name")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String value);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Set_Enabled")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] Boolean value);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Set_Parent")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Set_Parent(IntPtr instance, IntPtr value);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_CreateCurrentRecord_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_CreateCurrentRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_CreateLastRunRecord_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_CreateLastRunRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Run_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Run_(IntPtr instance);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_GetContainerAsILinkManager_const_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_GetContainerAsILinkManager_const_(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_CheckRunConditionsSelf_const_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_CheckRunConditionsSelf_const_(IntPtr instance);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1), Out] out Boolean _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_ToString_")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);

			/// <summary>
			/// These static getters take no instance. Each writes one Int64 flag value from the
			/// native library into its out parameter.
			/// </summary>
			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Member_Get_SfLastRunRecordEnable")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Member_Get_SfLastRunRecordEnable([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Member_Get_SfLastRunRecordDiagEnable([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Member_Get_SfCurrentRecordEnable")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Member_Get_SfCurrentRecordEnable([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Member_Get_SfOperator")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Member_Get_SfOperator([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Member_Get_SfCurrentImageIndex")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Member_Get_SfCurrentImageIndex([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Member_Get_SfNextImageIndex")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Member_Get_SfNextImageIndex([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Member_Get_SfImageIndexIncrement")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Member_Get_SfImageIndexIncrement([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Member_Get_SfOutputImage")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Member_Get_SfOutputImage([Out] out Int64 _OutResult_);
			
			[DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_Member_Get_SfInputImage")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_Member_Get_SfInputImage([Out] out Int64 _OutResult_);

            /// <summary>
            /// Each subscribe import takes the event source, a subscriber id, the callback delegate
            /// and a release function pointer. The matching unsubscribe takes only the source and
            /// the id, so the id is what pairs the two calls.
            /// </summary>
            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, ImageFileToolChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_RanEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_RanEvent_Subscribe(IntPtr instance, Int64 subscriberId, ImageFileToolRanEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_RanEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_RanEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_RunningEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_RunningEvent_Subscribe(IntPtr instance, Int64 subscriberId, ImageFileToolRunningEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_RunningEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_RunningEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_NameChangingEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_NameChangingEvent_Subscribe(IntPtr instance, Int64 subscriberId, ImageFileToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.ImageFile.ffi.dll", EntryPoint = "MivaNix_ImageFile_ImageFileTool_NameChangingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageFile_ImageFileTool_NameChangingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
			
			/// <summary>
			/// Bridges the native Changed notification to managed handlers. EventManager creates it
			/// through the type argument given in the Changed accessor.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<MivaNix.ChangedEventArgs>
            {
				public ChangedEvent()
                {
					// The native side passes the sender and the argument as InstanceData. Both are
					// converted with Conversion.GetObject before base.Raise hands them to the
					// managed handlers.
					this.callback = new ImageFileToolChangedEventCallback((InstanceData sender, InstanceData arg0) => {
					    base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
					});
				}

				/// <summary>
				/// Passes this.callback to native code, which keeps a function pointer for it. The
				/// release pointer from the base class is passed along unchanged.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
					ImageFileTool.InteropSupport.MivaNix_ImageFile_ImageFileTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				
				/// <summary>
				/// Removes the native registration by source and subscriber id only, so the id
				/// given here must be the one used in Subscribe.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
					ImageFileTool.InteropSupport.MivaNix_ImageFile_ImageFileTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
				
				/// <summary>
				/// Keeping the delegate in a field keeps it reachable for as long as this handler
				/// object is. A delegate handed to native code can otherwise be collected while
				/// native code still calls it.
				/// </summary>
				private ImageFileTool.InteropSupport.ImageFileToolChangedEventCallback callback;
			}
			
			/// <summary>
			/// Bridges the native Ran notification. Its callback gets only a sender, so it raises
			/// the event with EventArgs.Empty.
			/// </summary>
			public class RanEvent : InteropEventHandler<System.EventArgs>
            {
				public RanEvent()
                {
					// Converts the native sender to a managed object. There is no argument to
					// convert, so EventArgs.Empty is passed on.
					this.callback = new ImageFileToolRanEventCallback((InstanceData sender) => {
					    base.Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
					});
				}

				/// <summary>
				/// Registers the stored Ran callback in the same way ChangedEvent registers its
				/// own.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
					ImageFileTool.InteropSupport.MivaNix_ImageFile_ImageFileTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
					ImageFileTool.InteropSupport.MivaNix_ImageFile_ImageFileTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
				
				/// <summary>
				/// Keeps the Ran delegate alive for the same reason as the field in ChangedEvent.
				/// </summary>
				private ImageFileTool.InteropSupport.ImageFileToolRanEventCallback callback;
			}
			
			/// <summary>
			/// Bridges the native Running notification, in the same shape as RanEvent and with its
			/// own pair of native entry points.
			/// </summary>
			public class RunningEvent : InteropEventHandler<System.EventArgs>
            {
				public RunningEvent()
                {
					this.callback = new ImageFileToolRunningEventCallback((InstanceData sender) => {
					    base.Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
					});
				}

				/// <summary>
				/// Registers the stored Running callback under the given subscriber id.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
					ImageFileTool.InteropSupport.MivaNix_ImageFile_ImageFileTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
					ImageFileTool.InteropSupport.MivaNix_ImageFile_ImageFileTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
				
				/// <summary>
				/// Keeps the Running delegate reachable while native code may still call it.
				/// </summary>
				private ImageFileTool.InteropSupport.ImageFileToolRunningEventCallback callback;
			}
			
			/// <summary>
			/// Bridges the native NameChanging notification. Its argument is converted to
			/// CancelChangingStringEventArgs before it is raised.
			/// </summary>
			public class NameChangingEvent : InteropEventHandler<MivaNix.CancelChangingStringEventArgs>
            {
				public NameChangingEvent()
                {
					this.callback = new ImageFileToolNameChangingEventCallback((InstanceData sender, InstanceData arg0) => {
					    base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));
					});
				}

				/// <summary>
				/// Registers the stored NameChanging callback under the given subscriber id.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
					ImageFileTool.InteropSupport.MivaNix_ImageFile_ImageFileTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
					ImageFileTool.InteropSupport.MivaNix_ImageFile_ImageFileTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
				
				/// <summary>
				/// Keeps the NameChanging delegate reachable while native code may still call it.
				/// </summary>
				private ImageFileTool.InteropSupport.ImageFileToolNameChangingEventCallback callback;
			}
						
			/// <summary>
			/// The signature that native code calls back with. Changed and NameChanging carry a
			/// sender plus one argument object, while Ran and Running carry only the sender.
			/// </summary>
			public delegate void ImageFileToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			public delegate void ImageFileToolRanEventCallback(InstanceData sender);
			public delegate void ImageFileToolRunningEventCallback(InstanceData sender);
			public delegate void ImageFileToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
		}
	}
}
