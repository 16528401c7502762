/*
 * Wraps a native classification tool so that each property, method and event of this ToolBase
 * subclass forwards to a native entry point. The private handle is the only state. Each event
 * accessor, each property but Handle, and each method from GeneratePredictedResults to ToString
 * checks that handle for null, passes ToHandle(this) to an InteropSupport function, runs
 * ThrowIfError on the returned status and then converts any out value. Nested handler classes turn
 * native callbacks into the four managed events, and equality and hashing follow the handle's
 * native address. The Sf constants are distinct single bits from 128 (2^7) to 8192 (2^13), so
 * SfPattern OR SfResult is 5120.
 */
namespace MivaNix.MiroDor
{
    /// <summary>
    /// A tool that performs one of the Vidi Classification functions.
    /// </summary>
    public sealed class ClassifyTool : MivaNix.Implementation.ToolBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The only link between this wrapper and its native instance, assigned only in the two
        /// constructors and read by everything else. Every guarded member treats a null value here
        /// as disposed and throws ObjectDisposedException instead of calling native code. The
        /// internal constructor can produce that state directly when it is given null.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1731:FieldNamesMustNotBeginWithUnderscore", Justification = "Generated name."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "Private fields should be prefixed with underscore."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1822:MarkMembersAsStatic", Justification = "Private fields are instance members.")]
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        #region Local member variables

        /// <summary>
        /// Sigma Flag to specify when Last Run Record is to be created.
        /// </summary>
        public const long SfLastRunRecordEnable = 128L;

        /// <summary>
        /// Sigma Flag to specify whether diagnostic info will be included in Last Run Record.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = 256L;

        /// <summary>
        /// Sigma Flag to specify when Current Record is to be created.
        /// </summary>
        public const long SfCurrentRecordEnable = 512L;

        /// <summary>
        /// Sigma Flag to specify Pattern is included in Records.
        /// </summary>
        public const long SfPattern = 1024L;

        /// <summary>
        /// Sigma Flag to specify InputImage is included in Records.
        /// </summary>
        public const long SfInputImage = 2048L;

        /// <summary>
        /// Sigma Flag to specify Result is included in Records.
        /// </summary>
        public const long SfResult = 4096L;

        /// <summary>
        /// Sigma Flag to specify AutoGrabCount is included in Records.
        /// </summary>
        public const long SfAutoGrabCount = 8192L;

        #endregion

        /// <summary>
        /// Returns the interop handle of the underlying native object.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            // Returns the field as it is, with no null check, so a caller gets null rather than an
            // exception. GetHashCode depends on this to run its own disposed test through Handle.
            // The event accessors pass Handle to EventManager only after they have checked the
            // field, so they never hand it a null handle.
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Creates a new ClassifyTool object.
        /// </summary>
        public ClassifyTool() : base()
        {
            // Receives the data for the freshly made native instance. It is wrapped into a handle
            // only after the status check two lines below has passed.
            Cognex.Rbbt.Interop.InstanceData _localOutput_Instance;
            // The native constructor returns a status value separately from its out result. Every
            // InteropSupport entry point uses this same pairing of a returned InstanceData status
            // with out arguments for the real outputs.
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Construct_(out _localOutput_Instance);
            // The check runs before the handle is built. If native construction fails, the
            // exception leaves the constructor, so this path never gives a caller a wrapper whose
            // field is still null.
            _OutResult_OutArg.ThrowIfError();

            // From this point the wrapper and the native object are tied together. Each later call
            // turns this handle back into a pointer through ToHandle(this), which every entry
            // point takes as its instance argument.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_localOutput_Instance);
        }

        /// <summary>
        /// Creates a new ClassifyTool object.
        /// </summary>
        /// <param name="handle">An interop handle.</param>
        internal ClassifyTool(Cognex.Rbbt.Interop.InteropHandle handle) : base()
        {
            // Adopts a handle that already exists instead of calling the native constructor, so no
            // second native object is made. The argument is not checked: if null is passed, every
            // guarded member of the new wrapper throws ObjectDisposedException, and GetHashCode
            // and Equals throw as well.
            _interopHandle = handle;
        }

        #region Event support

        /// <summary>
        /// An event raised when properties have changed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            // Subscription goes through EventManager with a numeric index and the nested handler
            // type that holds the matching native subscribe call. The four events use the indexes
            // 0 to 3, one each. Each event's add and remove pass the same index, so the two
            // accessors stay paired to a single event.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Propagate runtime exception directly."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Newly created object is transferred to the returned object.")]
            add
            {
                // The disposed test comes before anything else, so no subscription is attempted
                // for a wrapper without a native instance. On such a wrapper the exception is
                // thrown whatever the handler value is, including null.
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // ChangedEventArgs is the argument type that handlers receive.
                // InteropSupport.ChangedEvent is the bridge whose stored callback converts the
                // native sender and argument before raising the event. Handle is passed here
                // instead of the field, but both refer to the same object.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            // Removal passes only the argument type and index 0, not the handler class. Keeping
            // this index equal to the one used in add is what ties removal to the Changed event
            // and not to one of the other three events.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Propagate runtime exception directly.")]
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The same handler delegate has to be given here as in add for EventManager to
                // find the subscription. A lambda written fresh at the remove site is a different
                // delegate instance from the one subscribed earlier.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// An event raised when the tool completes execution.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
        public override event System.EventHandler<System.EventArgs> Ran
        {
            // Ran follows the same add and remove pattern as Changed, with index 1 and the handler
            // class RanEvent.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Propagate runtime exception directly."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Newly created object is transferred to the returned object.")]
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // RanEvent's native callback carries only a sender. Handlers therefore receive
                // EventArgs.Empty and get no data about the run from the event. Any outcome has to
                // be read afterwards, for example through Result or RunStatus.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Propagate runtime exception directly.")]
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Index 1 again, matching the add accessor above. Changing the number in only one
                // of the two accessors would leave removal aimed at a different event index.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }

        /// <summary>
        /// An event raised when the tool's Run() method is called.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
        public override event System.EventHandler<System.EventArgs> Running
        {
            // Running uses index 2 with RunningEvent. Its bridging is built exactly like Ran's, so
            // handlers also receive EventArgs.Empty.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Propagate runtime exception directly."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Newly created object is transferred to the returned object.")]
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The managed Run method further down raises no event itself. Any invocation of
                // Running handlers therefore comes through the native callback registered by this
                // call.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Propagate runtime exception directly.")]
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Index 2, the same value that the Running add accessor uses.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }

        /// <summary>
        /// An event raised when the name is being changed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
        public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            // NameChanging uses index 3 with NameChangingEvent. That bridge converts the native
            // argument into CancelChangingStringEventArgs before it raises the event.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Propagate runtime exception directly."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Newly created object is transferred to the returned object.")]
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The handler type and the argument type differ from the other three events: this
                // is the only event here whose arguments type carries a cancel-style name, and its
                // bridge converts a native argument object rather than supplying EventArgs.Empty.
                Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Propagate runtime exception directly.")]
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Index 3, paired with the add accessor above. Index 3 is the highest used by this
                // class.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }

        // End of event support.

        #endregion

        /// <summary>
        /// Determines when Current Record is to be created.
        /// </summary>
        public MivaNix.MiroDor.ClassifyCurrentRecordConstants CurrentRecordEnable
        {
            // Both accessors follow one shape: disposed test, native call with ToHandle(this),
            // ThrowIfError, and for the getter a return of the out value. Apart from this
            // property's own entry points and value type, the other properties below repeat that
            // shape.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Enum out values come straight back from native code through P/Invoke marshalling
                // and need no GetObject or GetString conversion step, unlike the object-valued and
                // string properties further down.
                MivaNix.MiroDor.ClassifyCurrentRecordConstants _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                // ThrowIfError runs before the return statement, so an error status is raised as
                // an exception and the out value from that failed call is never handed to the
                // caller.
                _OutResult_OutArg.ThrowIfError();

                return _localOutput_newValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The enum value is passed to native code as it is, with no range check here. C#
                // allows any integer to be cast to an enum type, so an undefined value reaches the
                // native setter unchanged. Any rejection by native code arrives only as an error
                // status, which the next line turns into an exception.
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _OutResult_OutArg.ThrowIfError();

            }
        }

        /// <summary>
        /// Determines whether diagnostic info will be included in Last Run Record.
        /// </summary>
        public MivaNix.MiroDor.ClassifyLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            // Same get and set shape as CurrentRecordEnable, with
            // ClassifyLastRunRecordDiagConstants as the value type on both sides of the call.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                MivaNix.MiroDor.ClassifyLastRunRecordDiagConstants _localOutput_newValue;
                // The out parameter of the extern is declared with the same enum type as this
                // local. The value therefore needs no cast before it is returned.
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                return _localOutput_newValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Passed through unchanged, like the other enum setters. The property keeps no
                // copy of the value in managed code; each later get reads it back from native
                // code.
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _OutResult_OutArg.ThrowIfError();

            }
        }

        /// <summary>
        /// Determines when Last Run Record is to be created.
        /// </summary>
        public MivaNix.MiroDor.ClassifyLastRunRecordConstants LastRunRecordEnable
        {
            // Third enum-valued property: the same shape, with ClassifyLastRunRecordConstants as
            // the value type.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                MivaNix.MiroDor.ClassifyLastRunRecordConstants _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                return _localOutput_newValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Setting this value makes one native call and nothing more. No managed event is
                // raised here, and no other property of this wrapper is touched.
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _OutResult_OutArg.ThrowIfError();

            }
        }

        /// <summary>
        /// Pattern which resulted in highest-scoring result.
        /// </summary>
        public MivaNix.MiroDor.ClassifyPattern Pattern
        {
            // Object-valued properties differ from the enum ones in one step only: the out value
            // is an InstanceData, which GetObject converts into the managed type before it is
            // returned.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Receives the native description of the pattern object, not a ready managed
                // object. The conversion happens on the return line below.
                Cognex.Rbbt.Interop.InstanceData _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_Pattern(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                // GetObject<ClassifyPattern> builds the managed result from the native data. The
                // wrapper keeps no field for the pattern, so each get goes back to native code.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.MiroDor.ClassifyPattern>(_localOutput_newValue);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The new pattern is turned into a native pointer with ToHandle before the call.
                // No managed field keeps the value that was passed in, so a later get builds its
                // result from what native code returns, not from that object.
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Set_Pattern(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _OutResult_OutArg.ThrowIfError();

            }
        }

        /// <summary>
        /// Input image.
        /// </summary>
        public MivaNix.IImage InputImage
        {
            // Same object-valued shape as Pattern, typed as the IImage interface.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                // The requested type is the IImage interface, so this code does not fix the
                // concrete class of the returned image. Callers should depend only on IImage
                // members.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_localOutput_newValue);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The image is passed to native code as a pointer from ToHandle(value). As with
                // Pattern, no managed field keeps it.
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _OutResult_OutArg.ThrowIfError();

            }
        }

        /// <summary>
        /// Result structure containing most informative result from the previous Run.
        /// </summary>
        public MivaNix.MiroDor.ClassifyResult Result
        {
            // Only a getter exists. The result cannot be replaced through this wrapper; it is read
            // from native code on each access.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_Result(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                // Converted with GetObject<ClassifyResult>. Repeated reads make a native call and
                // a conversion each time, so a caller that needs one consistent value across
                // several uses should keep the returned object rather than reading the property
                // again.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.MiroDor.ClassifyResult>(_localOutput_newValue);
            }
        }

        /// <summary>
        /// Number of images to grab for AutoGrab().
        /// <para>
        /// Must be a non-zero positive number.
        /// </para></summary>
        public int AutoGrabCount
        {
            // Integer property with the same get and set shape as the enum properties.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                int _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_AutoGrabCount(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                // The count comes back as a plain int through the out argument, with no
                // conversion.
                return _localOutput_newValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The value is passed unchanged, with no managed range check. Whether zero or a
                // negative count is accepted depends on the status the native setter returns,
                // which the next line turns into an exception.
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Set_AutoGrabCount(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _OutResult_OutArg.ThrowIfError();

            }
        }

        /// <summary>
        /// Run error checking setting.  true: return error when data from a previous tool is invalid.  false: use existing data and do not return an error.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            // Overrides the ToolBase member. The bool value is stored and read on the native side
            // only.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                bool _localOutput_newValue;
                // The extern marks this out bool as UnmanagedType.I1, so it crosses the boundary
                // as a single byte and not as the four-byte default used for bool in P/Invoke.
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                return _localOutput_newValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The same one-byte marshalling applies in this direction, through the MarshalAs
                // attribute on the setter's value parameter.
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _OutResult_OutArg.ThrowIfError();

            }
        }

        /// <summary>
        /// An I/O link object that holds links to tool inputs.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            // Read-only override returning the input link collection built from native data.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                // There is no setter, so the collection object itself cannot be replaced through
                // this wrapper. GetObject converts the native data on each read.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_localOutput_newValue);
            }
        }

        /// <summary>
        /// The name of tool.
        /// </summary>
        public override string Name
        {
            // The string properties differ from the others in how the out value is received: as a
            // raw pointer, not as a typed value.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The native getter writes a pointer to the text into this IntPtr. The next steps
                // turn it into a managed string.
                System.IntPtr _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                // GetString converts the native text pointer into a managed string before it is
                // returned.
                return Cognex.Rbbt.Interop.Conversion.GetString(_localOutput_newValue);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The extern marks this parameter as LPUTF8Str, so the managed string is
                // marshalled as null-terminated UTF-8 text for the native setter. Characters
                // outside ASCII take more than one byte each.
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _OutResult_OutArg.ThrowIfError();

            }
        }

        /// <summary>
        /// An I/O link object that holds links to tool outputs.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            // Read-only counterpart of Inputs for the output links, with the same conversion step.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                // Converted with GetObject<ToolPinTrackingCollection>, the same type that Inputs
                // returns.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_localOutput_newValue);
            }
        }

        /// <summary>
        /// The status object.
        /// </summary>
        public override IRunStatus RunStatus
        {
            // Read-only status object, returned through the IRunStatus interface.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                // The interface type is requested, so the concrete status class is not fixed by
                // this code. The value is read afresh from native code on each access.
                return Cognex.Rbbt.Interop.Conversion.GetObject<IRunStatus>(_localOutput_newValue);
            }
        }

        /// <summary>
        /// For true, this object will be executed during parent's run.
        /// </summary>
        public override bool Enabled
        {
            // Bool property with one-byte marshalling in both directions, like
            // FailOnInvalidDataBinding.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                bool _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                return _localOutput_newValue;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Passed to native code as a one-byte bool. This wrapper keeps no copy, so a later
                // get reflects whatever native code holds.
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _OutResult_OutArg.ThrowIfError();

            }
        }

        /// <summary>
        /// The unique ID.
        /// </summary>
        public override string ID
        {
            // Read-only string; its text comes back as a pointer, like Name.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                System.IntPtr _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                // GetString converts the pointer into a managed string. The value is fetched on
                // each access and never cached in a field here.
                return Cognex.Rbbt.Interop.Conversion.GetString(_localOutput_newValue);
            }
        }

        /// <summary>
        /// Parent object.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent
        {
            // Parent is exposed as the IObject interface that this class also implements.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                // The conversion asks only for IObject, so the parent may be any object kind that
                // GetObject can map to that interface.
                return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_localOutput_newValue);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // ToHandle(value) turns the new parent into its native pointer. The parent link is
                // held on the native side only; this wrapper keeps no field for it.
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _OutResult_OutArg.ThrowIfError();

            }
        }

        /// <summary>
        /// Returns non-zero integer value if the Change event is suppressed.  Otherwise, returns 0.
        /// </summary>
        public override int ChangedEventSuspended
        {
            // Read-only int whose meaning is given in the summary above.
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.NamingRules", "SA1314:TypeParameterNamesMustBeginWithT", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Generated code."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1405:DebugAssertMustProvideMessageText", Justification = "_interopHandle should not be null; not need for additional message text.")]
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                int _localOutput_newValue;
                Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
                _OutResult_OutArg.ThrowIfError();

                // Returned as a plain int. SuspendChangedEvent and ResumeAndRaiseChangedEvent are
                // the calls here that act on suspension of the Changed event.
                return _localOutput_newValue;
            }
        }

        #region Local methods

        /// <summary>
        /// Generates the predicted results for the current InputImage and Pattern.
        /// </summary>
        public void GeneratePredictedResults()
        {
            // Each method in this class opens with the same disposed test as the properties.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // There is no out value. The whole effect of the call happens on the native side, and
            // managed code gets back only the status that is checked on the next line.
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_GeneratePredictedResults_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _OutResult_OutArg.ThrowIfError();

        }

        #endregion

        #region Implementation methods

        /// <summary>
        /// Tool is required to create the "current" record with current tool properties.
        /// </summary>
        /// <returns>The right set of record subclass with current tool property settings.
        /// </returns>
        public override Record CreateCurrentRecord()
        {
            // Same disposed test, followed by a native call that returns the record through an out
            // argument.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _localOutput_newRecord;
            // The native call builds the record and passes it back as InstanceData. The managed
            // object is made from it on the return line.
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newRecord);
            _OutResult_OutArg.ThrowIfError();

            // Typed as Record, so the concrete subclass comes from what the native call returns
            // and not from this code.
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_localOutput_newRecord);
        }

        /// <summary>
        /// Tool is required to create the "last run" tool record with states of
        /// tool properties when the last "Run()" was called.
        /// </summary>
        /// <returns>The right set of record subclass with tool property settings during the last "Run()".
        /// </returns>
        public override Record CreateLastRunRecord()
        {
            // Mirrors CreateCurrentRecord, but asks native code for the record of the last Run.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _localOutput_newRecord;
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newRecord);
            _OutResult_OutArg.ThrowIfError();

            // Converted exactly like the current record. Callers receive the Record base type and
            // must check the actual type before treating it as a more specific record.
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_localOutput_newRecord);
        }

        /// <summary>
        /// Runs the tool with the current settings.
        /// </summary>
        public override void Run()
        {
            // Run checks for disposal like every other member, so running a wrapper with no handle
            // throws before any native work starts.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Run only forwards to native code. The Running and Ran events are not raised in this
            // managed method, so any handler call comes through the native callbacks registered by
            // the event accessors.
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _OutResult_OutArg.ThrowIfError();

        }

        /// <summary>
        /// Creates a copy of this tool.
        /// </summary>
        /// <param name="copyMode">Copy mode.</param>
        /// <returns>Tool copy.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code.")]
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            // Same disposed test, followed by a call that returns a new tool through an out
            // argument.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _localOutput_newToolDefinition;
            // copyMode is passed by value as the native enum parameter. The copy comes back as new
            // InstanceData with its own native instance data, separate from this wrapper's handle.
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _localOutput_newToolDefinition);
            _OutResult_OutArg.ThrowIfError();

            // Converted to the ITool interface, so the caller gets an interface and must cast to
            // reach members that are specific to ClassifyTool.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_localOutput_newToolDefinition);
        }

        /// <summary>
        /// Get the container as I link manager.
        /// </summary>
        /// <returns>One of the object.
        /// </returns>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _localOutput_contLinkManager;
            // Returns the container viewed as an ILinkManager. The container itself is looked up
            // on the native side.
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_contLinkManager);
            _OutResult_OutArg.ThrowIfError();

            // GetObject converts the out data into the ILinkManager interface type.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_localOutput_contLinkManager);
        }

        /// <summary>
        /// Checks the tool-specific design conditions for run condition.
        /// </summary>
        /// <remarks>If the tool has inherited member, ToolBase, the tool implements this mechanism in ToolBase.</remarks>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // There is no return value. The only signal this method can give a caller is an
            // exception from ThrowIfError, and returning normally is the success case.
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _OutResult_OutArg.ThrowIfError();

        }

        /// <summary>
        /// Checks whether the object uses ToolBase's mechanism for run condition.
        /// </summary>
        /// <returns>A characteristic value of the object.  true: not own mechanism, or uses ToolBase's
        /// </returns>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            bool _localOutput_newValue;
            // The answer comes back as a one-byte bool because of UnmanagedType.I1 on the extern's
            // out parameter.
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_newValue);
            _OutResult_OutArg.ThrowIfError();

            // Returned as received, with no further conversion in managed code.
            return _localOutput_newValue;
        }

        /// <summary>
        /// Resumes Changed event and if necessary, raises the event.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Pairs with SuspendChangedEvent below. Since every setter can throw, callers that
            // suspend before a batch of property sets need a finally block to make sure this call
            // is reached.
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _OutResult_OutArg.ThrowIfError();

        }

        /// <summary>
        /// Suspends Changed event.  Use this method to eliminate repeated events when saving and restoring tool properties.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Only forwards to native code. The suspended state is visible afterwards through
            // ChangedEventSuspended.
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _OutResult_OutArg.ThrowIfError();

        }

        /// <summary>
        /// Gets the TypeMeta object. Exposes tool properties to scripting engine.
        /// </summary>
        /// <returns>Tool meta object.
        /// </returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _localOutput_meta;
            // The meta object is built on the native side and passed back as InstanceData.
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_meta);
            _OutResult_OutArg.ThrowIfError();

            // Converted into TypeMeta on each call. This wrapper keeps no cache of it.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_localOutput_meta);
        }

        /// <summary>
        /// Converts to a string object
        /// </summary>
        /// <returns>String object
        /// </returns>
        public override string ToString()
        {
            // Unlike the default object.ToString, this override throws ObjectDisposedException on
            // a wrapper without a handle. Formatting or logging such a wrapper therefore raises
            // instead of printing.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            System.IntPtr _localOutput_strRep;
            Cognex.Rbbt.Interop.InstanceData _OutResult_OutArg = InteropSupport.MivaNix_MiroDor_ClassifyTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _localOutput_strRep);
            _OutResult_OutArg.ThrowIfError();

            // GetString converts the native text pointer. The representation is produced entirely
            // by native code.
            return Cognex.Rbbt.Interop.Conversion.GetString(_localOutput_strRep);
        }

        #endregion

        #region Object support methods

        /// <summary>
        /// Serves as the hash function for the class.
        /// </summary>
        /// <returns>A hash code based on the address of the interop handle.
        /// </returns>
        public override int GetHashCode()
        {
            // Goes through Handle, which returns the same field, so a wrapper without a handle
            // throws here too. Such a wrapper cannot be hashed, which means a dictionary lookup
            // with it throws.
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The hash is taken from the native address. Two wrappers built on the same address
            // therefore give equal hashes, which keeps this method consistent with Equals.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">Object to test for equality.</param>
        /// <returns>true, if the objects are equal.</returns>
        public override bool Equals(object obj)
        {
            // The type pattern fails for null and for any object that is not a ClassifyTool, so
            // both cases return false before the handle of either side is touched.
            if (!(obj is ClassifyTool other))
            {
                return false;
            }
            // Equality is decided by comparing hash codes and addresses, so both objects must
            // still have live handles. Only another ClassifyTool at the same native address is
            // equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Tests objects for equality.
        /// </summary>
        /// <param name="a">Left operand.</param>
        /// <param name="b">Right operand.</param>
        /// <returns>true, if objects are equal.</returns>
        public static bool operator ==(ClassifyTool a, ClassifyTool b)
        {
            // The casts to object force a reference comparison with null. Comparing with null
            // directly would call this overloaded operator again and never end.
            if ((object)a == null)
            {
                // When a is null the result depends only on b: two nulls are equal, and null
                // against a live wrapper is not.
                return (object)b == null;
            }
            // A non-null a falls through to Equals. If b is null, the type pattern in Equals fails
            // and the result is false, so the call never throws on a null b.
            return a.Equals(b);
        }

        /// <summary>
        /// Tests objects for inequality.
        /// </summary>
        /// <param name="a">Left operand.</param>
        /// <param name="b">Right operand.</param>
        /// <returns>true, if objects are not equal.</returns>
        public static bool operator !=(ClassifyTool a, ClassifyTool b)
        {
            // Defined as the negation of operator ==, so both operators give opposite answers for
            // every pair of inputs, including nulls.
            return !(a == b);
        }

        #endregion

        #region Interop support

        /// <summary>
        /// InteropSupport holds the native entry points in MivaNix.EvmeVio.ffi.dll.
        /// Every entry point returns an InstanceData status, and outputs come back through out
        /// arguments.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code.")]
        private class InteropSupport
        {
            /// <summary>
            /// The only entry point in this group that takes no instance pointer. It creates the
            /// native object and passes it back through the out argument, with the status as the
            /// return value.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Construct_([System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The property getters share one signature: the instance pointer in, a typed out
            /// value, and an InstanceData status as the return value.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_CurrentRecordEnable([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out MivaNix.MiroDor.ClassifyCurrentRecordConstants _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_LastRunRecordDiagEnable([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out MivaNix.MiroDor.ClassifyLastRunRecordDiagConstants _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_LastRunRecordEnable([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out MivaNix.MiroDor.ClassifyLastRunRecordConstants _OutResult_);

            /// <summary>
            /// Object-valued getters pass InstanceData back through the out argument; the managed
            /// callers convert it with GetObject.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_Pattern")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_Pattern([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_InputImage([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_Result")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_Result([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_AutoGrabCount")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_AutoGrabCount([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out int _OutResult_);

            /// <summary>
            /// Marshalled as UnmanagedType.I1, so the bool is one byte. Removing the attribute
            /// would marshal it with the default four-byte size, and the two sides would disagree
            /// about the value's width.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_FailOnInvalidDataBinding([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_Inputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_Inputs([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Text getters pass back a raw pointer, which the managed callers convert with
            /// GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_Name([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out System.IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_Outputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_Outputs([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_RunStatus")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_RunStatus([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_Enabled([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_ID")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_ID([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out System.IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_Parent([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Get_ChangedEventSuspended([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out int _OutResult_);

            /// <summary>
            /// The setters take the instance pointer and the new value by value. None of them has
            /// an out argument, so their only result is the status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Set_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Set_CurrentRecordEnable([System.Runtime.InteropServices.In()] System.IntPtr instance, MivaNix.MiroDor.ClassifyCurrentRecordConstants newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Set_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Set_LastRunRecordDiagEnable([System.Runtime.InteropServices.In()] System.IntPtr instance, MivaNix.MiroDor.ClassifyLastRunRecordDiagConstants newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Set_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Set_LastRunRecordEnable([System.Runtime.InteropServices.In()] System.IntPtr instance, MivaNix.MiroDor.ClassifyLastRunRecordConstants newVal);

            /// <summary>
            /// Object-valued setters take the new value as a native pointer produced by ToHandle in
            /// the callers.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Set_Pattern")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Set_Pattern([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] System.IntPtr newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Set_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Set_InputImage([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] System.IntPtr newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Set_AutoGrabCount")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Set_AutoGrabCount([System.Runtime.InteropServices.In()] System.IntPtr instance, int newValue);

            /// <summary>
            /// One-byte bool in, matching the I1 marshalling of the getter for the same property.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Set_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Set_FailOnInvalidDataBinding([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

            /// <summary>
            /// The string is marshalled as null-terminated UTF-8 because of LPUTF8Str on the
            /// parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Set_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Set_Name([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Set_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Set_Enabled([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Set_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Set_Parent([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] System.IntPtr value);

            /// <summary>
            /// Entry point with only an instance pointer and a status result. It is used by
            /// GeneratePredictedResults.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_GeneratePredictedResults_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_GeneratePredictedResults_const_([System.Runtime.InteropServices.In()] System.IntPtr instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_CreateCurrentRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_CreateCurrentRecord_([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_CreateLastRunRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_CreateLastRunRecord_([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Entry point for Run, with the same instance-only signature.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Run_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Run_([System.Runtime.InteropServices.In()] System.IntPtr instance);

            /// <summary>
            /// Takes the copy mode by value between the instance pointer and the out argument. The
            /// managed caller passes its parameter straight through.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_([System.Runtime.InteropServices.In()] System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_GetContainerAsILinkManager_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_GetContainerAsILinkManager_const_([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_CheckRunConditionsSelf_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_CheckRunConditionsSelf_const_([System.Runtime.InteropServices.In()] System.IntPtr instance);

            /// <summary>
            /// Returns the bool answer as a single byte through the out argument.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_IsCheckRunConditionsDelegateToOwner_const_([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_ResumeAndRaiseChangedEvent_([System.Runtime.InteropServices.In()] System.IntPtr instance);

            /// <summary>
            /// Suspend and resume, in the entry point just above, both take only the instance
            /// pointer.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_SuspendChangedEvent_([System.Runtime.InteropServices.In()] System.IntPtr instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_GetTypeMeta_const_([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_ToString_([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.Out()] out System.IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Member_Get_SfLastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Member_Get_SfCurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Member_Get_SfPattern")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Member_Get_SfPattern(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Member_Get_SfInputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Member_Get_SfInputImage(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Member_Get_SfResult")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Member_Get_SfResult(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_Member_Get_SfAutoGrabCount")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_Member_Get_SfAutoGrabCount(out long _OutResult_);

            /// <summary>
            /// Bridges the native Changed callback to managed handlers. The base
            /// InteropEventHandler class provides Raise and the abstract Subscribe and Unsubscribe
            /// that this class fills in with native calls.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holds the delegate that is handed to native code. Because it lives in a field,
                /// the delegate stays reachable for as long as this handler object does, and the
                /// garbage collector cannot reclaim it while that object is alive.
                /// </summary>
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Safe for generated code")]
                [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Justification = "Okay for one-line code constructs."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1027:TabsMustNotBeUsed", Justification = "Tabs are appropriate here because we are doing alignment")]
                private ClassifyToolChangedEventCallback callback;

                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code.")]
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Propagate runtime exception directly.")]
                [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1027:TabsMustNotBeUsed", Justification = "Tabs are appropriate here because we are doing alignment")]
                public ChangedEvent() : base()
                {
                    // The callback converts the native sender into a managed object and arg0 into
                    // ChangedEventArgs with GetObject, then raises both to the managed
                    // subscribers.
                    callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    return;
                }

                /// <summary>
                /// Registers the callback under a subscriber id and also passes a releaseGCHandle
                /// function pointer supplied by the base class. Both are forwarded to native code
                /// unchanged.
                /// </summary>
                [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_ChangedEvent_Subscribe")]
                public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_ChangedEvent_Subscribe([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] long subscriberId, [System.Runtime.InteropServices.In()] ClassifyToolChangedEventCallback callback, [System.Runtime.InteropServices.In()] System.IntPtr releaseGCHandle);

                /// <summary>
                /// Unsubscribing needs only the instance pointer and the subscriber id; the
                /// callback is not passed again.
                /// </summary>
                [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_ChangedEvent_Unsubscribe")]
                public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_ChangedEvent_Unsubscribe([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] long subscriberId);

                /// <summary>
                /// Its signature must match what native code calls back with: a sender InstanceData
                /// and an argument InstanceData. The stored lambda in the constructor has this
                /// exact shape.
                /// </summary>
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code.")]
                public delegate void ClassifyToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg0);
                /// <summary>
                /// Passes the stored callback field and not a new lambda, so the delegate that
                /// native code holds is the same instance that the field keeps reachable.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_MiroDor_ClassifyTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// A failing unsubscribe is raised as an exception through ThrowIfError, the same
                /// way as a failing subscribe.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_ClassifyTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridge for Ran. It differs from ChangedEvent only in that its native callback
            /// carries no argument object.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                /// <summary>
                /// As with ChangedEvent, keeping the delegate in a field keeps it reachable while
                /// native code may still call it.
                /// </summary>
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Safe for generated code")]
                [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Justification = "Okay for one-line code constructs."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1027:TabsMustNotBeUsed", Justification = "Tabs are appropriate here because we are doing alignment")]
                private ClassifyToolRanEventCallback callback;

                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code.")]
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Propagate runtime exception directly.")]
                [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1027:TabsMustNotBeUsed", Justification = "Tabs are appropriate here because we are doing alignment")]
                public RanEvent() : base()
                {
                    // With no argument coming from native code, handlers receive EventArgs.Empty.
                    // The sender is still converted with GetObject.
                    callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    return;
                }

                /// <summary>
                /// Same registration pattern as ChangedEvent, with the one-argument RanEvent
                /// callback type.
                /// </summary>
                [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_RanEvent_Subscribe")]
                public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_RanEvent_Subscribe([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] long subscriberId, [System.Runtime.InteropServices.In()] ClassifyToolRanEventCallback callback, [System.Runtime.InteropServices.In()] System.IntPtr releaseGCHandle);

                [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_RanEvent_Unsubscribe")]
                public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_RanEvent_Unsubscribe([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] long subscriberId);

                /// <summary>
                /// One InstanceData parameter: the sender only.
                /// </summary>
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code.")]
                public delegate void ClassifyToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
                /// <summary>
                /// Passes the stored field so that the delegate kept reachable is the same one that
                /// native code received.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_MiroDor_ClassifyTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_ClassifyTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridge for Running. It is built exactly like RanEvent but is registered through the
            /// Running entry points.
            /// </summary>
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Safe for generated code")]
                [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Justification = "Okay for one-line code constructs."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1027:TabsMustNotBeUsed", Justification = "Tabs are appropriate here because we are doing alignment")]
                private ClassifyToolRunningEventCallback callback;

                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code.")]
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Propagate runtime exception directly.")]
                [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1027:TabsMustNotBeUsed", Justification = "Tabs are appropriate here because we are doing alignment")]
                public RunningEvent() : base()
                {
                    // Handlers receive EventArgs.Empty, and the sender is converted with
                    // GetObject.
                    callback = (sender) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    return;
                }

                /// <summary>
                /// Registration through the Running entry point, with the same arguments as the
                /// other subscribe functions.
                /// </summary>
                [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_RunningEvent_Subscribe")]
                public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_RunningEvent_Subscribe([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] long subscriberId, [System.Runtime.InteropServices.In()] ClassifyToolRunningEventCallback callback, [System.Runtime.InteropServices.In()] System.IntPtr releaseGCHandle);

                [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_RunningEvent_Unsubscribe")]
                public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_RunningEvent_Unsubscribe([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] long subscriberId);

                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code.")]
                public delegate void ClassifyToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
                /// <summary>
                /// Uses the stored callback for the same reachability reason as the other bridges.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_MiroDor_ClassifyTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_ClassifyTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Bridge for NameChanging. It converts the native argument into
            /// CancelChangingStringEventArgs before raising.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs>
            {
                /// <summary>
                /// The stored delegate stays reachable as long as this handler object exists.
                /// </summary>
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Safe for generated code")]
                [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.LayoutRules", "SA1516:ElementsMustBeSeparatedByBlankLine", Justification = "Okay for one-line code constructs."), System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1027:TabsMustNotBeUsed", Justification = "Tabs are appropriate here because we are doing alignment")]
                private ClassifyToolNameChangingEventCallback callback;

                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code.")]
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "Propagate runtime exception directly.")]
                [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1027:TabsMustNotBeUsed", Justification = "Tabs are appropriate here because we are doing alignment")]
                public NameChangingEvent() : base()
                {
                    // The sender goes to object and arg0 to CancelChangingStringEventArgs through
                    // GetObject, then both are raised to subscribers.
                    callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    return;
                }

                /// <summary>
                /// Registration for NameChanging, taking the same id and release pointer as the
                /// other events.
                /// </summary>
                [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_NameChangingEvent_Subscribe")]
                public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_NameChangingEvent_Subscribe([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] long subscriberId, [System.Runtime.InteropServices.In()] ClassifyToolNameChangingEventCallback callback, [System.Runtime.InteropServices.In()] System.IntPtr releaseGCHandle);

                [System.Runtime.InteropServices.DllImport("MivaNix.EvmeVio.ffi.dll", EntryPoint = "MivaNix_MiroDor_ClassifyTool_NameChangingEvent_Unsubscribe")]
                public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_MiroDor_ClassifyTool_NameChangingEvent_Unsubscribe([System.Runtime.InteropServices.In()] System.IntPtr instance, [System.Runtime.InteropServices.In()] long subscriberId);

                /// <summary>
                /// Two InstanceData parameters, like the Changed callback: the sender and the
                /// argument object.
                /// </summary>
                [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Generated code.")]
                public delegate void ClassifyToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg0);
                /// <summary>
                /// Passes the stored field, so the delegate that native code holds stays
                /// referenced.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    MivaNix_MiroDor_ClassifyTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Removal by subscriber id alone. Any error status is raised by ThrowIfError.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_ClassifyTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }

        #endregion

    }
}
