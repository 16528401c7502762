/*
 * Wraps a native pixel-map tool object in a managed class whose properties, methods and event
 * accessors forward through the P/Invoke declarations in the nested InteropSupport class, passing
 * the object's native pointer on each call. Each forwarding member first checks that the handle is
 * not null and throws ObjectDisposedException if it is, then calls the native function, turns the
 * returned status into an exception with ThrowIfError, and only then converts any out value into a
 * managed object or string through Conversion. Events go through EventManager with a fixed integer
 * slot per event, and one nested handler class per event owns the native callback delegate for it.
 * Identity is the native address: hashing and equality compare Handle.Address rather than managed
 * references.
 */
namespace MivaNix.ImageProcessing
{
    using System;

    using System.Runtime.InteropServices;

    using Cognex.Rbbt.Interop;
    using MivaNix.Implementation;
    using MivaNix.Meta;

    
    /// <summary>
    /// Sealed, so none of the forwarding overrides can be replaced by a subclass. It derives from
    /// ToolBase and also implements IObject, the same interface type that the Parent property reads
    /// and writes.
    /// </summary>
    public sealed class PixelMapTool : ToolBase, Cognex.Rbbt.IObject  
    {
        /// <summary>
        /// The only state kept on the managed side; all tool data lives in the native object this
        /// handle refers to. A null value is what the forwarding members test for, and they treat
        /// it as disposed by throwing ObjectDisposedException before any native call is made.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Returns the field through the IInteropHandle interface declared by the base class. It
        /// does not check for null itself, and GetHashCode and Equals read Address through it.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return this._interopHandle;
            }
        }

        /// <summary>
        /// Creates a new native object. The out value is wrapped in an InteropHandle only after
        /// ThrowIfError has passed, so a failed native construction throws out of the constructor
        /// and no wrapper is handed to the caller.
        /// </summary>
        public PixelMapTool()
        {           
            {
                var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Construct_(out var _OutResult_);
                result.ThrowIfError();
                this._interopHandle = new InteropHandle(_OutResult_);
            }
        }

  
        /// <summary>
        /// Wraps a handle obtained elsewhere without calling native code. No null check is made
        /// here, so passing null yields a wrapper whose forwarding members throw
        /// ObjectDisposedException on first use.
        /// </summary>
        internal PixelMapTool(InteropHandle handle)
        {
            this._interopHandle = handle;
        }
        /// <summary>
        /// Slot 0 identifies this event to EventManager. The add and remove accessors must pass the
        /// same number, and each of the four events in this class uses its own slot, 0 through 3,
        /// so a new event needs a number not already taken.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                {
                    // The second type argument names the nested handler class that owns the native
                    // callback for this event, which lets EventManager reach the right native
                    // subscribe call; removal needs only the argument type and the slot.
                    EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value);
                }
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                {
                    EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value);
                }
            }
        }

        /// <summary>
        /// Ran and Running carry no data of their own: their native callbacks deliver only the
        /// sender, and their handler classes raise them with EventArgs.Empty.
        /// </summary>
        public override event EventHandler<System.EventArgs> Ran
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                {
                    // Slot 1 is paired with RanEvent here and with the same number in the remove
                    // accessor below.
                    EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(this.Handle, 1, value);
                }
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                {
                    EventManager.Unsubscribe<System.EventArgs>(this.Handle, 1, value);
                }
            }
        }

        /// <summary>
        /// Uses slot 2 and the RunningEvent handler; its add and remove accessors follow the same
        /// null check and slot pairing as Ran.
        /// </summary>
        public override event EventHandler<System.EventArgs> Running
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                {
                    EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(this.Handle, 2, value);
                }
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                {
                    EventManager.Unsubscribe<System.EventArgs>(this.Handle, 2, value);
                }
            }
        }

       /// <summary>
       /// Slot 3. Its argument object is produced from the native callback's second parameter by
       /// NameChangingEvent, converted to CancelChangingStringEventArgs before handlers see it.
       /// </summary>
       public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                {
                    EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(this.Handle, 3, value);
                }
            }
            remove
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                {
                    EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, 3, value);
                }
            }
        }

        
        /// <summary>
        /// Enum values cross the boundary directly, with no Conversion step: the getter returns the
        /// native out value as is once the status check passes, and the setter passes value
        /// straight through.
        /// </summary>
        public PixelMapCurrentRecordConstants CurrentRecordEnable  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        // Conversion.ToHandle(this) supplies the native pointer for this wrapper
                        // on every call. The status is checked before the out value is read, so a
                        // failed call throws instead of returning whatever the out parameter was
                        // left holding.
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return _OutResult_;
                    }
            }
            set
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value);
                        result.ThrowIfError();
                    }
            }
        }
        
        /// <summary>
        /// Object-typed properties exchange native pointers: the setter passes
        /// Conversion.ToHandle(value) and the getter turns the returned instance data back into a
        /// managed IImage through Conversion.GetObject.
        /// </summary>
        public IImage InputImage  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_InputImage(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return Conversion.GetObject<IImage>(_OutResult_);
                    }
            }
            set
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value));
                        result.ThrowIfError();
                    }
            }
        }
        
        /// <summary>
        /// Same pattern as CurrentRecordEnable, with its own enum type marshalled directly in both
        /// directions.
        /// </summary>
        public PixelMapLastRunRecordDiagConstants LastRunRecordDiagEnable  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return _OutResult_;
                    }
            }
            set
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value);
                        result.ThrowIfError();
                    }
            }
        }
        
        /// <summary>
        /// Same pattern again, with the last-run record enum; getter and setter each make a single
        /// native call.
        /// </summary>
        public PixelMapLastRunRecordConstants LastRunRecordEnable  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return _OutResult_;
                    }
            }
            set
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value);
                        result.ThrowIfError();
                    }
            }
        }
        
        /// <summary>
        /// Read-only from managed code: InteropSupport declares no native setter for the output
        /// image, only the getter used here.
        /// </summary>
        public IImage OutputImage  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_OutputImage(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return Conversion.GetObject<IImage>(_OutResult_);
                    }
            }
        }
        
        /// <summary>
        /// Converted as IRegion in the getter; the setter sends the new region's native pointer
        /// through Conversion.ToHandle.
        /// </summary>
        public IRegion Region  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_Region(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return Conversion.GetObject<IRegion>(_OutResult_);
                    }
            }
            set
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Set_Region(Conversion.ToHandle(this), Conversion.ToHandle(value));
                        result.ThrowIfError();
                    }
            }
        }
        
        /// <summary>
        /// Typed as the concrete PixelMapOperator rather than an interface, and both directions go
        /// through Conversion with that type.
        /// </summary>
        public PixelMapOperator RunParams  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_RunParams(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return Conversion.GetObject<PixelMapOperator>(_OutResult_);
                    }
            }
            set
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Set_RunParams(Conversion.ToHandle(this), Conversion.ToHandle(value));
                        result.ThrowIfError();
                    }
            }
        }
        
        /// <summary>
        /// Booleans cross the boundary as a single byte, because the native declarations mark them
        /// with UnmanagedType.I1 rather than the default four-byte BOOL marshalling.
        /// </summary>
        public override bool FailOnInvalidDataBinding  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return _OutResult_;
                    }
            }
            set
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value);
                        result.ThrowIfError();
                    }
            }
        }
        
        /// <summary>
        /// Get-only. The collection arrives as instance data and is converted to the
        /// implementation's ToolPinTrackingCollection type, which is what the base class override
        /// returns.
        /// </summary>
        public override ToolPinTrackingCollection Inputs  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_Inputs(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
                    }
            }
        }
        
        /// <summary>
        /// The setter sends the string as UTF-8 through LPUTF8Str marshalling, while the getter
        /// receives a raw pointer and decodes it with Conversion.GetString.
        /// </summary>
        public override string Name  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_Name(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return Conversion.GetString(_OutResult_);
                    }
            }
            set
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Set_Name(Conversion.ToHandle(this), value);
                        result.ThrowIfError();
                    }
            }
        }
        
        /// <summary>
        /// Converted the same way as Inputs, through the native Get_Outputs call; there is no
        /// setter for it.
        /// </summary>
        public override ToolPinTrackingCollection Outputs  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_Outputs(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
                    }
            }
        }
        
        /// <summary>
        /// Get-only and read from native code on every access, so the wrapper never holds a stale
        /// copy of the status.
        /// </summary>
        public override IRunStatus RunStatus  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_RunStatus(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return Conversion.GetObject<IRunStatus>(_OutResult_);
                    }
            }
        }
        
        /// <summary>
        /// One-byte boolean in both directions, like FailOnInvalidDataBinding.
        /// </summary>
        public override bool Enabled  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_Enabled(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return _OutResult_;
                    }
            }
            set
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Set_Enabled(Conversion.ToHandle(this), value);
                        result.ThrowIfError();
                    }
            }
        }
        
        /// <summary>
        /// Get-only string, decoded from a native pointer the same way as Name; InteropSupport
        /// declares no setter for it.
        /// </summary>
        public override string ID  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_ID(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return Conversion.GetString(_OutResult_);
                    }
            }
        }
        
        /// <summary>
        /// Typed as IObject in both directions; the setter passes the new parent's native pointer
        /// obtained through Conversion.ToHandle.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_Parent(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
                    }
            }
            set
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value));
                        result.ThrowIfError();
                    }
            }
        }
        
        /// <summary>
        /// Read-only int taken from the native object each time; the wrapper keeps no count of its
        /// own alongside it.
        /// </summary>
        public override int ChangedEventSuspended  
        {
            get
            {
                    if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _OutResult_);
                        result.ThrowIfError();
                        return _OutResult_;
                    }
            }
        }
        
        /// <summary>
        /// The enable argument is passed unchanged as an unsigned 32-bit value, and the native
        /// result is wrapped as a Record only after the status check.
        /// </summary>
        public Record CreateGraphicRecord(uint enable)  
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            {
                    var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_CreateGraphicRecord_0_uint32_t(Conversion.ToHandle(this), enable, out var _OutResult_);
                    result.ThrowIfError();
                    return Conversion.GetObject
                    <Record>(_OutResult_);
            }
        }
        
        /// <summary>
        /// Override of the base record factory: asks the native object for a record and converts
        /// the returned instance data to Record.
        /// </summary>
        public override Record CreateCurrentRecord()  
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            {
                    var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_CreateCurrentRecord_(Conversion.ToHandle(this), out var _OutResult_);
                    result.ThrowIfError();
                    return Conversion.GetObject
                    <Record>(_OutResult_);
            }
        }
        
        /// <summary>
        /// Same shape as CreateCurrentRecord, using the native last-run record call.
        /// </summary>
        public override Record CreateLastRunRecord()  
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            {
                    var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_CreateLastRunRecord_(Conversion.ToHandle(this), out var _OutResult_);
                    result.ThrowIfError();
                    return Conversion.GetObject
                    <Record>(_OutResult_);
            }
        }
        
        /// <summary>
        /// Returns once the native call returns; the status is its only result, so any error it
        /// reports is rethrown here by ThrowIfError.
        /// </summary>
        public override void Run()  
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            {
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_Run_(Conversion.ToHandle(this));
                        result.ThrowIfError();
                    }

            }
        }
        
        /// <summary>
        /// copyMode is passed through as the enum. The copy comes back typed as the general ITool,
        /// so a caller that needs PixelMapTool members must cast the result.
        /// </summary>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)  
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            {
                    var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out var _OutResult_);
                    result.ThrowIfError();
                    return Conversion.GetObject<ITool>(_OutResult_);
            }
        }
        
        /// <summary>
        /// The result is converted to ILinkManager; which object counts as the container is decided
        /// by the native side.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()  
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            {
                    var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out var _OutResult_);
                    result.ThrowIfError();
                    return Conversion.GetObject
                    <MivaNix.Implementation.ILinkManager>(_OutResult_);
            }
        }
        
        /// <summary>
        /// Has no return value, so the native status is its only outcome: an error status becomes
        /// an exception, and otherwise the method returns normally.
        /// </summary>
        public override void CheckRunConditionsSelf()  
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            {
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this));
                        result.ThrowIfError();
                    }

            }
        }
        
        /// <summary>
        /// The boolean answer is marshalled as one byte and read only after the status check
        /// passes.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()  
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            {
                    var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out var _OutResult_);
                    result.ThrowIfError();
                    return _OutResult_;
            }
        }
        
        /// <summary>
        /// Forwards to the native object with no managed-side bookkeeping; how suspension state
        /// changes is decided natively and can be read back through ChangedEventSuspended.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()  
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            {
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
                        result.ThrowIfError();
                    }

            }
        }
        
        /// <summary>
        /// Like ResumeAndRaiseChangedEvent, a status-only native call that throws on error.
        /// </summary>
        public override void SuspendChangedEvent()  
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            {
                    {
                        var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_SuspendChangedEvent_(Conversion.ToHandle(this));
                        result.ThrowIfError();
                    }

            }
        }
        
        /// <summary>
        /// Returns the type metadata object produced by native code, converted to TypeMeta.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()  
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            {
                    var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_GetTypeMeta_const_(Conversion.ToHandle(this), out var _OutResult_);
                    result.ThrowIfError();
                    return Conversion.GetObject
                    <MivaNix.Meta.TypeMeta>(_OutResult_);
            }
        }
        
        /// <summary>
        /// Unlike the default object.ToString, this throws ObjectDisposedException when the handle
        /// is null, so code that logs or formats a wrapper cannot rely on it in that case.
        /// </summary>
        public override string ToString()  
        {
            if (this._interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            {
                    var result = InteropSupport.MivaNix_ImageProcessing_PixelMapTool_ToString_(Conversion.ToHandle(this), out var _OutResult_);
                    result.ThrowIfError();
                    return Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// Hashes the native address, so two wrappers around the same native object hash alike.
        /// Throwing on a null handle means such a wrapper cannot be put into or looked up in a
        /// hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            return (int)this.Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality is decided by comparing native addresses, so only a wrapper of this type at
        /// this handle's address counts as equal. A null argument returns false before any handle
        /// is read.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type pattern rejects both other types and null, and binds other for the address
            // checks that follow.
            if (!(obj is PixelMapTool other))
            {
                return false;
            }
            // The hash comparison is a quick first test and the address comparison decides.
            // Because GetHashCode throws for a null handle, Equals throws ObjectDisposedException
            // rather than returning false when either wrapper's handle is null.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Uses ReferenceEquals so the null tests do not call this operator again. With a non-null
        /// a the call goes to Equals, whose type pattern returns false for a null b; for example,
        /// null == null is true and tool == null is false.
        /// </summary>
        public static bool operator ==(PixelMapTool a, PixelMapTool b)
        {
            if (object.ReferenceEquals(a, null))
            {
                return object.ReferenceEquals(b, null);
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so both operators always agree, including in the null
        /// cases.
        /// </summary>
        public static bool operator !=(PixelMapTool a, PixelMapTool b)
        {
            return !(a == b);
        }

      
          
        /// <summary>
        /// Holds the native entry points and one handler class per event. Each import returns
        /// InstanceData as a status that callers check with ThrowIfError, and passes any result
        /// back through an out parameter.
        /// </summary>
        private class InteropSupport 
        {
            /// <summary>
            /// Takes no instance pointer and returns the new object's instance data through the out
            /// parameter.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Construct_(out InstanceData _OutResult_);
              
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_CurrentRecordEnable(IntPtr instance, out PixelMapCurrentRecordConstants _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_InputImage(IntPtr instance, out InstanceData _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_LastRunRecordDiagEnable(IntPtr instance, out PixelMapLastRunRecordDiagConstants _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_LastRunRecordEnable(IntPtr instance, out PixelMapLastRunRecordConstants _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_OutputImage(IntPtr instance, out InstanceData _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_Region(IntPtr instance, out InstanceData _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_RunParams(IntPtr instance, out InstanceData _OutResult_);
                
            /// <summary>
            /// The I1 attribute on the out parameter makes the native side write a single byte for
            /// the boolean.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_FailOnInvalidDataBinding(IntPtr instance,[MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_Inputs(IntPtr instance, out InstanceData _OutResult_);
                
            /// <summary>
            /// Strings come back as raw pointers that Conversion.GetString decodes on the managed
            /// side; Get_ID and ToString_ return theirs the same way.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_Outputs(IntPtr instance, out InstanceData _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_RunStatus(IntPtr instance, out InstanceData _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_Enabled(IntPtr instance,[MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_Parent(IntPtr instance, out InstanceData _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
                
            /// <summary>
            /// Setters take the instance pointer and the new value and return only a status.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Set_CurrentRecordEnable(IntPtr instance, PixelMapCurrentRecordConstants newValue);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Set_InputImage(IntPtr instance, IntPtr newValue);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Set_LastRunRecordDiagEnable(IntPtr instance, PixelMapLastRunRecordDiagConstants newValue);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Set_LastRunRecordEnable(IntPtr instance, PixelMapLastRunRecordConstants newValue);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Set_Region(IntPtr instance, IntPtr newValue);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Set_RunParams(IntPtr instance, IntPtr newValue);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Set_FailOnInvalidDataBinding(IntPtr instance,[MarshalAs(UnmanagedType.I1)] bool value);
                
            /// <summary>
            /// The name is marshalled to native code as a UTF-8 string.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Set_Name(IntPtr instance,[MarshalAs(UnmanagedType.LPUTF8Str)] string value);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Set_Enabled(IntPtr instance,[MarshalAs(UnmanagedType.I1)] bool value);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Set_Parent(IntPtr instance, IntPtr value);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_CreateGraphicRecord_0_uint32_t(IntPtr instance, UInt32 enable, out InstanceData _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_CreateCurrentRecord_(IntPtr instance, out InstanceData _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_CreateLastRunRecord_(IntPtr instance, out InstanceData _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Run_(IntPtr instance);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, out InstanceData _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_CheckRunConditionsSelf_const_(IntPtr instance);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance,[MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_ResumeAndRaiseChangedEvent_(IntPtr instance);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_SuspendChangedEvent_(IntPtr instance);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_ToString_(IntPtr instance, out IntPtr _OutResult_);
                
            /// <summary>
            /// These take no instance and write a 64-bit value to the out parameter, the same width
            /// as the Sf constants declared at the end of the class.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Member_Get_SfLastRunRecordEnable(out Int64 _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Member_Get_SfLastRunRecordDiagEnable(out Int64 _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Member_Get_SfCurrentRecordEnable(out Int64 _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Member_Get_SfRunParams(out Int64 _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Member_Get_SfInputImage(out Int64 _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Member_Get_SfRegion(out Int64 _OutResult_);
                
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_Member_Get_SfOutputImage(out Int64 _OutResult_);
                
            /// <summary>
            /// Receives the managed delegate, marshalled as a function pointer, together with the
            /// subscriber id and the releaseGCHandle pointer supplied by the caller.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, 
     InteropSupport.PixelMapToolChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Needs only the instance and the subscriber id, so the id given at subscription is
            /// what ties the two calls together.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
    

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_RanEvent_Subscribe(IntPtr instance, Int64 subscriberId, 
     InteropSupport.PixelMapToolRanEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_RanEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
    

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_RunningEvent_Subscribe(IntPtr instance, Int64 subscriberId, 
     InteropSupport.PixelMapToolRunningEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_RunningEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
    

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_NameChangingEvent_Subscribe(IntPtr instance, Int64 subscriberId, 
     InteropSupport.PixelMapToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_PixelMapTool_NameChangingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
    
 
                
            /// <summary>
            /// Callback shapes native code invokes: Changed and NameChanging deliver a sender and
            /// an argument as instance data, while Ran and Running deliver only a sender.
            /// </summary>
            public delegate void PixelMapToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            public delegate void PixelMapToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
            public delegate void PixelMapToolRanEventCallback(InstanceData sender);
            public delegate void PixelMapToolRunningEventCallback(InstanceData sender);
                
    
            /// <summary>
            /// Keeps its callback delegate in a field, so the delegate stays reachable by the
            /// garbage collector for as long as this handler object is, which matters because
            /// native code may call through the pointer made from it after Subscribe returns.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                InteropSupport.PixelMapToolChangedEventCallback callback;

                public ChangedEvent()
                {
                    // The lambda converts both native values before raising: the sender to object
                    // and arg0 to ChangedEventArgs, then passes them to the base Raise.
                    this.callback =
            new InteropSupport.PixelMapToolChangedEventCallback(
                
                    (
                
            sender,  arg0                
             ) =>
                { 
                this.Raise(Conversion.GetObject<object>(sender), 
                    
                
                Conversion.GetObject<ChangedEventArgs>(arg0)
                
                );
        
                });
                }

                /// <summary>
                /// Override of the base subscribe hook; the stored delegate is handed to native
                /// code, releaseGCHandleFP is forwarded unchanged, and a failed status throws.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ImageProcessing_PixelMapTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                 /// <summary>
                 /// Removes the native subscription for this subscriber id; an error status from
                 /// native code throws here.
                 /// </summary>
                 protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_ImageProcessing_PixelMapTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            

            /// <summary>
            /// Same structure as ChangedEvent, but its callback carries only the sender.
            /// </summary>
            public class RanEvent : InteropEventHandler<System.EventArgs>
            {
                InteropSupport.PixelMapToolRanEventCallback callback;

                public RanEvent()
                {
                    this.callback =
            new InteropSupport.PixelMapToolRanEventCallback(
                
                    (
                
            sender                
             ) =>
                { 
                // EventArgs.Empty is raised because the native callback supplies no argument to
                // convert.
                this.Raise(Conversion.GetObject<object>(sender), 
                    
                
                System.EventArgs.Empty
                
                );
        
                });
                }

                /// <summary>
                /// Registers the stored Ran callback with native code, forwarding the subscriber id
                /// and release pointer as given.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ImageProcessing_PixelMapTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                 protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_ImageProcessing_PixelMapTool_RanEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            

            /// <summary>
            /// Same structure as RanEvent, bound to the native Running subscribe and unsubscribe
            /// calls.
            /// </summary>
            public class RunningEvent : InteropEventHandler<System.EventArgs>
            {
                InteropSupport.PixelMapToolRunningEventCallback callback;

                public RunningEvent()
                {
                    this.callback =
            new InteropSupport.PixelMapToolRunningEventCallback(
                
                    (
                
            sender                
             ) =>
                { 
                this.Raise(Conversion.GetObject<object>(sender), 
                    
                
                System.EventArgs.Empty
                
                );
        
                });
                }

                /// <summary>
                /// Registers the stored Running callback; an error status throws.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ImageProcessing_PixelMapTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                 protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_ImageProcessing_PixelMapTool_RunningEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            

            /// <summary>
            /// Same structure as ChangedEvent, with the argument converted to
            /// CancelChangingStringEventArgs.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                InteropSupport.PixelMapToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    this.callback =
            new InteropSupport.PixelMapToolNameChangingEventCallback(
                
                    (
                
            sender,  arg0                
             ) =>
                { 
                // The sender and the native argument are converted before the base Raise is
                // called, so handlers receive managed objects only.
                this.Raise(Conversion.GetObject<object>(sender), 
                    
                
                Conversion.GetObject<CancelChangingStringEventArgs>(arg0)
                
                );
        
                });
                }

                /// <summary>
                /// Registers the stored NameChanging callback with native code, forwarding the
                /// release pointer unchanged.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ImageProcessing_PixelMapTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP)
                        .ThrowIfError();
                }

                 protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InteropSupport.MivaNix_ImageProcessing_PixelMapTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId)
                        .ThrowIfError();
                }
            }
            
        
        
        }


        /// <summary>
        /// Each Sf constant is a distinct power of two, bits 7 through 13, so any set of them
        /// combines with bitwise OR without overlap; for example SfRunParams | SfInputImage gives
        /// 1024 | 2048 = 3072, and testing that value with &amp; SfRegion gives 0.
        /// </summary>
        public const long SfLastRunRecordEnable = (long)128L;
        public const long SfLastRunRecordDiagEnable = (long)256L;
        public const long SfCurrentRecordEnable = (long)512L;
        public const long SfRunParams = (long)1024L;
        public const long SfInputImage = (long)2048L;
        public const long SfRegion = (long)4096L;
        public const long SfOutputImage = (long)8192L;
    }
}
