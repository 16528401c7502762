namespace MivaNix.ImageProcessing
{
    using System;
    #pragma warning disable CS0618

    /// <summary>
    /// Performs image quantization on the input image.
    /// </summary>
    public sealed class IPOneImageQuantize : ChangedEventShareableBase, MivaNix.ImageProcessing.IIPOneImageOperator, IChangedEvent, Cognex.Rbbt.IObject
    {
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle; // InteropHandle

        /// <remarks>
        /// This is used in the <see cref="GetChanges"/> method to determine which properties were changed.
        /// </remarks>
        public const long SfEnabled = (1L << 0);

        /// <remarks>
        /// This is used in the <see cref="GetChanges"/> method to determine which properties were changed.
        /// </remarks>
        public const long SfOperatorName = (1L << 1);

        /// <remarks>
        /// This is used in the <see cref="GetChanges"/> method to determine which properties were changed.
        /// </remarks>
        public const long SfLevels = (1L << 2);

        /// <summary>
        /// Returns the low-level handle for this instance.
        /// </summary>
        /// <value>Returns an <see cref="Cognex.Rbbt.Interop.IInteropHandle"/> object.</value>
        /// <remarks>
        /// This is an advanced property used to get the underlying low-level handle for this .NET wrapper object.
        /// </remarks>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Constructs an <see cref="IPOneImageQuantize"/> object.
        /// </summary>
        public IPOneImageQuantize()
        {
            Cognex.Rbbt.Interop.InstanceData _raised_exception_;
            Cognex.Rbbt.Interop.InstanceData _outputParameter_;
            // The native call reports failure through its return value rather than by throwing, so
            // ThrowIfError must run before the out handle is wrapped; otherwise a wrapper would be
            // made around an unset handle.
            _raised_exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_Construct_(out _outputParameter_);
            _raised_exception_.ThrowIfError();
            // The handle is stored only after construction succeeded, so a failed constructor
            // leaves no instance holding a native object.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_outputParameter_);
        }

        /// <summary>
        /// Constructs an <see cref="IPOneImageQuantize"/> object.
        /// </summary>
        internal IPOneImageQuantize(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            // The given handle is adopted as is, with no native construction call; the caller
            // supplies an existing native instance.
            this._interopHandle = handle;
        }

        /// <summary>
        /// Occurs when this <see cref="IPOneImageQuantize"/> object changes.
        /// </summary>
        /// <remarks>
        /// <para>Each object maintains an internal change counter which is incremented as
        /// changes are made to the object. The <see cref="Changed"/> event will be raised if
        /// and only if the change counter is not equal to the last time the <see cref="Changed"/>
        /// event was raised for the same object and the event is not suspended.</para>
        /// <para>A program may defer the processing of the <see cref="Changed"/> event by calling
        /// the <see cref="MivaNix.ImageProcessing.IPOneImageQuantize.SuspendChangedEvent"/> method. When an object is constructed,
        /// its event manager is suspended to prevent the object firing an event during initialization, and the
        /// constructor for each derived class is responsible for calling its associated Resume method as part
        /// of its initialization. At the time any class calls its associated <c>ResumeChangedEvent</c>
        /// method, it initializes its change count from the change counters of its bases, and other sets its
        /// own change counter to zero.</para>
        /// <para>Because an event manager is suspended at construction, it is possible that code in the
        /// constructor modifies the object's state without an event being fired. Derived classes implement the
        /// virtual protected <see cref="MivaNix.ImageProcessing.IPOneImageQuantize.ResumeAndRaiseChangedEvent()"/>
        /// whose implementation should call the base class version after resuming its own event handling.
        /// Since no derived class gets fully constructed before the base class part of it has been constructed,
        /// the virtual function is only meaningful to a class designer who determines that it is safe to
        /// override a basic behavior already used by all base classes during construction. Once a class
        /// defines this function, all derived classes should implement it (either explicitly or implicitly)
        /// and use it to resume its event processing once safely within its constructor after doing all
        /// appropriate initialization. An empty implementation should not include a call to the version in the
        /// base class. An implementation should call, after resuming its own event manager, the version
        /// in the base class.</para>
        /// </remarks>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // Every public member starts with this check; a null handle means the instance no
                // longer refers to a native object, and any native call would receive an invalid
                // pointer.
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Subscriptions are keyed by the native handle and the id 0, so removal must pass
                // the same handler to match.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, IPOneImageQuantize.InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Determines whether this operator is enabled.
        /// </summary>
        /// <value>The active status of this operator.</value>
        /// <remarks>
        /// <para>This property determines whether this operator is enabled. The this operator will
        /// only execute if the status is true. The default value for this property is true.</para>
        /// </remarks>
        public bool Enabled
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _raised_exception_;
                bool _outputParameter_;
                // Native calls return error instance data instead of throwing across the boundary;
                // each call is followed by ThrowIfError to turn that into a managed exception.
                _raised_exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_Get_Enabled(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outputParameter_);
                _raised_exception_.ThrowIfError();
                return _outputParameter_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The setter checks the result inline; a rejected value throws here and the
                // property keeps its previous native value.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Determines the number of output quantization color values to use while mapping the input image.
        /// </summary>
        /// <value>The new value for this property.</value>
        /// <remarks>
        /// <para>The levels constants control how the color values in the input images are classified.
        /// Then, map the input color values into a set of output color values.</para>
        /// </remarks>
        public MivaNix.ImageProcessing.IPOneImageQuantizeLevelConstants Levels
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _raised_exception_;
                MivaNix.ImageProcessing.IPOneImageQuantizeLevelConstants _outputParameter_;
                _raised_exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_Get_Levels(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outputParameter_);
                _raised_exception_.ThrowIfError();
                return _outputParameter_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The value is passed as the enum type unchanged; range checking is left to the
                // native side, which reports failure through ThrowIfError.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_Set_Levels(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Determines the name of this operator instance.
        /// </summary>
        /// <value>The new value for this property.</value>
        /// <remarks>
        /// <para>This property stores an application-set string to associate with this operator.
        /// The string value is arbitrary and is not used by this class.</para>
        /// </remarks>
        public string OperatorName
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _raised_exception_;
                nint _outputParameter_;
                _raised_exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_Get_OperatorName(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outputParameter_);
                _raised_exception_.ThrowIfError();
                // The native string pointer is converted to a managed string only after the error
                // check, so a null or invalid pointer from a failed call is never read.
                return Cognex.Rbbt.Interop.Conversion.GetString(_outputParameter_);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The string is marshalled as UTF-8 per the import declaration, so characters
                // outside ASCII take more than one byte on the native side.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_Set_OperatorName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Returns the currently suspended state of the <see cref="Changed"/> event.
        /// </summary>
        /// <value>Returns an integer containing the suspended state of the <see cref="Changed"/> event.</value>
        /// <remarks>
        /// <para>This property returns the Suspended state of the <see cref="Changed"/> event.
        /// Zero indicates the event is currently not suspended. This value
        /// will be zero if the event was fired during a constructor because the suspended state will never
        /// have been resumed.</para>
        /// <note type="caution"> This property should only be used for debugging.</note>
        /// </remarks>
        public override int ChangedEventSuspended
        {
            // Intended for debugging only; zero means the event is not suspended.
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _raised_exception_;
                System.Int32 _outputParameter_;
                _raised_exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_Get_ChangedEventSuspended(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outputParameter_);
                _raised_exception_.ThrowIfError();
                return _outputParameter_;
            }
        }

        /// <summary>
        /// Executes this operator with the specified inputs, returning the single output.
        /// </summary>
        /// <param name="inputImage">A reference to the input image.</param>
        /// <param name="regionMode">The mode to use when processing a region for input.</param>
        /// <param name="region">A reference to the input region.</param>
        /// <returns>Returns an <see cref="IImage"/> object.</returns>
        /// <remarks>
        /// <para>For more information, see the descriptions of the <c>inputImage</c>,
        /// <c>regionMod</c>e, and <c>region</c> arguments.</para>
        /// </remarks>
        public MivaNix.IImage Execute(MivaNix.IImage inputImage, MivaNix.RegionModeConstants
            regionMode, MivaNix.IRegion region)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _raised_exception_;
            Cognex.Rbbt.Interop.InstanceData _outputParameter_;
            // The region is converted to a handle like the other inputs; how a null region
            // combines with the region mode is decided by the native operator.
            _raised_exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(
                Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), regionMode, Cognex.Rbbt.Interop.Conversion.ToHandle(region), out _outputParameter_);
            _raised_exception_.ThrowIfError();
            // The result image is built only after the error check, so a failed execution throws
            // instead of returning a wrapper around an invalid handle.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_outputParameter_);
        }

        /// <summary>
        /// Executes this operator with the specified inputs, returning both output values.
        /// </summary>
        /// <param name="inputImage">A reference to the input image.</param>
        /// <param name="regionMode">The mode to use when processing a region for input.</param>
        /// <param name="region">A reference to the input region.</param>
        /// <param name="thresholds">The (N - 1) thresholds calculated for the output image.</param>
        /// <returns>Returns an <see cref="IImage"/> object.</returns>
        /// <remarks>
        /// <para>For more information, see the descriptions of the <c>inputImage</c>,
        /// <c>regionMod</c>e, and <c>region</c> arguments.</para>
        /// </remarks>
        public MivaNix.IImage Execute2(MivaNix.IImage inputImage, MivaNix.RegionModeConstants
            regionMode, MivaNix.IRegion region, out MivaNix.Int32Collection thresholds)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _raised_exception_;
            Cognex.Rbbt.Interop.InstanceData thresholds_local;
            Cognex.Rbbt.Interop.InstanceData _outputParameter_;
            _raised_exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_Execute2_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr__3_std_shared_ptr_MivaNix_Int32Collection__ref_(
                Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), regionMode, Cognex.Rbbt.Interop.Conversion.ToHandle(region), out thresholds_local, out _outputParameter_);
            // The thresholds out value is converted only after ThrowIfError, so a failed native
            // call leaves the caller's out argument untouched by conversion and no wrapper is
            // built from an unset handle.
            _raised_exception_.ThrowIfError();
            // The thresholds collection is converted before the image, but both come from the same
            // successful native call; the order does not affect their contents.
            thresholds = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Int32Collection>(thresholds_local);
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_outputParameter_);
        }

        /// <summary>
        /// Resumes the <see cref="Changed"/> event and fires the event if necessary.
        /// </summary>
        /// <remarks>
        /// <para>A program that calls <see cref="MivaNix.ImageProcessing.IPOneImageQuantize.SuspendChangedEvent"/> must call this
        /// function once for each call to that function to resume the event and to fire an event if any changes
        /// were received while suspended. The call is ignored if the event is not actually suspended. The object
        /// will raise an event once if any number of changes were made, and will not fire it again until it
        /// changes again.</para>
        /// <para>Because of the events internal suspension counter and invocation logic, it is not necessary nor
        /// desirable for a program to enumerate the objects within a composite object especially to
        /// unconditionally call this method on those objects.</para>
        /// </remarks>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Errors from resuming are raised as exceptions; the event itself may fire
            // synchronously during this call.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Suspends the <see cref="Changed"/> event.
        /// </summary>
        /// <remarks>
        /// <para>A program calls this method to temporarily prevent <see cref="Changed"/> event behavior.
        /// Unless the program explicitly calls <see cref="MivaNix.ImageProcessing.IPOneImageQuantize.ResumeAndRaiseChangedEvent()"/>,
        /// the object holds on to changes and fires a single event once when the event behavior is resumed.</para>
        /// </remarks>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Each suspend must be matched by one ResumeAndRaiseChangedEvent call, or changes stay
            // held and no event fires.
            InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Returns the type metadata of this object.
        /// </summary>
        /// <returns>Returns a <see cref="MivaNix.Meta.TypeMeta"/> object.</returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _raised_exception_;
            Cognex.Rbbt.Interop.InstanceData _outputParameter_;
            // The metadata object is wrapped only after the error check succeeds.
            _raised_exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outputParameter_);
            _raised_exception_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_outputParameter_);
        }

        /// <summary>
        /// Returns a <see cref="String"/> representing the current state of the object.
        /// </summary>
        /// <returns>A <see cref="String"/> representing the current state of the object.</returns>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _raised_exception_;
            nint _outputParameter_;
            _raised_exception_ = InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outputParameter_);
            _raised_exception_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_outputParameter_);
        }
        #region Equals

        /// <summary>
        /// Returns the hash code for this object, For internal debugging only, not supported.
        /// </summary>
        public override int GetHashCode()
        {
            // This check reads the Handle property rather than the field; both return the same
            // reference here, so the behavior matches the other null checks.
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The hash is taken from the native address, not from the managed reference, so
            // separate wrapper objects around the same native instance hash alike.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Determines if this object is equal to the one provided.
        /// </summary>
        /// <param name="obj">The object to compare against.</param>
        /// <returns>True if these objects represent the same unmanaged object reference, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is IPOneImageQuantize other))
            {
                return false;
            }
            // Equality compares hash codes, which are derived from the native address, so two
            // wrappers are equal when they share one unmanaged object. Calling GetHashCode on a
            // disposed instance throws ObjectDisposedException instead of returning false.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }

        /// <summary>
        /// Determines if two objects are equal.
        /// </summary>
        public static bool operator ==(IPOneImageQuantize a, IPOneImageQuantize b)
        {
            // ReferenceEquals is used so that this check does not call the overloaded operator
            // again and recurse; two nulls compare equal, one null compares unequal.
            if (ReferenceEquals(a, null))
            {
                return ReferenceEquals(b, null);
            }
            return a.Equals(b);
        }

        /// <summary>
        /// Determines if two objects are not equal.
        /// </summary>
        public static bool operator !=(IPOneImageQuantize a, IPOneImageQuantize b)
        {
            // Defined through the == operator so that the two operators can never disagree.
            return !(a == b);
        }
        #endregion

        #region Interop Support

        /// <summary>
        /// Holds the native entry points; every export returns instance data that carries any error
        /// raised on the native side.
        /// </summary>
        private class InteropSupport
        {
            // Declare the external C functions
            // These are simple wrappers for the C++ constructor, methods, properties, and
            // static methods and properties.
            #region record extern
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Construct_([System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Booleans are marshalled as one byte to match the native bool; the default four-byte
            /// Win32 BOOL would read or write the wrong width.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Get_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Get_Enabled(nint instance, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Get_Levels")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Get_Levels(nint instance, [System.Runtime.InteropServices.Out] out MivaNix.ImageProcessing.IPOneImageQuantizeLevelConstants _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Get_OperatorName")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Get_OperatorName(nint instance, [System.Runtime.InteropServices.Out] out nint _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Get_ChangedEventSuspended(nint instance, [System.Runtime.InteropServices.Out] out System.Int32 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Set_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Set_Enabled(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.In]bool newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Set_Levels")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Set_Levels(nint instance, MivaNix.ImageProcessing.IPOneImageQuantizeLevelConstants newVal);

            /// <summary>
            /// LPUTF8Str makes the marshaller encode the managed string as a null-terminated UTF-8
            /// buffer for the duration of the call.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Set_OperatorName")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Set_OperatorName(nint instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)][System.Runtime.InteropServices.In]string newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(nint instance, nint inputImage, [System.Runtime.InteropServices.In] MivaNix.RegionModeConstants regionMode, nint region, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Execute2_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr__3_std_shared_ptr_MivaNix_Int32Collection__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Execute2_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr__3_std_shared_ptr_MivaNix_Int32Collection__ref_(nint instance, nint inputImage, [System.Runtime.InteropServices.In] MivaNix.RegionModeConstants regionMode, nint region, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData thresholds, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_ResumeAndRaiseChangedEvent_(nint instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_SuspendChangedEvent_(nint instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_GetTypeMeta_const_(nint instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_ToString_(nint instance, [System.Runtime.InteropServices.Out] out nint _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Member_Get_SfEnabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Member_Get_SfEnabled([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Member_Get_SfOperatorName")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Member_Get_SfOperatorName([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_Member_Get_SfLevels")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_Member_Get_SfLevels([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);

            /// <summary>
            /// The callback delegate is marshalled to a native function pointer, which stays valid
            /// only while the delegate itself is reachable.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_ChangedEvent_Subscribe(nint instance, long subscriberId, IPOneImageQuantizeChangedEventCallback callback, nint releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageQuantize_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPOneImageQuantize_ChangedEvent_Unsubscribe(nint instance, long subscriberId);
            #endregion

            #region Event Support

            /// <summary>
            /// Bridges native change callbacks to managed handlers for one event source.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                private IPOneImageQuantizeChangedEventCallback callback;

                public ChangedEvent()
                {
                    // The delegate is kept in a field for the lifetime of this handler so that it
                    // is not garbage collected while native code still holds a pointer to it; a
                    // lambda passed inline could be collected and the callback would then call
                    // into freed memory.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) =>
                    {
                        // The sender and arguments arrive as native instance data and are wrapped
                        // as managed objects before subscribers run.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
                {
                    // The releaseGCHandle function pointer is passed through so native code can
                    // release the managed handle when the subscription ends.
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(nint eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageQuantize_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            #endregion

            #region Delegates to C++ Event Callbacks

            /// <summary>
            /// The argument is marked Out to match the native callback signature; the handler only
            /// reads it.
            /// </summary>
            public delegate void IPOneImageQuantizeChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
            #endregion
        }
        #endregion
    }
}
