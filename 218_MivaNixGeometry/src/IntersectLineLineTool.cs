namespace MivaNix.Geometry
{
    using System;
    using System.Linq;
    using System.Text;
    using MivaNix.Geometry;
    using MivaNix.Implementation;
    using MivaNix.Meta;

    /// <summary>
    /// This tool computes the intersection point of two (2) lines.
    /// </summary>
    public sealed partial class IntersectLineLineTool
        : MivaNix.Geometry.Implementation.GeometryToolBase,
          Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The object's only state: the wrapper around the native tool object. Accessors and
        /// methods test it for null and throw ObjectDisposedException before each native call, and
        /// pass it to native code through Conversion.ToHandle(this). Hashing and equality read its
        /// Address. The two constructors are where it gets assigned.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// There is no documentation for these sub-features.
        /// </summary>
        public const Int64 SfLastRunRecordEnable = 0x100;

        /// <summary>
        /// There is no documentation for these sub-features.
        /// </summary>
        public const Int64 SfLastRunRecordDiagEnable = 0x200;

        /// <summary>
        /// There is no documentation for these sub-features.
        /// </summary>
        public const Int64 SfCurrentRecordEnable = 0x400;

        /// <summary>
        /// There is no documentation for these sub-features.
        /// </summary>
        public const Int64 SfLineA = 0x800;

        /// <summary>
        /// There is no documentation for these sub-features.
        /// </summary>
        public const Int64 SfLineB = 0x1000;

        /// <summary>
        /// There is no documentation for these sub-features.
        /// </summary>
        public const Int64 SfNumPoints = 0x2000;

        /// <summary>
        /// There is no documentation for these sub-features.
        /// </summary>
        public const Int64 SfX = 0x4000;

        /// <summary>
        /// There is no documentation for these sub-features.
        /// </summary>
        public const Int64 SfY = 0x8000;

        /// <summary>
        /// There is no documentation for these sub-features.
        /// </summary>
        public const Int64 SfAngle = 0x10000;

        /// <summary>
        /// There is no documentation for these sub-features.
        /// </summary>
        public const Int64 SfIntersects = 0x20000;

        /// <summary>
        /// Returns the <see cref="Cognex.Rbbt.Interop.IInteropHandle"/> that
        /// represents the underlying native code object.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            // Returns the field as is, with no null test, so a wrapper whose handle is null yields
            // null here instead of throwing; GetHashCode relies on that to make its own check.
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Creates a new native tool object and wraps it. The native constructor reports failure
        /// through the InstanceData it returns, and that is checked before the out result is
        /// wrapped. A failed construction therefore throws out of the constructor, and no handle is
        /// ever built from it.
        /// </summary>
        public IntersectLineLineTool()
        {
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
            Cognex.Rbbt.Interop.InstanceData _OutResult_;

            // The new native object comes back through the out parameter; the return value is the
            // error state that ThrowIfError examines.
            _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Construct_(out _OutResult_);

            // This check must stay before the wrap below; moved after it, a failed call would
            // leave a handle built from whatever the out parameter held.
            _ExceptionInfo.ThrowIfError();

            // Wrapping the out result gives this object its native identity; the Address of this
            // handle is what GetHashCode and Equals compare.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Adopts a handle that already exists instead of creating a native object, so no native
        /// call is made and no error check runs. The handle is stored unchecked. If it is null,
        /// every guarded member later throws ObjectDisposedException, and Handle returns null.
        /// </summary>
        internal IntersectLineLineTool(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Occurs after the specified <see cref="IIOObject"/> parameter has
        /// completed changing. Normally this event occurs at the conclusion
        /// of a successful "set" accessor.
        /// </summary>
        public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
        {
            // Subscribing goes through EventManager with slot 0. The second type argument names
            // the nested ChangedEvent class, which bridges native callbacks to the managed
            // delegate. The remove accessor uses the same slot, so the two numbers must keep
            // matching.
            add
            {
                // Checked before EventManager is touched, so subscribing on a wrapper without a
                // handle fails with ObjectDisposedException instead of passing a null handle on.
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Handle is passed rather than the field; both hold the same reference here
                // because the null test above has just passed.
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }

            // Unsubscribe needs no bridge type argument, only the slot and the delegate to drop; a
            // delegate added under slot 0 is removed under slot 0.
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0, value);
            }
        }
        /// <summary>
        /// Occurs when the specified <see cref="IVisionTool"/> parameter
        /// has completed execution successfully (without fatal error).
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Ran
        {
            // Ran uses slot 1 and the RanEvent bridge; its payload is always EventArgs.Empty,
            // since the native callback for it passes only the sender.
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Each of the four events uses its own slot number, 0 through 3, paired with its
                // own bridge class.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }

            // Removal mirrors the add accessor above, using slot 1 again.
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }
        /// <summary>
        /// Occurs just prior to the execution of the specified <see cref="IVisionTool"/> parameter.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Running
        {
            // Running uses slot 2 with the RunningEvent bridge; like Ran, it carries no event data
            // beyond the sender.
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }

            // Slot 2 here matches the add accessor, so a handler added to Running is removed from
            // Running.
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }
        /// <summary>
        /// Occurs when a user attempts to change an object's name.
        /// </summary>
        public override event System.EventHandler<MivaNix.CancelChangingStringEventArgs> NameChanging
        {
            // NameChanging uses slot 3 and the NameChangingEvent bridge, whose callback converts
            // its second native argument into CancelChangingStringEventArgs before raising.
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }

            // Slot 3 matches the add accessor above.
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }


        /// <summary>
        /// The angle of the vector perpendicular from line A to the intersection point
        /// </summary>
        public double Angle
        {
            // Read-only, with no setter, so the value changes only on the native side. The getter
            // follows the pattern the forwarding accessors here use: null test, native call with
            // this object's handle, ThrowIfError, then return of the out value. Nothing is cached,
            // so two reads in a row each cross into native code.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                double _OutResult_;

                // Conversion.ToHandle(this) gives the IntPtr the import expects, and the double
                // result is written through the out parameter.
                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_Angle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                // If the native call reported an error, this throws and the out value is never
                // returned to the caller.
                _ExceptionInfo.ThrowIfError();

                return _OutResult_;
            }
        }
        /// <summary>
        /// Gets/sets how much information to include in the CurrentRecord
        /// </summary>
        public MivaNix.Geometry.IntersectLineLineCurrentRecordConstants CurrentRecordEnable
        {
            // The enum value is read straight from native code; it crosses the boundary by value
            // as its underlying integer, with no conversion call.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                MivaNix.Geometry.IntersectLineLineCurrentRecordConstants _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return _OutResult_;
            }
            // Nothing here validates value before the call; an unacceptable value can surface only
            // as an error raised by ThrowIfError after the native setter returns.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);

                _ExceptionInfo.ThrowIfError();
            }
        }

        /// <summary>
        /// Gets/sets how much information to go in LastRunRecord.Diagnostics
        /// </summary>
        public MivaNix.Geometry.IntersectLineLineLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            // Same round trip as CurrentRecordEnable, with its own enum type and its own native
            // getter and setter.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                MivaNix.Geometry.IntersectLineLineLastRunRecordDiagConstants _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return _OutResult_;
            }
            // As with the other record-enable setters, a rejected value is reported only through
            // ThrowIfError after the native call.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);

                _ExceptionInfo.ThrowIfError();
            }
        }

        /// <summary>
        /// The third record-enable property. Get and set follow the same forward-and-check pattern
        /// as the two properties above, with a third enum type.
        /// </summary>
        public MivaNix.Geometry.IntersectLineLineLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                MivaNix.Geometry.IntersectLineLineLastRunRecordConstants _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return _OutResult_;
            }
            // No managed copy of the value is kept, so a later get always asks the native object
            // again.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);

                _ExceptionInfo.ThrowIfError();
            }
        }

        /// <summary>
        /// True if the infinite lines intersect in a single point
        /// </summary>
        public bool Intersects
        {
            // Read-only result flag. The import marshals it as a one-byte bool (UnmanagedType.I1)
            // so that its size matches on both sides.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                bool _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_Intersects(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// The first of two lines for which to calculate the intersection point
        /// </summary>
        public MivaNix.Line LineA
        {
            // Native code returns the line as InstanceData, and Conversion.GetObject turns it into
            // a managed Line; each get performs that round trip and conversion anew.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                Cognex.Rbbt.Interop.InstanceData _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_LineA(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Line>(_OutResult_);
            }
            // Only the handle of value crosses to native code, via Conversion.ToHandle; the
            // managed Line object itself is not stored in this wrapper.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Set_LineA(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));

                _ExceptionInfo.ThrowIfError();
            }
        }

        /// <summary>
        /// The second of two lines for which to calculate the intersection point
        /// </summary>
        public MivaNix.Line LineB
        {
            // Mirrors LineA for the second line, with its own native getter and its own conversion
            // through GetObject.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                Cognex.Rbbt.Interop.InstanceData _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_LineB(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Line>(_OutResult_);
            }
            // As with LineA, the setter passes just the handle of the given line to native code.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Set_LineB(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));

                _ExceptionInfo.ThrowIfError();
            }
        }

        /// <summary>
        /// Number of intersection points across infinite lines (0 or 1)
        /// </summary>
        public int NumPoints
        {
            // Read-only count, taken from native code as a plain int. Its summary gives 0 or 1 as
            // the possible values, and the value is returned unchanged, without range checking
            // here.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                int _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_NumPoints(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Intersection point with its X value
        /// </summary>
        public double X
        {
            // Read-only coordinate of the result point, read fresh from native code on each call.
            // No check against Intersects or NumPoints is made here, so deciding when the value
            // applies is left to the caller.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                double _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_X(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Intersection point with its Y value
        /// </summary>
        public double Y
        {
            // Counterpart of X for the other coordinate, with the same read-only forwarding and no
            // managed-side check against Intersects.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                double _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_Y(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return _OutResult_;
            }
        }
        /// <summary>
        /// Gets/sets the input <see cref="MivaNix.IImage"/> parameter.
        /// </summary>
        public override MivaNix.IImage InputImage
        {
            // The image is returned as InstanceData and converted to the IImage interface by
            // GetObject, so callers see the interface type, not a concrete image class.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                Cognex.Rbbt.Interop.InstanceData _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult_);
            }
            // Passes only the handle of the image to native code, after the same disposed check
            // that the other setters make.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));

                _ExceptionInfo.ThrowIfError();
            }
        }
        /// <summary>
        /// Specifies whether a <see cref="MivaNix.Implementation.VisionTool"/>
        /// object should fail if any inputs with defined data bindings are found to contain
        /// invalid or unsupported data.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            // Bool read through an I1-marshalled out parameter, like Intersects.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                bool _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return _OutResult_;
            }
            // The setter also marshals value as a one-byte bool, so the get and set imports agree
            // on its size.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);

                _ExceptionInfo.ThrowIfError();
            }
        }
        /// <summary>
        /// Returns the input <see cref="MivaNix.Implementation.ToolPinTrackingCollection"/> of this
        /// <see cref="MivaNix.Implementation.VisionTool"/> instance.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            // Read-only: each get asks native code for the collection and converts it with
            // GetObject. No setter exists, so its contents are reached through the returned
            // collection object.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                Cognex.Rbbt.Interop.InstanceData _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
            }
        }
        /// <summary>
        /// Gets/sets the name associated with this <see cref="MivaNix.IIOObject"/>
        /// object.
        /// </summary>
        public override string Name
        {
            // Native code hands back a pointer to the text, and Conversion.GetString turns it into
            // a managed string after the error check.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                System.IntPtr _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
            // The import marshals value as a UTF-8 string (LPUTF8Str), so non-ASCII names reach
            // native code as UTF-8 bytes.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);

                _ExceptionInfo.ThrowIfError();
            }
        }
        /// <summary>
        /// Returns the output <see cref="MivaNix.Implementation.ToolPinTrackingCollection"/>
        /// of this <see cref="MivaNix.Implementation.VisionTool"/> instance.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            // Output counterpart of Inputs, retrieved and converted in the same way, with no
            // setter.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                Cognex.Rbbt.Interop.InstanceData _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
            }
        }
        /// <summary>
        /// Gets the <see cref="MivaNix.IRunStatus"/> object
        /// created by the execution of this <see cref="MivaNix.Implementation.VisionTool"/>
        /// instance.
        /// </summary>
        public override MivaNix.IRunStatus RunStatus
        {
            // Read-only status object converted to IRunStatus. Nothing here caches it, so each
            // read returns what the native object holds at that moment, for example after a Run.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                Cognex.Rbbt.Interop.InstanceData _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(_OutResult_);
            }
        }
        /// <summary>
        /// Gets/sets whether this <see cref="MivaNix.Implementation.VisionTool"/>
        /// instance is enabled.
        /// </summary>
        public override bool Enabled
        {
            // Another I1-marshalled bool property with both get and set forwarded to native code.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                bool _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return _OutResult_;
            }
            // Forwarded with no managed-side state change; the enabled state lives only in the
            // native object.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);

                _ExceptionInfo.ThrowIfError();
            }
        }
        /// <summary>
        /// Returns the unique ID for this <see cref="MivaNix.Implementation.VisionTool"/>
        /// object.
        /// </summary>
        public override string ID
        {
            // Read-only string, obtained as a native pointer and converted with GetString as Name
            // is.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                System.IntPtr _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
        }
        /// <summary>
        /// Gets/sets the <see cref="Cognex.Rbbt.IObject"/> that owns this
        /// <see cref="Cognex.Rbbt.IObject"/> instance.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent
        {
            // The owner is returned through the general IObject interface by GetObject, so the
            // concrete type of the owner is not known here.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                Cognex.Rbbt.Interop.InstanceData _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
            }
            // Passes the new owner's handle to native code via Conversion.ToHandle(value); this
            // wrapper keeps no managed reference to it.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));

                _ExceptionInfo.ThrowIfError();
            }
        }
        /// <summary>
        /// Indicates whether <see cref="Changed"/> event firing is suspended.
        /// </summary>
        public override int ChangedEventSuspended
        {
            // Returned as an int exactly as native code reports it, with no managed-side
            // interpretation.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
                int _OutResult_;

                _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

                _ExceptionInfo.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Creates a <see cref="Record"/> object
        /// that represents the current record for this <see cref="MivaNix.Implementation.VisionTool"/>
        /// instance.
        /// </summary>
        /// <returns></returns>
        public override Record CreateCurrentRecord()
        {
            // Same guard as the properties, so asking a wrapper without a handle for a record
            // throws ObjectDisposedException before any native work starts.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
            Cognex.Rbbt.Interop.InstanceData _OutResult_;

            // Native code builds the record and returns it as InstanceData; GetObject converts it
            // to Record only after the error check has passed.
            _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

            _ExceptionInfo.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_OutResult_);
        }
        /// <summary>
        /// Creates a <see cref="Record"/> object
        /// that represents the last run record for this
        /// <see cref="MivaNix.Implementation.VisionTool"/> instance.
        /// </summary>
        /// <returns></returns>
        public override Record CreateLastRunRecord()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
            Cognex.Rbbt.Interop.InstanceData _OutResult_;

            // Counterpart of CreateCurrentRecord with its own native entry point; conversion to
            // Record again happens only once ThrowIfError succeeds.
            _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

            _ExceptionInfo.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_OutResult_);
        }
        /// <summary>
        /// Run this <see cref="MivaNix.Implementation.VisionTool"/> instance.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

            // The run happens entirely in native code, and the call returns only error state. A
            // failed run surfaces here as the exception from ThrowIfError, and values are read
            // afterwards through the result getters.
            _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));

            _ExceptionInfo.ThrowIfError();
        }
        /// <summary>
        /// Used to make a copy of the current <see cref="MivaNix.Implementation.VisionTool"/> instance.
        /// </summary>
        /// <param name="copyMode">Determines whether results should be copied</param>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
            Cognex.Rbbt.Interop.InstanceData _OutResult_;

            // copyMode is passed by value to native code, which returns the copy as InstanceData.
            // The copy is converted to ITool, so a caller needing this concrete type has to cast
            // the result.
            _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);

            _ExceptionInfo.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_OutResult_);
        }


        /// <summary>
        /// Get this <see cref="IIOObject"/> as an <see cref="ILinkManager"/>,
        /// where applicable.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
            Cognex.Rbbt.Interop.InstanceData _OutResult_;

            // Native code returns the container as InstanceData, converted here to the
            // ILinkManager interface.
            _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

            _ExceptionInfo.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
        }
        /// <summary>
        /// This method indicates whether the specified <see cref="VisionTool"/>
        /// parameter is ready to run.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

            // Returns nothing; the only outcome visible to the caller is whether ThrowIfError
            // throws after the native check runs.
            _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));

            _ExceptionInfo.ThrowIfError();
        }
        /// <summary>
        /// Indicates whether CheckRunConditions() implementation
        /// resolves to owner.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
            bool _OutResult_;

            // The answer comes back through an I1-marshalled out bool, checked for errors before
            // it is returned.
            _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

            _ExceptionInfo.ThrowIfError();

            return _OutResult_;
        }
        /// <summary>
        /// Resume this <see cref="IIOObject"/> object and raise the Change event
        /// if it was suspended.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

            // Forwards the resume request. Any raising of Changed happens on the native side and
            // reaches managed subscribers through the ChangedEvent bridge.
            _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));

            _ExceptionInfo.ThrowIfError();
        }
        /// <summary>
        /// Prohibits the Change event from firing.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 

            // Forwards the suspend request to native code; no managed flag is set, so
            // ChangedEventSuspended always reads the native state.
            _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));

            _ExceptionInfo.ThrowIfError();
        }


        /// <summary>
        /// Get additional meta information about this type.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
            Cognex.Rbbt.Interop.InstanceData _OutResult_;

            // Type information comes from the native object and is converted to TypeMeta with
            // GetObject.
            _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

            _ExceptionInfo.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// Convenient method for getting a string representation of this object.
        /// </summary>
        public override string ToString()
        {
            // Unlike the default object.ToString, this throws ObjectDisposedException when the
            // handle is null, so string formatting of such a wrapper throws too.
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _ExceptionInfo; 
            System.IntPtr _OutResult_;

            // The text arrives as a native pointer and is converted with GetString, as it is for
            // Name and ID.
            _ExceptionInfo = InteropSupport.MivaNix_Geometry_IntersectLineLineTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);

            _ExceptionInfo.ThrowIfError();

            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// Calculates the hash code based on the interop handle
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // Reads Handle rather than the field. Handle returns the field unchecked, so this
            // still throws for a null handle.
            if (null == Handle)
                throw new System.ObjectDisposedException("Handle");
            // Hashing the native address keeps the hash consistent with Equals, which also
            // compares addresses; the hash stays the same for as long as the handle's address
            // does.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Compares two objects by their native addresses
        /// </summary>
        /// <param name="obj">object to compare with</param>
        /// <returns>true if equal, false otherwise</returns>
        public override bool Equals(object obj)
        {
            // Equality is decided by comparing hash codes and addresses. It throws on a
            // disposed instance, but a null argument returns false first.
            if (!(obj is IntersectLineLineTool other))
                return false;
            // The hash test comes first as a quick reject, and the Address comparison decides only
            // when the hashes match. For example, wrappers built over the same native address give
            // equal hashes and equal addresses, so they are equal even when they are distinct
            // managed objects. If either side has a null handle, GetHashCode throws before the
            // comparison.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Compares two objects by their native addresses
        /// </summary>
        /// <param name="a">first object to compare</param>
        /// <param name="b">second object to compare</param>
        /// <returns>true if a is equal to b, false otherwise</returns>
        public static bool operator ==(IntersectLineLineTool a, IntersectLineLineTool b)
        {
            // Casting to object makes these reference checks and keeps them from calling this
            // operator again. Both null gives true, and a null with b not null gives false.
            // Otherwise Equals decides, which returns false for a null b and throws when both are
            // non-null and either lacks a handle.
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }

        /// <summary>
        /// Compares two objects by their native addresses
        /// </summary>
        /// <param name="a">first object to compare</param>
        /// <param name="b">second object to compare</param>
        /// <returns>true if a is not equal to b, false otherwise</returns>
        public static bool operator !=(IntersectLineLineTool a, IntersectLineLineTool b)
        {
            // Defined as the negation of ==, so it shares that operator's null handling and its
            // exception when both sides are non-null and either has no handle.
            return !(a == b);
        }

        /// <summary>
        /// Holds the P/Invoke declarations and the event bridge classes. Every import returns
        /// InstanceData, which callers pass to ThrowIfError, and results come back through out
        /// parameters. The instance entry points take the tool as the IntPtr produced by
        /// Conversion.ToHandle.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Called by the public constructor; it has no instance argument and returns the new
            /// native object through its out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Construct_(
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Instance getters take the tool pointer first and write their value to the trailing
            /// out parameter; a double needs no MarshalAs because its layout is the same on both
            /// sides.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_Angle(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out double _OutResult_);

            /// <summary>
            /// Enum results cross by value as their underlying integer.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_CurrentRecordEnable(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out MivaNix.Geometry.IntersectLineLineCurrentRecordConstants _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_LastRunRecordDiagEnable(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out MivaNix.Geometry.IntersectLineLineLastRunRecordDiagConstants _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_LastRunRecordEnable(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out MivaNix.Geometry.IntersectLineLineLastRunRecordConstants _OutResult_);

            /// <summary>
            /// MarshalAs(UnmanagedType.I1) makes the bool one byte. Default marshalling treats bool
            /// as a four-byte value, which would not match a one-byte native bool.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_Intersects(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.Out] out bool _OutResult_);

            /// <summary>
            /// Object results come back as InstanceData, which the property getters pass to
            /// Conversion.GetObject.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_LineA(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_LineB(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_NumPoints(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out int _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_X(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_Y(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_InputImage(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_FailOnInvalidDataBinding(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.Out] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_Inputs(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Strings come back as a raw pointer, which the getter converts with
            /// Conversion.GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_Name(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out System.IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_Outputs(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_RunStatus(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_Enabled(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.Out] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_ID(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out System.IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_Parent(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Get_ChangedEventSuspended(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out int _OutResult_);

            /// <summary>
            /// Setter imports take the new value after the instance pointer; the inline comment
            /// records Int32 as the native type of the enum.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Set_CurrentRecordEnable(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                MivaNix.Geometry.IntersectLineLineCurrentRecordConstants /* System.Int32 */ newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Set_LastRunRecordDiagEnable(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                MivaNix.Geometry.IntersectLineLineLastRunRecordDiagConstants /* System.Int32 */ newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Set_LastRunRecordEnable(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                MivaNix.Geometry.IntersectLineLineLastRunRecordConstants /* System.Int32 */ newVal);

            /// <summary>
            /// Object-valued setters receive the IntPtr from Conversion.ToHandle(value), not the
            /// managed object.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Set_LineA(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Set_LineB(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Set_InputImage(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ newVal);

            /// <summary>
            /// I1 here matches the getter's marshalling of the same property, so both directions
            /// use one byte.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Set_FailOnInvalidDataBinding(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

            /// <summary>
            /// LPUTF8Str converts the managed string to a null-terminated UTF-8 buffer for the
            /// duration of the call.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Set_Name(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Set_Enabled(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Set_Parent(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ value);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_CreateCurrentRecord_(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_CreateLastRunRecord_(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Run and the other void operations have no out parameter; their only result is the
            /// returned error state.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Run_(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance);

            /// <summary>
            /// Takes copyMode between the instance and the out result, in the same order CopyBase
            /// passes them.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                MivaNix.ToolCopyModeConstants /* MivaNix.ToolCopyModeConstants */ copyMode,
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_GetContainerAsILinkManager_const_(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Same shape as Run: the instance goes in and only error state comes back.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_CheckRunConditionsSelf_const_(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_IsCheckRunConditionsDelegateToOwner_const_(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.Out] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_ResumeAndRaiseChangedEvent_(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_SuspendChangedEvent_(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_GetTypeMeta_const_(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The ToString text comes back as a pointer, like Name and ID.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_ToString_(
                System.IntPtr /* Cognex.Rbbt.Interop.InteropHandle */ instance,
                [System.Runtime.InteropServices.Out] out System.IntPtr _OutResult_);

           /// <summary>
           /// These per-type getters take no instance argument and return Int64, the same type as
           /// the Sf constants declared on the class.
           /// </summary>
           [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
           public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Member_Get_SfLastRunRecordEnable(
               [System.Runtime.InteropServices.Out] out Int64 _OutResult_);

           [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
           public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Member_Get_SfLastRunRecordDiagEnable(
               [System.Runtime.InteropServices.Out] out Int64 _OutResult_);

           [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
           public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Member_Get_SfCurrentRecordEnable(
               [System.Runtime.InteropServices.Out] out Int64 _OutResult_);

           [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
           public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Member_Get_SfLineA(
               [System.Runtime.InteropServices.Out] out Int64 _OutResult_);

           [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
           public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Member_Get_SfLineB(
               [System.Runtime.InteropServices.Out] out Int64 _OutResult_);

           [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
           public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Member_Get_SfNumPoints(
               [System.Runtime.InteropServices.Out] out Int64 _OutResult_);

           [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
           public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Member_Get_SfX(
               [System.Runtime.InteropServices.Out] out Int64 _OutResult_);

           [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
           public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Member_Get_SfY(
               [System.Runtime.InteropServices.Out] out Int64 _OutResult_);

           [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
           public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Member_Get_SfAngle(
               [System.Runtime.InteropServices.Out] out Int64 _OutResult_);

           [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
           public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_Member_Get_SfIntersects(
               [System.Runtime.InteropServices.Out] out Int64 _OutResult_);

            /// <summary>
            /// Registers a native-callable delegate for the Changed event under subscriberId;
            /// releaseGCHandle receives the function pointer handed to the Subscribe override of
            /// ChangedEvent.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_ChangedEvent_Subscribe(
                IntPtr instance,
                Int64 subscriberId,
                MivaNix.Geometry.IntersectLineLineTool.InteropSupport.IntersectLineLineToolChangedEventCallback callback,
                IntPtr releaseGCHandle);

            /// <summary>
            /// Removal needs only the event owner and the subscriber id, so the id given at
            /// subscription is what identifies the registration.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_ChangedEvent_Unsubscribe(
                IntPtr instance,
                Int64 subscriberId);

            /// <summary>
            /// Ran's subscription has the same shape, but its callback type takes only the sender.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_RanEvent_Subscribe(
                IntPtr instance,
                Int64 subscriberId,
                MivaNix.Geometry.IntersectLineLineTool.InteropSupport.IntersectLineLineToolRanEventCallback callback,
                IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_RanEvent_Unsubscribe(
                IntPtr instance,
                Int64 subscriberId);

            /// <summary>
            /// Running's subscribe import, shaped like Ran's, with a single-argument callback.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_RunningEvent_Subscribe(
                IntPtr instance,
                Int64 subscriberId,
                MivaNix.Geometry.IntersectLineLineTool.InteropSupport.IntersectLineLineToolRunningEventCallback callback,
                IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_RunningEvent_Unsubscribe(
                IntPtr instance,
                Int64 subscriberId);

            /// <summary>
            /// NameChanging uses a two-argument callback, as Changed does.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_NameChangingEvent_Subscribe(
                IntPtr instance,
                Int64 subscriberId,
                MivaNix.Geometry.IntersectLineLineTool.InteropSupport.IntersectLineLineToolNameChangingEventCallback callback,
                IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectLineLineTool_NameChangingEvent_Unsubscribe(
                IntPtr instance,
                Int64 subscriberId);

            /// <summary>
            /// Native code calls this with the sender and the event data as InstanceData; arg0 is
            /// marked Out in the delegate signature.
            /// </summary>
            public delegate void IntersectLineLineToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// Bridges the native Changed callback to InteropEventHandler, which supplies Raise and
            /// declares the Subscribe and Unsubscribe methods overridden below.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// Keeping the delegate in a field keeps it reachable for as long as this handler
                /// object is. A delegate handed to native code with no managed reference left could
                /// be collected while native code still calls it.
                /// </summary>
                private IntersectLineLineToolChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Created once per handler object, so every subscription made through this
                    // handler passes the same delegate instance to native code.
                    callback = new IntersectLineLineToolChangedEventCallback((sender, arg0) =>
                    {
                        // Both native arguments are converted to managed objects with GetObject
                        // before Raise is called with them.
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                            Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                    });
                }

                /// <summary>
                /// eventSource is the tool's native pointer; a failed subscription throws here
                /// through ThrowIfError.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_IntersectLineLineTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// A failed unsubscription is also turned into an exception, so a handler that
                /// could not be detached is reported to the caller.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_IntersectLineLineTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Ran's native callback carries only the sender.
            /// </summary>
            public delegate void IntersectLineLineToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// Bridge for Ran, built the same way as ChangedEvent but with no event data.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                /// <summary>
                /// Held in a field for the same lifetime reason as the callback of ChangedEvent.
                /// </summary>
                private IntersectLineLineToolRanEventCallback callback;
                public RanEvent()
                {
                    // No event data comes from native code, so EventArgs.Empty is raised every
                    // time.
                    callback = new IntersectLineLineToolRanEventCallback((sender) =>
                    {
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                            System.EventArgs.Empty);
                    });
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Registers the stored callback for Ran and throws if native code reports an
                    // error.
                    InteropSupport.MivaNix_Geometry_IntersectLineLineTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Unregisters by subscriber id, with errors raised as exceptions.
                    InteropSupport.MivaNix_Geometry_IntersectLineLineTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Running's native callback, like Ran's, carries only the sender.
            /// </summary>
            public delegate void IntersectLineLineToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// Bridge for Running; it has the same structure as RanEvent.
            /// </summary>
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate stays reachable while native code can still call
                /// it.
                /// </summary>
                private IntersectLineLineToolRunningEventCallback callback;
                public RunningEvent()
                {
                    // Running also raises EventArgs.Empty, since native code supplies no event
                    // data.
                    callback = new IntersectLineLineToolRunningEventCallback((sender) =>
                    {
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                            System.EventArgs.Empty);
                    });
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Registers the stored callback for Running, with failures turned into
                    // exceptions.
                    InteropSupport.MivaNix_Geometry_IntersectLineLineTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Unregisters the Running subscription by id.
                    InteropSupport.MivaNix_Geometry_IntersectLineLineTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The NameChanging callback carries the sender and the event data, with arg0 marked
            /// Out as in the Changed callback.
            /// </summary>
            public delegate void IntersectLineLineToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// Bridge for NameChanging, built like ChangedEvent but producing
            /// CancelChangingStringEventArgs.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.CancelChangingStringEventArgs>
            {
                /// <summary>
                /// Stored in a field for the same lifetime reason as the other bridge callbacks.
                /// </summary>
                private IntersectLineLineToolNameChangingEventCallback callback;
                public NameChangingEvent()
                {
                    callback = new IntersectLineLineToolNameChangingEventCallback((sender, arg0) =>
                    {
                        // The event data is converted with GetObject into
                        // CancelChangingStringEventArgs, so subscribers receive that type rather
                        // than raw InstanceData.
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                            Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));
                    });
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Registers the stored callback for NameChanging and throws through
                    // ThrowIfError on failure.
                    InteropSupport.MivaNix_Geometry_IntersectLineLineTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Unregisters the NameChanging subscription by id; errors are raised as
                    // exceptions as in the other bridges.
                    InteropSupport.MivaNix_Geometry_IntersectLineLineTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
