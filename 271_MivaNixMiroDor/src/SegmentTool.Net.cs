/*
 * Wraps one native segment tool object in a .NET class. Each property accessor, event accessor and
 * most methods first check that the wrapper still holds an interop handle. They then turn this
 * wrapper into a native pointer with Conversion.ToHandle, call the matching entry point in
 * MivaNix.GalsaVo.ffi.dll through the nested InteropSupport class, and call ThrowIfError on the
 * returned status before reading any output. Object results come back as native instance data and
 * pass through Conversion.GetObject, strings come back as pointers read by Conversion.GetString,
 * and bools, ints and enum settings cross as they are. The four events are bridged by registering
 * nested handler classes with the interop EventManager under fixed slot numbers 0 to 3. Equality
 * and hashing follow the native address, so separate wrappers over the same native object compare
 * equal.
 */
#nullable enable
#pragma warning disable 1591
namespace MivaNix.MiroDor
{
    using System;
    using System.Runtime.InteropServices;
    using __global = Cognex.Rbbt;

    /// <summary>
    /// Sealed, so the address-based Equals, GetHashCode and operators below apply to every instance
    /// and no subclass can change them. Through the ToolBase overrides it presents the same surface
    /// as other tools, but it keeps no tool state of its own: every value is read from or written
    /// to the native object on each access.
    /// </summary>
    public sealed class SegmentTool
        : global::MivaNix.Implementation.ToolBase
        , global::Cognex.Rbbt.IObject
    {
        /// <summary>
        /// These flag constants are distinct single bits: 128 is 2 to the 7th and each following
        /// constant doubles, up to 32768. Because no two share a bit they can be combined with a
        /// bitwise or and tested back with a bitwise and. For example, SfPattern | SfRegion is 1024
        /// + 2048 = 3072, and 3072 &amp; SfRegion is 2048, which is non-zero.
        /// </summary>
        public const long SfLastRunRecordEnable = 128L;
        public const long SfLastRunRecordDiagEnable = 256L;
        public const long SfCurrentRecordEnable = 512L;
        public const long SfPattern = 1024L;
        public const long SfRegion = 2048L;
        public const long SfInputImage = 4096L;
        public const long SfResults = 8192L;
        public const long SfSelectedLabeledTrainData = 16384L;
        public const long SfAutoGrabCount = 32768L;

        /// <summary>
        /// This field is the only link to the native object. The guards throughout the class treat
        /// null as disposed and throw ObjectDisposedException before any native call. In this class
        /// it is assigned only by the two constructors.
        /// </summary>
        private global::Cognex.Rbbt.Interop.InteropHandle? _interopHandle;

        /// <summary>
        /// Handle is what the EventManager calls receive and what GetHashCode and Equals read the
        /// native address from.
        /// </summary>
        public override global::Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                // The null-forgiving operator only silences the nullable warning; it does not stop
                // a null being returned, which is why callers check the field, or Handle itself,
                // before using it.
                return _interopHandle!;
            }
        }

        public SegmentTool()
        {
            // Native code creates the tool and reports its instance data through the out
            // parameter, while the return value carries the call status.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Construct_(out var _out_handle_SelfCons);
            // Checking the status before wrapping means a failed construction throws from the
            // constructor and never leaves a wrapper around an invalid handle.
            _error.ThrowIfError();
            _interopHandle = new global::Cognex.Rbbt.Interop.InteropHandle(_out_handle_SelfCons);
        }

        /// <summary>
        /// Wraps a handle that already exists instead of asking native code for a new object. No
        /// native call is made here, and the handle is stored exactly as given, so this path does
        /// not re-check that the handle is valid.
        /// </summary>
        internal SegmentTool(global::Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public override event EventHandler<global::MivaNix.ChangedEventArgs> Changed
        {
            add
            {
                // All four event accessors guard on the field, so adding or removing a handler on
                // a wrapper without a handle throws rather than passing a null handle to the
                // EventManager.
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Slot 0 identifies the Changed event to the EventManager. The second type
                // argument is the nested ChangedEvent handler, whose Subscribe override calls the
                // native ChangedEvent subscribe entry point. Removal must use the same slot and
                // the same delegate for the pairing to match.
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }

            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Unsubscribes under slot 0, the same slot used when adding. Passing the same
                // delegate instance that was added is what lets the manager find the registration
                // to drop.
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::MivaNix.ChangedEventArgs>(Handle, 0, value);
            }
        }

        public override event EventHandler<global::System.EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Slot 1 belongs to Ran, and RanEvent is the handler that talks to the native Ran
                // entry points. The native callback passes only a sender, so subscribers always
                // receive EventArgs.Empty as their arguments.
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::System.EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }

            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Must keep slot 1 to match the add accessor. Using another slot would target a
                // different event's registrations.
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::System.EventArgs>(Handle, 1, value);
            }
        }

        public override event EventHandler<global::System.EventArgs> Running
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Slot 2 belongs to Running and uses the RunningEvent handler. Like Ran, the
                // native side supplies only the sender, so subscribers always receive
                // EventArgs.Empty as their arguments.
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::System.EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }

            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Slot 2 again, mirroring the add accessor, so the delegate is removed from the
                // Running registrations and not from another event's.
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::System.EventArgs>(Handle, 2, value);
            }
        }

        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Slot 3 belongs to NameChanging. Its handler converts the native argument into
                // CancelChangingStringEventArgs before raising, so subscribers get a typed
                // argument object rather than raw instance data.
                global::Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }

            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Slot 3, paired with the add accessor above.
                global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }

        // Property getters and setters.
        public SegmentCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Conversion.ToHandle(this) supplies the native pointer behind this wrapper. The
                // enum value comes back directly through the out parameter, with no object
                // conversion needed.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_CurrentRecordEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result);
                // The status is checked before returning so that after a native failure the caller
                // sees an exception rather than whatever the out parameter happens to hold.
                _error.ThrowIfError();
                return result;
            }

            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // The enum is passed by value to native code. This wrapper does no range checking,
                // so a value cast from an arbitrary integer reaches the native side unchanged.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Set_CurrentRecordEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _error.ThrowIfError();
            }
        }
        public SegmentLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Follows the same pattern as CurrentRecordEnable: native read, status check, then
                // return of the enum value.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_LastRunRecordDiagEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result);
                _error.ThrowIfError();
                return result;
            }

            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // The setting is stored on the native object, so it is not kept in the wrapper
                // between calls.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Set_LastRunRecordDiagEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _error.ThrowIfError();
            }
        }
        public SegmentLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // The last-run record setting is read from the native object each time; no copy is
                // cached in managed code.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_LastRunRecordEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result);
                _error.ThrowIfError();
                return result;
            }

            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Writes the last-run record setting straight to native code after the disposal
                // guard.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Set_LastRunRecordEnable(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _error.ThrowIfError();
            }
        }
        public SegmentOperator Pattern
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Object-valued properties receive native instance data through the out parameter
                // instead of a plain value.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_Pattern(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle_SelfGetProp);
                _error.ThrowIfError();
                // GetObject turns the native instance data into a managed SegmentOperator. This is
                // the step that differs from the enum and bool properties, which return the out
                // value directly.
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<SegmentOperator>(_out_handle_SelfGetProp);
            }

            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Both the tool and the new operator are converted to native pointers, so the
                // native object receives the operator's pointer and not the managed wrapper.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Set_Pattern(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _error.ThrowIfError();
            }
        }
        public global::MivaNix.IRegion? Region
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Region is declared nullable, so the conversion below may yield null when the
                // native tool has no region set.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_Region(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle_SelfGetProp);
                _error.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IRegion>(_out_handle_SelfGetProp);
            }

            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // The value is turned into a native pointer with ToHandle before the call. What a
                // null region becomes at that point is decided by the Conversion helper.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Set_Region(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _error.ThrowIfError();
            }
        }
        public global::MivaNix.IImage? InputImage
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Reads the native input image and wraps it as IImage; the property type allows
                // null.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_InputImage(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle_SelfGetProp);
                _error.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IImage>(_out_handle_SelfGetProp);
            }

            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Passes the image's native pointer to the tool. The image object itself is not
                // copied by this wrapper.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Set_InputImage(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _error.ThrowIfError();
            }
        }
        public global::MivaNix.ELCore.SegmentResults Results
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Results has no setter in this wrapper, so results can only be read here, as a
                // SegmentResults object converted from native instance data.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_Results(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle_SelfGetProp);
                _error.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.ELCore.SegmentResults>(_out_handle_SelfGetProp);
            }
        }
        public global::MivaNix.ELCore.TrainData? SelectedLabeledTrainData
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Reads the selected labeled train data as nullable TrainData through the same
                // instance-data conversion used by the other object properties.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_SelectedLabeledTrainData(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle_SelfGetProp);
                _error.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.ELCore.TrainData>(_out_handle_SelfGetProp);
            }

            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // The native parameter for this setter is named newValue rather than newVal; it is
                // still the native pointer produced by ToHandle.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Set_SelectedLabeledTrainData(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _error.ThrowIfError();
            }
        }
        public int AutoGrabCount
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // The int crosses as a plain 32-bit value through the out parameter, so no
                // conversion step is needed.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_AutoGrabCount(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_v);
                _error.ThrowIfError();
                return _out_v;
            }

            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // No range check is made in managed code. Zero, negative or very large ints are
                // all passed on, and if native code reports an error, ThrowIfError raises it.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Set_AutoGrabCount(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _error.ThrowIfError();
            }
        }
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // The InteropSupport declaration marshals this bool as a single byte
                // (UnmanagedType.I1) rather than the default four-byte form, so both sides read
                // the same byte.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_FailOnInvalidDataBinding(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result);
                _error.ThrowIfError();
                return result;
            }

            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Sent with the same one-byte bool marshaling as the getter.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Set_FailOnInvalidDataBinding(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _error.ThrowIfError();
            }
        }
        public override global::MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Inputs is read-only here: the native tool hands back its collection, wrapped as
                // ToolPinTrackingCollection, and there is no setter to replace it.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_Inputs(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle_SelfGetProp);
                _error.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Implementation.ToolPinTrackingCollection>(_out_handle_SelfGetProp);
            }
        }
        public override string Name
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // The native side returns the name as a raw pointer, not a managed string.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_Name(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result);
                _error.ThrowIfError();
                // GetString reads that pointer into a managed string. This is the step that makes
                // the string usable after the native call returns.
                return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
            }

            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // The string is marshaled as UTF-8 by the LPUTF8Str attribute on the native
                // declaration, so characters outside ASCII arrive as multi-byte sequences.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Set_Name(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _error.ThrowIfError();
            }
        }
        public override global::MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Outputs is likewise read-only and wrapped the same way as Inputs.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_Outputs(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle_SelfGetProp);
                _error.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Implementation.ToolPinTrackingCollection>(_out_handle_SelfGetProp);
            }
        }
        public override global::MivaNix.IRunStatus RunStatus
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Reads the run status object from native code and wraps it as IRunStatus. Each
                // read asks native code again, so the value tracks the native tool.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_RunStatus(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle_SelfGetProp);
                _error.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IRunStatus>(_out_handle_SelfGetProp);
            }
        }
        public override bool Enabled
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Enabled uses the same one-byte bool marshaling as FailOnInvalidDataBinding.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_Enabled(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result);
                _error.ThrowIfError();
                return result;
            }

            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Stores the enabled flag on the native object through a one-byte bool.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Set_Enabled(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _error.ThrowIfError();
            }
        }
        public override string ID
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // ID has no setter here. Like Name, it comes back as a pointer and is read with
                // GetString.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_ID(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result);
                _error.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
            }
        }
        public override __global.IObject? Parent
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Returns the parent as the nullable interop object interface, converted from the
                // native instance data.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_Parent(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle_SelfGetProp);
                _error.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<__global.IObject>(_out_handle_SelfGetProp);
            }

            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // Re-parenting is done entirely on the native side; this wrapper keeps no parent
                // reference of its own.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Set_Parent(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _error.ThrowIfError();
            }
        }
        public override int ChangedEventSuspended
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException(nameof(Handle));
                }

                // This value can only be read: the class offers no setter, and the int comes
                // straight from native code.
                var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Get_ChangedEventSuspended(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_value);
                _error.ThrowIfError();
                return _out_value;
            }
        }

        // Member functions.
        public MaskGraphic GenerateSegmentGraphicForTrainDataItem(global::MivaNix.ELCore.TrainData trainData)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // Both the tool and the train data item are passed as native pointers. The resulting
            // graphic comes back as instance data and is wrapped as MaskGraphic.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_GenerateSegmentGraphicForTrainDataItem_0_const_MivaNix_ELCore_TrainData_ref_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(trainData), out var _out_handle_);
            _error.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<MaskGraphic>(_out_handle_);
        }

        public MaskGraphic GenerateHeatmapGraphicForTrainDataItem(global::MivaNix.ELCore.TrainData trainData, string classId)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // classId is marshaled as UTF-8, like Name, and is passed alongside the train data
            // item to select which class the single heatmap graphic is produced for.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_GenerateHeatmapGraphicForTrainDataItem_0_const_MivaNix_ELCore_TrainData_ref__1_const_std_string_ref_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(trainData), classId, out var _out_handle_);
            _error.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<MaskGraphic>(_out_handle_);
        }

        public GraphicInteractiveCollection GenerateHeatmapGraphicsForTrainDataItem(global::MivaNix.ELCore.TrainData trainData)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // Unlike the single-class heatmap method, this one takes no class id and returns a
            // GraphicInteractiveCollection wrapped from native instance data.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_GenerateHeatmapGraphicsForTrainDataItem_0_const_MivaNix_ELCore_TrainData_ref_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(trainData), out var _out_handle_);
            _error.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<GraphicInteractiveCollection>(_out_handle_);
        }

        public override global::MivaNix.Record CreateCurrentRecord()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // The record is built by native code and only wrapped here. The call follows the same
            // guard, status check and conversion pattern as the property getters.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_CreateCurrentRecord_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle_CreateCurrentRecord_);
            _error.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Record>(_out_handle_CreateCurrentRecord_);
        }

        public override global::MivaNix.Record? CreateLastRunRecord()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // The return type is nullable, so callers must handle a null record coming back from
            // the conversion.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_CreateLastRunRecord_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle_CreateLastRunRecord_);
            _error.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Record>(_out_handle_CreateLastRunRecord_);
        }

        public override void Run()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // This wrapper raises no events itself. Any Running or Ran notification can reach
            // subscribers only through the native callbacks registered by the event accessors. A
            // failed run surfaces as an exception from ThrowIfError.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_Run_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _error.ThrowIfError();
        }

        public override global::MivaNix.ITool CopyBase(global::MivaNix.ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // The copy mode enum is passed by value. The copy is made natively and returned as an
            // ITool wrapper, not as a SegmentTool.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out var _out_handle);
            _error.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.ITool>(_out_handle);
        }

        public override global::MivaNix.Implementation.ILinkManager? GetContainerAsILinkManager()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // The nullable result means a tool without a suitable container yields null here
            // rather than an exception from this method.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_GetContainerAsILinkManager_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle_GetContainerAsILinkManager_const_);
            _error.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Implementation.ILinkManager>(_out_handle_GetContainerAsILinkManager_const_);
        }

        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // Returns nothing on success. Any failed condition reported by native code is raised
            // as an exception through ThrowIfError.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_CheckRunConditionsSelf_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _error.ThrowIfError();
        }

        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // The bool is marshaled as one byte (I1) through the out parameter, then returned
            // after the status check.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_IsCheckRunConditionsDelegateToOwner_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_value);
            _error.ThrowIfError();
            return _out_value;
        }

        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // Resuming and raising happen in a single native call, so there is no managed step
            // between the two for a caller to observe.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_ResumeAndRaiseChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _error.ThrowIfError();
        }

        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // Suspends changes on the native object. The matching resume call is
            // ResumeAndRaiseChangedEvent above.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_SuspendChangedEvent_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _error.ThrowIfError();
        }

        public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // Type metadata is fetched from native code and wrapped as TypeMeta on every call.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _out_handle);
            _error.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(_out_handle);
        }

        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // ToString also goes through the disposal guard, so formatting a wrapper whose handle
            // field is null, for example in string interpolation, throws ObjectDisposedException
            // instead of returning text.
            var _error = InteropSupport.MivaNix_MiroDor_SegmentTool_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var result);
            _error.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetString(result);
        }

        public override int GetHashCode()
        {
            // This method checks the Handle property rather than the field, but Handle returns the
            // field, so the test is the same.
            if (Handle == null)
            {
                throw new ObjectDisposedException(nameof(Handle));
            }

            // Hashing the native address gives every wrapper over one native object the same hash
            // code, which matches Equals below.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality compares native addresses, so only two SegmentTool wrappers over the same
        /// native object are equal. GetHashCode runs on both sides, so comparing against a wrapper
        /// without a handle throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument or any object that is not a SegmentTool fails this pattern match and
            // returns false without touching either handle.
            if (!(obj is SegmentTool other))
            {
                return false;
            }

            // The hash codes are compared first as a quick filter, and the full addresses are
            // compared only when the hashes agree. Two wrappers over the same address pass both
            // checks.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(SegmentTool? a, SegmentTool? b)
        {
            // Trace: two nulls give true; a null left side with a non-null right side gives false;
            // a non-null left side falls through to Equals.
            if (a is null)
            {
                return b is null;
            }

            // When b is null, Equals returns false through its type check, so a non-null tool
            // never equals null.
            return a.Equals(b);
        }

        public static bool operator !=(SegmentTool? a, SegmentTool? b)
        {
            // Defined through ==, so the null cases and the address comparison behave exactly the
            // same in negated form.
            return !(a == b);
        }

        /// <summary>
        /// Holds every P/Invoke declaration and the event bridge classes. Each entry point takes
        /// the native instance pointer first and returns a status as instance data; actual results
        /// come back through out parameters.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The only entry point that takes no instance pointer, since it creates the native
            /// object that later calls pass back in.
            /// </summary>
            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Construct_(out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_CurrentRecordEnable(IntPtr instance, out SegmentCurrentRecordConstants _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_LastRunRecordDiagEnable(IntPtr instance, out SegmentLastRunRecordDiagConstants _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_LastRunRecordEnable(IntPtr instance, out SegmentLastRunRecordConstants _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_Pattern(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_Region(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_InputImage(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_Results(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_SelectedLabeledTrainData(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_AutoGrabCount(IntPtr instance, out int _OutResult_);

            /// <summary>
            /// MarshalAs I1 makes the out bool one byte wide. Without it, the default bool
            /// marshaling is four bytes and would not line up with the native one-byte value.
            /// </summary>
            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_Inputs(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Returns the name as a raw pointer; GetString in the Name getter reads it into a
            /// managed string.
            /// </summary>
            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_Outputs(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_RunStatus(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_Parent(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Set_CurrentRecordEnable(IntPtr instance, SegmentCurrentRecordConstants newVal);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Set_LastRunRecordDiagEnable(IntPtr instance, SegmentLastRunRecordDiagConstants newVal);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Set_LastRunRecordEnable(IntPtr instance, SegmentLastRunRecordConstants newVal);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Set_Pattern(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Set_Region(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Set_InputImage(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Set_SelectedLabeledTrainData(IntPtr instance, IntPtr newValue);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Set_AutoGrabCount(IntPtr instance, int newValue);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            /// <summary>
            /// LPUTF8Str encodes the managed string as a null-terminated UTF-8 buffer for the
            /// duration of the call.
            /// </summary>
            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Set_Parent(IntPtr instance, IntPtr value);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_GenerateSegmentGraphicForTrainDataItem_0_const_MivaNix_ELCore_TrainData_ref_const_(IntPtr instance, IntPtr trainData, out __global.Interop.InstanceData _OutResult_);

            /// <summary>
            /// classId uses the same UTF-8 marshaling as Name.
            /// </summary>
            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_GenerateHeatmapGraphicForTrainDataItem_0_const_MivaNix_ELCore_TrainData_ref__1_const_std_string_ref_const_(IntPtr instance, IntPtr trainData, [MarshalAs(UnmanagedType.LPUTF8Str)] string classId, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_GenerateHeatmapGraphicsForTrainDataItem_0_const_MivaNix_ELCore_TrainData_ref_const_(IntPtr instance, IntPtr trainData, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_CreateCurrentRecord_(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_CreateLastRunRecord_(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Run_(IntPtr instance);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, global::MivaNix.ToolCopyModeConstants copyMode, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_GetContainerAsILinkManager_const_(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_CheckRunConditionsSelf_const_(IntPtr instance);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_GetTypeMeta_const_(IntPtr instance, out __global.Interop.InstanceData _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_ToString_(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Member_Get_SfPattern(out long _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Member_Get_SfRegion(out long _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Member_Get_SfInputImage(out long _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Member_Get_SfResults(out long _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Member_Get_SfSelectedLabeledTrainData(out long _OutResult_);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_Member_Get_SfAutoGrabCount(out long _OutResult_);

            /// <summary>
            /// Registers a managed callback with native code under a long subscriber id. The
            /// release pointer received by the handler's Subscribe override is forwarded here
            /// unchanged.
            /// </summary>
            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, SegmentToolChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Removal needs only the instance and the subscriber id, so the id given at subscribe
            /// time must be the one used here.
            /// </summary>
            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, SegmentToolRanEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, SegmentToolRunningEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, SegmentToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.GalsaVo.ffi.dll")]
            public static extern __global.Interop.InstanceData MivaNix_MiroDor_SegmentTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);

            /// <summary>
            /// Callback shapes that native code invokes. Changed and NameChanging pass an argument
            /// object after the sender, while Ran and Running pass only the sender.
            /// </summary>
            public delegate void SegmentToolChangedEventCallback(__global.Interop.InstanceData sender, [Out] __global.Interop.InstanceData arg0);

            public delegate void SegmentToolRanEventCallback(__global.Interop.InstanceData sender);

            public delegate void SegmentToolRunningEventCallback(__global.Interop.InstanceData sender);

            public delegate void SegmentToolNameChangingEventCallback(__global.Interop.InstanceData sender, [Out] __global.Interop.InstanceData arg0);

            /// <summary>
            /// Bridges native Changed callbacks to managed subscribers. EventManager selects this
            /// type through the generic argument in the Changed accessors, and its overrides supply
            /// the native subscribe and unsubscribe calls.
            /// </summary>
            public class ChangedEvent
                : global::Cognex.Rbbt.Interop.InteropEventHandler<global::MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as the handler
                /// object lives. Native code may call it at any later time, and a delegate with no
                /// managed reference could be collected by the garbage collector.
                /// </summary>
                private SegmentToolChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Both native values are converted before Raise runs, so managed subscribers
                    // receive an object sender and a typed ChangedEventArgs rather than raw
                    // instance data.
                    callback = (sender, arg0) =>
                    {
                        Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.ChangedEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // The stored callback field is passed, not a new lambda, so native code keeps
                    // calling the same delegate instance.
                    var _error = MivaNix_MiroDor_SegmentTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _error.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Detaches only the registration for this subscriber id on the given owner.
                    var _error = MivaNix_MiroDor_SegmentTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    _error.ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges the Ran callback. The native delegate carries only the sender, so Raise is
            /// always given EventArgs.Empty.
            /// </summary>
            public class RanEvent
                : global::Cognex.Rbbt.Interop.InteropEventHandler<global::System.EventArgs>
            {
                private SegmentToolRanEventCallback callback;

                public RanEvent()
                {
                    // Converts the sender alone; there are no native arguments to convert.
                    callback = sender =>
                    {
                        Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Passes the field-held delegate so that it stays alive while it is registered
                    // with native code.
                    var _error = MivaNix_MiroDor_SegmentTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _error.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    var _error = MivaNix_MiroDor_SegmentTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
                    _error.ThrowIfError();
                }
            }

            /// <summary>
            /// Same bridge shape as RanEvent, but bound to the Running entry points.
            /// </summary>
            public class RunningEvent
                : global::Cognex.Rbbt.Interop.InteropEventHandler<global::System.EventArgs>
            {
                private SegmentToolRunningEventCallback callback;

                public RunningEvent()
                {
                    callback = sender =>
                    {
                        // Subscribers always receive EventArgs.Empty, since no argument comes from
                        // native code.
                        Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Registers the stored Running callback with native code under the given
                    // subscriber id.
                    var _error = MivaNix_MiroDor_SegmentTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _error.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    var _error = MivaNix_MiroDor_SegmentTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
                    _error.ThrowIfError();
                }
            }

            /// <summary>
            /// Bridges NameChanging. Its argument is converted to CancelChangingStringEventArgs
            /// before Raise runs.
            /// </summary>
            public class NameChangingEvent
                : global::Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs>
            {
                private SegmentToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        // Converts the sender and the native argument object before raising, so
                        // handlers receive the typed argument object.
                        Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Uses the stored callback field so that the registered delegate stays
                    // reachable.
                    var _error = MivaNix_MiroDor_SegmentTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _error.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Removes the NameChanging registration for this subscriber id.
                    var _error = MivaNix_MiroDor_SegmentTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
                    _error.ThrowIfError();
                }
            }
        }
    }
}
#pragma warning restore 1591
