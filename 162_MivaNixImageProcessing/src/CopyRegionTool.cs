/*
 * Wraps a native object that lives in MivaNix.ImageProcessing.ffi.dll behind a managed ToolBase
 * subclass, and turns off the RBBT602 warning for the whole file. The public constructor asks the
 * native side to create an instance and keeps the returned handle. After that, every property,
 * method and event passes the handle to a matching DllImport entry point in the nested
 * InteropSupport class. Each call follows the same steps: reject a missing handle with
 * ObjectDisposedException, call the native function, turn its returned error value into an
 * exception with ThrowIfError, and only then convert the out value into a managed object or
 * string. Events are routed through EventManager, and nested handler classes relay native
 * notifications back as .NET events. Equality and hashing follow the native address.
 */
#pragma warning disable RBBT602
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Implementation;
using MivaNix.Meta;
namespace MivaNix.ImageProcessing
{
    using EventArgs = System.EventArgs;
    public sealed class CopyRegionTool : ToolBase, IObject
    {
        /// <summary>
        /// The only state this wrapper holds. It is assigned only in the two constructors. A null
        /// value means there is no native instance, and every member below checks for that first,
        /// throwing ObjectDisposedException instead of passing a null handle into native code.
        /// </summary>
        private InteropHandle? _interopHandle;

        /// <summary>
        /// Bit flags, each a distinct power of two from 128 up to 16384, so any of them can be
        /// combined with bitwise OR without overlap. For example, SfInputImage | SfRegion is 1024 +
        /// 2048 = 3072, and (mask &amp; SfRegion) != 0 picks out the one flag again. The part of
        /// each name after Sf matches a property of this class, such as SfRunParams and RunParams.
        /// </summary>
        public const long SfLastRunRecordEnable = 128L;
        public const long SfLastRunRecordDiagEnable = 256L;
        public const long SfCurrentRecordEnable = 512L;
        public const long SfInputImage = 1024L;
        public const long SfRegion = 2048L;
        public const long SfDestinationImage = 4096L;
        public const long SfRunParams = 8192L;
        public const long SfResult = 16384L;
        /// <summary>
        /// Exposes the same field that the members check, typed as the interface. GetHashCode and
        /// Equals read Address through this property, and the event accessors pass it to
        /// EventManager.
        /// </summary>
        public override IInteropHandle? Handle { get { return _interopHandle; } }

        /// <summary>
        /// Creates a fresh native instance. The native call reports failure through its return
        /// value rather than by throwing, so ThrowIfError runs before the out value is wrapped. If
        /// it throws, the constructor fails and no wrapper is left holding an unchecked handle.
        /// </summary>
        public CopyRegionTool()
        {
            var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Construct_(out var _OutResult_);
            _tempError.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Wraps an instance that already exists on the native side, for code in this assembly that
        /// has obtained a handle elsewhere. No native call is made and the handle is stored exactly
        /// as given. Passing null produces a wrapper on which every member throws
        /// ObjectDisposedException.
        /// </summary>
        internal CopyRegionTool(InteropHandle? handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Handlers are not kept in a managed delegate field. The add and remove accessors forward
        /// to EventManager with this object's handle and slot 0, and the type argument ChangedEvent
        /// names the nested class that performs the native subscription. The slot number must be
        /// the same in add and remove, so change the two together.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The null check above runs first, so EventManager never receives a missing handle
                // from this accessor.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Uses slot 1 and the RanEvent handler. The native notification carries only the sender,
        /// so handlers always receive EventArgs.Empty.
        /// </summary>
        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
            }
        }

        /// <summary>
        /// Uses slot 2 and the RunningEvent handler. As with Ran, the native side sends only the
        /// sender and handlers get EventArgs.Empty.
        /// </summary>
        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
            }
        }

        /// <summary>
        /// Uses slot 3 and the NameChangingEvent handler. The event data arrives from native code
        /// as instance data and is converted to CancelChangingStringEventArgs before handlers see
        /// it.
        /// </summary>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }

        /// <summary>
        /// Both the getter and the setter go straight to native code and nothing is cached in the
        /// wrapper. Every read therefore costs a native call and returns whatever the native object
        /// currently holds. The enum value is marshaled by value in both directions.
        /// </summary>
        public CopyRegionCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_CurrentRecordEnable(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Set_CurrentRecordEnable(this.ToHandle(), value);
                _tempError.ThrowIfError();
            }
        }

        /// <summary>
        /// The getter receives instance data that GetObject&lt;IImage&gt; turns into a managed
        /// image object. The setter passes value.ToHandle(), so the native side receives only the
        /// image's handle, never a managed reference.
        /// </summary>
        public IImage? DestinationImage
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_DestinationImage(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_.GetObject<IImage>();
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Set_DestinationImage(this.ToHandle(), value.ToHandle());
                _tempError.ThrowIfError();
            }
        }

        /// <summary>
        /// Same path as DestinationImage: the handle goes in through ToHandle, and the image comes
        /// out through GetObject&lt;IImage&gt;.
        /// </summary>
        public IImage? InputImage
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_InputImage(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_.GetObject<IImage>();
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Set_InputImage(this.ToHandle(), value.ToHandle());
                _tempError.ThrowIfError();
            }
        }

        /// <summary>
        /// Enum-typed setting with the same get/set path as CurrentRecordEnable, read and written
        /// directly on the native instance on every access.
        /// </summary>
        public CopyRegionLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_LastRunRecordDiagEnable(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Set_LastRunRecordDiagEnable(this.ToHandle(), value);
                _tempError.ThrowIfError();
            }
        }

        /// <summary>
        /// Enum-typed setting read and written on the native instance; it uses its own enum type,
        /// distinct from the one used by LastRunRecordDiagEnable.
        /// </summary>
        public CopyRegionLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_LastRunRecordEnable(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Set_LastRunRecordEnable(this.ToHandle(), value);
                _tempError.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only, because there is no native setter for it. The native output is converted with
        /// GetObject&lt;CopyRegionResult&gt;, and the property type allows null.
        /// </summary>
        public CopyRegionResult? Result
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_Result(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_.GetObject<CopyRegionResult>();
            }
        }

        /// <summary>
        /// The region object crosses the boundary as a handle. The setter sends value.ToHandle(),
        /// and the getter rebuilds a managed IRegion from the native output.
        /// </summary>
        public IRegion? Region
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_Region(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_.GetObject<IRegion>();
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Set_Region(this.ToHandle(), value.ToHandle());
                _tempError.ThrowIfError();
            }
        }

        /// <summary>
        /// Replacing the run parameters passes the new object's handle to native code. Reading
        /// converts the native output to a CopyRegion object.
        /// </summary>
        public CopyRegion RunParams
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_RunParams(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_.GetObject<CopyRegion>();
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Set_RunParams(this.ToHandle(), value.ToHandle());
                _tempError.ThrowIfError();
            }
        }

        /// <summary>
        /// A bool that crosses the boundary as a single byte in both directions; see the
        /// MarshalAs(I1) on the matching imports.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_FailOnInvalidDataBinding(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Set_FailOnInvalidDataBinding(this.ToHandle(), value);
                _tempError.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only collection obtained from native code on each access and converted with
        /// GetObject&lt;ToolPinTrackingCollection&gt;.
        /// </summary>
        public override ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_Inputs(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_.GetObject<ToolPinTrackingCollection>();
            }
        }

        /// <summary>
        /// Strings cross the boundary as UTF-8. The setter's import marshals the value with
        /// LPUTF8Str, and the getter receives a native pointer that GetString converts into a
        /// managed string.
        /// </summary>
        public override string? Name
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_Name(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_.GetString();
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Set_Name(this.ToHandle(), value);
                _tempError.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only, with the same conversion path as Inputs but a separate native entry point.
        /// </summary>
        public override ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_Outputs(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_.GetObject<ToolPinTrackingCollection>();
            }
        }

        /// <summary>
        /// Read-only status object fetched from native code on every access and converted with
        /// GetObject&lt;IRunStatus&gt;.
        /// </summary>
        public override IRunStatus? RunStatus
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_RunStatus(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_.GetObject<IRunStatus>();
            }
        }

        /// <summary>
        /// Boolean flag read and written on the native instance, marshaled as one byte like
        /// FailOnInvalidDataBinding.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_Enabled(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Set_Enabled(this.ToHandle(), value);
                _tempError.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only string. It comes back as a native pointer converted by GetString, just as the
        /// Name getter does.
        /// </summary>
        public override string? ID
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_ID(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_.GetString();
            }
        }

        /// <summary>
        /// The setter hands the new parent's handle to native code. The getter returns the native
        /// parent converted to IObject.
        /// </summary>
        public override IObject? Parent
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_Parent(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_.GetObject<IObject>();
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Set_Parent(this.ToHandle(), value.ToHandle());
                _tempError.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only count taken from the native side. The wrapper keeps no counter of its own, so
        /// this value reflects only native calls such as SuspendChangedEvent and
        /// ResumeAndRaiseChangedEvent.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Get_ChangedEventSuspended(this.ToHandle(), out var _OutResult_);
                _tempError.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Returns whatever Record the native call produces, converted with
        /// GetObject&lt;Record&gt;. A native failure throws before any conversion happens.
        /// </summary>
        public override Record CreateCurrentRecord()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_CreateCurrentRecord_(this.ToHandle(), out var _OutResult_);
            _tempError.ThrowIfError();
            return _OutResult_.GetObject<Record>();
        }

        /// <summary>
        /// Same pattern as CreateCurrentRecord, but it uses its own native entry point.
        /// </summary>
        public override Record CreateLastRunRecord()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_CreateLastRunRecord_(this.ToHandle(), out var _OutResult_);
            _tempError.ThrowIfError();
            return _OutResult_.GetObject<Record>();
        }

        /// <summary>
        /// Returns nothing itself. A native error surfaces as the exception thrown by ThrowIfError,
        /// and the call blocks until the native function returns.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_Run_(this.ToHandle());
            _tempError.ThrowIfError();
        }

        /// <summary>
        /// Passes copyMode to native code unchanged and returns the native result as an ITool, so
        /// the caller gets an interface-typed object rather than a CopyRegionTool.
        /// </summary>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(this.ToHandle(), copyMode, out var _OutResult_);
            _tempError.ThrowIfError();
            return _OutResult_.GetObject<ITool>();
        }

        /// <summary>
        /// A const native entry point that returns the container as an ILinkManager, converted with
        /// GetObject.
        /// </summary>
        public override ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_GetContainerAsILinkManager_const_(this.ToHandle(), out var _OutResult_);
            _tempError.ThrowIfError();
            return _OutResult_.GetObject<ILinkManager>();
        }

        /// <summary>
        /// Reports its result only by throwing. If the native check returns an error, ThrowIfError
        /// raises it; otherwise the method returns normally.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_CheckRunConditionsSelf_const_(this.ToHandle());
            _tempError.ThrowIfError();
        }

        /// <summary>
        /// The answer comes back from native code as a one-byte bool through an out parameter,
        /// after the error value has been checked.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_IsCheckRunConditionsDelegateToOwner_const_(this.ToHandle(), out var _OutResult_);
            _tempError.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Forwards to native code with no managed bookkeeping; ChangedEventSuspended shows the
        /// native counter this works against.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_ResumeAndRaiseChangedEvent_(this.ToHandle());
            _tempError.ThrowIfError();
        }

        /// <summary>
        /// Forwards to native code. Any Changed notification the native side later raises still
        /// reaches handlers through the ChangedEvent callback.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_SuspendChangedEvent_(this.ToHandle());
            _tempError.ThrowIfError();
        }

        /// <summary>
        /// The type metadata comes from native code and is wrapped with GetObject&lt;TypeMeta&gt;.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_GetTypeMeta_const_(this.ToHandle(), out var _OutResult_);
            _tempError.ThrowIfError();
            return _OutResult_.GetObject<TypeMeta>();
        }

        /// <summary>
        /// Unlike object.ToString, this makes a native call and throws ObjectDisposedException when
        /// there is no handle. That matters to loggers or debuggers that call ToString on any
        /// object.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _tempError = InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_ToString_(this.ToHandle(), out var _OutResult_);
            _tempError.ThrowIfError();
            return _OutResult_.GetString();
        }

        /// <summary>
        /// The hash comes from the native address. It therefore stays the same for the life of the
        /// wrapper and matches for every wrapper around the same native instance. It throws rather
        /// than returning a value when there is no handle.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Any object that is not a CopyRegionTool, including null, gives false. Otherwise the hash
        /// codes are compared first as a cheap filter, then the addresses themselves. Both hash
        /// codes come from GetHashCode, so if either side has no handle this throws
        /// ObjectDisposedException instead of returning false.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (!(obj is CopyRegionTool other))
                return false;

            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Uses "is null" so this overloaded operator is not called again recursively. Two nulls
        /// are equal and a null never equals a non-null. Two non-null values defer to Equals,
        /// including its exception when a handle is missing.
        /// </summary>
        public static bool operator ==(CopyRegionTool? a, CopyRegionTool? b)
        {
            if (a is null)
                return b is null;
            else
                return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of == so the two operators cannot disagree.
        /// </summary>
        public static bool operator !=(CopyRegionTool? a, CopyRegionTool? b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Holds every native entry point for this class, plus the event plumbing. Each import
        /// returns InstanceData carrying the error state that callers check with ThrowIfError,
        /// while actual results come back through [Out] parameters. The DLL is located by name at
        /// runtime using the standard DllImport search rules.
        /// </summary>
        private static class InteropSupport
        {
            /// <summary>
            /// The only instance-related import that takes no instance pointer, because it produces
            /// the instance itself through the out parameter.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Construct_")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Construct_([Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_CurrentRecordEnable(IntPtr instance, [Out] out CopyRegionCurrentRecordConstants _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_DestinationImage")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_DestinationImage(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_InputImage")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_InputImage(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_LastRunRecordDiagEnable(IntPtr instance, [Out] out CopyRegionLastRunRecordDiagConstants _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_LastRunRecordEnable(IntPtr instance, [Out] out CopyRegionLastRunRecordConstants _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_Result")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_Result(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_Region")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_Region(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_RunParams")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_RunParams(IntPtr instance, [Out] out InstanceData _OutResult_);
            /// <summary>
            /// MarshalAs(I1) makes the bool a single byte, instead of the four-byte Win32 BOOL that
            /// is the default for P/Invoke. This has to match the native side or the value is
            /// misread.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)][Out] out bool _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_Inputs")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_Inputs(IntPtr instance, [Out] out InstanceData _OutResult_);
            /// <summary>
            /// Returns a raw native pointer rather than a string. The property getter converts it
            /// with GetString.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_Name")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_Name(IntPtr instance, [Out] out IntPtr _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_Outputs")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_Outputs(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_RunStatus")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_RunStatus(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)][Out] out bool _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_ID")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_ID(IntPtr instance, [Out] out IntPtr _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_Parent")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_Parent(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Get_ChangedEventSuspended(IntPtr instance, [Out] out int _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Set_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Set_CurrentRecordEnable(IntPtr instance, CopyRegionCurrentRecordConstants newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Set_DestinationImage")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Set_DestinationImage(IntPtr instance, IntPtr newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Set_InputImage")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Set_InputImage(IntPtr instance, IntPtr newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Set_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Set_LastRunRecordDiagEnable(IntPtr instance, CopyRegionLastRunRecordDiagConstants newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Set_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Set_LastRunRecordEnable(IntPtr instance, CopyRegionLastRunRecordConstants newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Set_Region")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Set_Region(IntPtr instance, IntPtr newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Set_RunParams")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Set_RunParams(IntPtr instance, IntPtr newVal);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Set_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            /// <summary>
            /// LPUTF8Str converts the managed string to a null-terminated UTF-8 buffer for the
            /// duration of the call. A null string is passed as a null pointer.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Set_Name")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string? value);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Set_Enabled")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Set_Parent")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Set_Parent(IntPtr instance, IntPtr value);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_CreateCurrentRecord_")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_CreateCurrentRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_CreateLastRunRecord_")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_CreateLastRunRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Run_")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Run_(IntPtr instance);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_GetContainerAsILinkManager_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_GetContainerAsILinkManager_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_CheckRunConditionsSelf_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_CheckRunConditionsSelf_const_(IntPtr instance);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)][Out] out bool _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_SuspendChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_ToString_")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfLastRunRecordEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfLastRunRecordEnable([Out] out long _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfLastRunRecordDiagEnable([Out] out long _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfCurrentRecordEnable")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfCurrentRecordEnable([Out] out long _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfInputImage")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfInputImage([Out] out long _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfRegion")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfRegion([Out] out long _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfDestinationImage")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfDestinationImage([Out] out long _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfRunParams")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfRunParams([Out] out long _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfResult")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_Member_Get_SfResult([Out] out long _OutResult_);
            /// <summary>
            /// Each Subscribe import takes three things: a subscriber id chosen by the caller, the
            /// managed callback (which the marshaller turns into a native function pointer), and
            /// the releaseGCHandle pointer passed through from the handler's Subscribe override.
            /// The matching Unsubscribe needs only the instance and the same id.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, CopyRegionToolChangedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_RanEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, CopyRegionToolRanEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_RanEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_RunningEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, CopyRegionToolRunningEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_RunningEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_NameChangingEvent_Subscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, CopyRegionToolNameChangingEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_CopyRegionTool_NameChangingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_ImageProcessing_CopyRegionTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);
            /// <summary>
            /// Callback signatures that the native side invokes. Changed and NameChanging also pass
            /// event data as InstanceData, while Ran and Running pass only the sender.
            /// </summary>
            public delegate void CopyRegionToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            public delegate void CopyRegionToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
            public delegate void CopyRegionToolRanEventCallback(InstanceData sender);
            public delegate void CopyRegionToolRunningEventCallback(InstanceData sender);
            /// <summary>
            /// Named as the type argument in the Changed accessor. It turns native Changed
            /// notifications into ChangedEventArgs and registers or unregisters itself through the
            /// matching imports.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Held in a field so the delegate stays reachable as long as this handler object
                /// does. The native side keeps only a function pointer made from it, and that
                /// pointer would dangle if the delegate were collected.
                /// </summary>
                private CopyRegionToolChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Converts both native values to managed objects and raises the event through
                    // the base class. The ! operators assume GetObject never returns null here.
                    callback = ((sender, arg0) =>
                    {
                        this.Raise(sender.GetObject<object>()!, arg0.GetObject<ChangedEventArgs>()!);
                    });
                }

                /// <summary>
                /// Passes the stored callback rather than a new lambda, so the native side receives
                /// the pointer for the delegate this instance keeps alive.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    var _tempError = CopyRegionTool.InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _tempError.ThrowIfError();
                }

                /// <summary>
                /// Removes the native registration for this subscriber id. A native error is
                /// rethrown rather than ignored.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    var _tempError = CopyRegionTool.InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    _tempError.ThrowIfError();
                }
            }
            /// <summary>
            /// Same structure as ChangedEvent, but for the Ran notification, which carries no event
            /// data.
            /// </summary>
            public class RanEvent : InteropEventHandler<EventArgs>
            {
                private CopyRegionToolRanEventCallback callback;
                public RanEvent()
                {
                    // Only the sender is converted. Handlers receive the shared EventArgs.Empty
                    // instance.
                    callback = ((sender) =>
                    {
                        this.Raise(sender.GetObject<object>()!, EventArgs.Empty);
                    });
                }

                /// <summary>
                /// Registers the stored callback for this subscriber id, with the same lifetime
                /// reasoning as in ChangedEvent.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    var _tempError = CopyRegionTool.InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _tempError.ThrowIfError();
                }

                /// <summary>
                /// Removes the Ran registration for this id and throws on a native error.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    var _tempError = CopyRegionTool.InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
                    _tempError.ThrowIfError();
                }
            }
            /// <summary>
            /// Same structure as RanEvent, wired to the Running entry points.
            /// </summary>
            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                private CopyRegionToolRunningEventCallback callback;
                public RunningEvent()
                {
                    // Only the sender is converted, and handlers receive EventArgs.Empty.
                    callback = ((sender) =>
                    {
                        this.Raise(sender.GetObject<object>()!, EventArgs.Empty);
                    });
                }

                /// <summary>
                /// Registers the callback held in the field, so the native pointer stays valid as
                /// long as this handler exists.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    var _tempError = CopyRegionTool.InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _tempError.ThrowIfError();
                }

                /// <summary>
                /// Removes the Running registration for this id and throws on a native error.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    var _tempError = CopyRegionTool.InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
                    _tempError.ThrowIfError();
                }
            }
            /// <summary>
            /// Relays the native NameChanging notification with CancelChangingStringEventArgs built
            /// from native data.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private CopyRegionToolNameChangingEventCallback callback;
                public NameChangingEvent()
                {
                    // Converts the sender and the event data. As in ChangedEvent, the ! operators
                    // assume both conversions return non-null objects.
                    callback = ((sender, arg0) =>
                    {
                        this.Raise(sender.GetObject<object>()!, arg0.GetObject<CancelChangingStringEventArgs>()!);
                    });
                }

                /// <summary>
                /// Registers the stored callback against the native NameChanging event for this
                /// subscriber id.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    var _tempError = CopyRegionTool.InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _tempError.ThrowIfError();
                }

                /// <summary>
                /// Removes the NameChanging registration for this id and throws on a native error.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    var _tempError = CopyRegionTool.InteropSupport.MivaNix_ImageProcessing_CopyRegionTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
                    _tempError.ThrowIfError();
                }
            }
        }
    }
}
