/*
 * Wraps a native pixel-map parameter object that lives behind an interop handle, exposing its
 * algorithm choice, tail, pad, standard-deviation, output and range settings as properties. Every
 * getter, setter and method first checks that a handle is present, then calls a matching entry
 * point in the native DLL. It checks the returned InstanceData status with ThrowIfError before it
 * trusts any out value. Change notification goes through EventManager, which uses the nested
 * ChangedEvent adapter to register a native callback. SuspendChangedEvent and
 * ResumeAndRaiseChangedEvent bracket batches of property sets. Equality and hashing use the native
 * object's address, not the parameter values.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using MivaNix.Meta;

namespace MivaNix.ImageProcessing
{
    public sealed class PixelMapComputeParams : ChangedEventShareableBase, IObject
    {
        /// <summary>
        /// Each Sf constant is a distinct power of two, so they can be OR-ed into one long mask
        /// without overlapping. For example, SfLowTailFraction | SfHighTailFraction is 2 | 4 = 6.
        /// Each name pairs with the property of the same name below.
        /// </summary>
        public const long SfAlgorithm = 1L<<0;
        public const long SfLowTailFraction = 1L<<1;
        public const long SfHighTailFraction = 1L<<2;
        public const long SfLowStdDevMultiplier = 1L<<3;
        public const long SfHighStdDevMultiplier = 1L<<4;
        public const long SfLowPadFraction = 1L<<5;
        public const long SfHighPadFraction = 1L<<6;
        public const long SfOutput1Fraction = 1L<<7;
        public const long SfOutput2Fraction = 1L<<8;
        public const long SfOutputRange = 1L<<9;
        /// <summary>
        /// With this last flag at bit 10 (value 1024), the eleven flags fill bits 0 through 10. A
        /// mask with every flag set is therefore 2047. A new flag would need bit 11 or higher to
        /// stay distinct.
        /// </summary>
        public const long SfMaxRangeMultiplier = 1L<<10;

        /// <summary>
        /// This is the only link to the native object. A null value makes every member except the
        /// equality operators throw ObjectDisposedException before any native call is attempted.
        /// </summary>
        private InteropHandle _interopHandle = null;
        /// <summary>
        /// Hands out the same handle typed as the interface. GetHashCode and Equals read its
        /// Address to decide identity.
        /// </summary>
        public override IInteropHandle Handle 
        {
            get
            {
                return _interopHandle;
            }
        }

        
        /// <summary>
        /// The native Construct call allocates the object and reports it through an out
        /// InstanceData. The status is checked first, so the wrapper is built only when
        /// construction succeeds. If it fails, the constructor throws and no instance is produced.
        /// </summary>
        public PixelMapComputeParams()
        {
            InstanceData _Result_;
            {
                InstanceData _OutResult_;
                _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Construct_(out _OutResult_);
                // This check must precede the wrap on the next line. Otherwise a failed construct
                // would leave the wrapper holding whatever the out parameter contained.
                _Result_.ThrowIfError();
                _interopHandle = new InteropHandle(_OutResult_);
            }
        }

        /// <summary>
        /// Adopts a handle that already exists and makes no native call. The argument is not
        /// null-checked, so passing null yields an instance on which every guarded member throws
        /// ObjectDisposedException.
        /// </summary>
        internal PixelMapComputeParams(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Subscriptions are keyed on Handle plus the slot number 0 and are managed by
        /// EventManager. The ChangedEvent type argument supplies the native subscribe and
        /// unsubscribe calls. Add and remove must use the same slot number so that a removal finds
        /// the registration made by add.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // The guard runs before Handle is passed to EventManager, so a handler is never
                // registered against a missing native object.
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Selects the algorithm through PixelMapAlgorithmConstants, paired with the SfAlgorithm
        /// flag. The getter reads the enum through an out parameter and returns it only after the
        /// status check passes. The setter forwards the value unchanged with no managed-side range
        /// check, so the native status alone decides whether a set fails.
        /// </summary>
        public PixelMapAlgorithmConstants Algorithm
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    PixelMapAlgorithmConstants _OutResult_;
                    // Conversion.ToHandle(this) turns this wrapper into the IntPtr instance
                    // pointer that every instance entry point in InteropSupport takes as its first
                    // argument.
                    _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Get_Algorithm(Conversion.ToHandle(this), out _OutResult_);
                    _Result_.ThrowIfError();
                    return _OutResult_;
                }
            }

            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    {
                        // The setter has no out value, so the returned status is its only result.
                        // ThrowIfError on the next line turns a native rejection into an
                        // exception.
                        _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Set_Algorithm(Conversion.ToHandle(this), value);
                    }
                    _Result_.ThrowIfError();
                }
            }
        }

        /// <summary>
        /// A double stored natively and paired with the SfHighPadFraction flag. Reads and writes
        /// are not cached on the managed side, so each access makes a fresh native call, and a
        /// value set here is read back from the native object.
        /// </summary>
        public double HighPadFraction
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    double _OutResult_;
                    _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Get_HighPadFraction(Conversion.ToHandle(this), out _OutResult_);
                    _Result_.ThrowIfError();
                    return _OutResult_;
                }
            }

            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    {
                        _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Set_HighPadFraction(Conversion.ToHandle(this), value);
                    }
                    _Result_.ThrowIfError();
                }
            }
        }

        /// <summary>
        /// A double paired with SfHighStdDevMultiplier, forwarded the same way. No bound is applied
        /// in managed code, so negative or non-finite values reach the native setter as given.
        /// </summary>
        public double HighStdDevMultiplier
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    double _OutResult_;
                    _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Get_HighStdDevMultiplier(Conversion.ToHandle(this), out _OutResult_);
                    _Result_.ThrowIfError();
                    return _OutResult_;
                }
            }

            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    {
                        _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Set_HighStdDevMultiplier(Conversion.ToHandle(this), value);
                    }
                    _Result_.ThrowIfError();
                }
            }
        }

        /// <summary>
        /// A double paired with SfHighTailFraction. The getter returns the native value only after
        /// the status check, so a failed read raises an exception rather than returning the default
        /// 0.
        /// </summary>
        public double HighTailFraction
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    double _OutResult_;
                    _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Get_HighTailFraction(Conversion.ToHandle(this), out _OutResult_);
                    _Result_.ThrowIfError();
                    return _OutResult_;
                }
            }

            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    {
                        _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Set_HighTailFraction(Conversion.ToHandle(this), value);
                    }
                    _Result_.ThrowIfError();
                }
            }
        }

        /// <summary>
        /// A double paired with SfLowPadFraction, forwarded like the other fraction settings. Any
        /// relation between the low and high pad values is not enforced in this wrapper.
        /// </summary>
        public double LowPadFraction
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    double _OutResult_;
                    _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Get_LowPadFraction(Conversion.ToHandle(this), out _OutResult_);
                    _Result_.ThrowIfError();
                    return _OutResult_;
                }
            }

            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    {
                        _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Set_LowPadFraction(Conversion.ToHandle(this), value);
                    }
                    _Result_.ThrowIfError();
                }
            }
        }

        /// <summary>
        /// A double paired with SfLowStdDevMultiplier. The getter and setter each make one native
        /// call per access, guarded by the handle check.
        /// </summary>
        public double LowStdDevMultiplier
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    double _OutResult_;
                    _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Get_LowStdDevMultiplier(Conversion.ToHandle(this), out _OutResult_);
                    _Result_.ThrowIfError();
                    return _OutResult_;
                }
            }

            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    {
                        _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Set_LowStdDevMultiplier(Conversion.ToHandle(this), value);
                    }
                    _Result_.ThrowIfError();
                }
            }
        }

        /// <summary>
        /// A double paired with SfLowTailFraction. The wrapper does no clamping, so values outside
        /// any expected range reach the native setter unchanged.
        /// </summary>
        public double LowTailFraction
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    double _OutResult_;
                    _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Get_LowTailFraction(Conversion.ToHandle(this), out _OutResult_);
                    _Result_.ThrowIfError();
                    return _OutResult_;
                }
            }

            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    {
                        _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Set_LowTailFraction(Conversion.ToHandle(this), value);
                    }
                    _Result_.ThrowIfError();
                }
            }
        }

        /// <summary>
        /// A double paired with SfMaxRangeMultiplier, the flag at the highest bit (1024).
        /// </summary>
        public double MaxRangeMultiplier
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    double _OutResult_;
                    _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Get_MaxRangeMultiplier(Conversion.ToHandle(this), out _OutResult_);
                    _Result_.ThrowIfError();
                    return _OutResult_;
                }
            }

            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    {
                        _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Set_MaxRangeMultiplier(Conversion.ToHandle(this), value);
                    }
                    _Result_.ThrowIfError();
                }
            }
        }

        /// <summary>
        /// A double paired with SfOutput1Fraction and forwarded to the native getter and setter of
        /// the same name.
        /// </summary>
        public double Output1Fraction
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    double _OutResult_;
                    _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Get_Output1Fraction(Conversion.ToHandle(this), out _OutResult_);
                    _Result_.ThrowIfError();
                    return _OutResult_;
                }
            }

            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    {
                        _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Set_Output1Fraction(Conversion.ToHandle(this), value);
                    }
                    _Result_.ThrowIfError();
                }
            }
        }

        /// <summary>
        /// A double paired with SfOutput2Fraction. It is stored independently of Output1Fraction,
        /// and this wrapper imposes no ordering between the two.
        /// </summary>
        public double Output2Fraction
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    double _OutResult_;
                    _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Get_Output2Fraction(Conversion.ToHandle(this), out _OutResult_);
                    _Result_.ThrowIfError();
                    return _OutResult_;
                }
            }

            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    {
                        _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Set_Output2Fraction(Conversion.ToHandle(this), value);
                    }
                    _Result_.ThrowIfError();
                }
            }
        }

        /// <summary>
        /// Selects the output range through PixelMapOutputRangeConstants, paired with
        /// SfOutputRange. Like Algorithm, the enum passes through the native call unchanged in both
        /// directions.
        /// </summary>
        public PixelMapOutputRangeConstants OutputRange
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    PixelMapOutputRangeConstants _OutResult_;
                    _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Get_OutputRange(Conversion.ToHandle(this), out _OutResult_);
                    _Result_.ThrowIfError();
                    return _OutResult_;
                }
            }

            set
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    {
                        _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Set_OutputRange(Conversion.ToHandle(this), value);
                    }
                    _Result_.ThrowIfError();
                }
            }
        }

        /// <summary>
        /// Read-only here: the value comes straight from the native object as an Int32. This class
        /// exposes no setter. SuspendChangedEvent and ResumeAndRaiseChangedEvent are the members
        /// here that act on suspension.
        /// </summary>
        public override Int32 ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                    throw new ObjectDisposedException("Handle");
                InstanceData _Result_;
                {
                    Int32 _OutResult_;
                    _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResult_);
                    _Result_.ThrowIfError();
                    return _OutResult_;
                }
            }
        }
        /// <summary>
        /// The counterpart of SuspendChangedEvent. Call it after a batch of property sets, because
        /// resuming and raising happen on the native side. A failing native status is thrown here,
        /// like any other call.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData _Result_;
            _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            _Result_.ThrowIfError();
        }

        /// <summary>
        /// Starts a suspension on the native object. Pair each call with
        /// ResumeAndRaiseChangedEvent; otherwise suspension is never lifted through this wrapper.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData _Result_;
            _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_SuspendChangedEvent_(Conversion.ToHandle(this));
            _Result_.ThrowIfError();
        }

        /// <summary>
        /// The native call returns type metadata as an InstanceData.
        /// Conversion.GetObject&lt;TypeMeta&gt; wraps it in a managed TypeMeta after the status
        /// check.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData _Result_;
            {
                InstanceData _OutResult_;
                _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetObject<TypeMeta>(_OutResult_);
            }
        }

        /// <summary>
        /// Formatting is done natively. The result arrives as an IntPtr and is turned into a
        /// managed string by Conversion.GetString. With a null handle this override throws instead
        /// of returning text.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
                throw new ObjectDisposedException("Handle");
            InstanceData _Result_;
            {
                IntPtr _OutResult_;
                _Result_ = InteropSupport.MivaNix_ImageProcessing_PixelMapComputeParams_ToString_(Conversion.ToHandle(this), out _OutResult_);
                _Result_.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// The hash comes from the native address, not the parameter values. Two wrappers over one
        /// native object hash alike, while two separately constructed objects with equal settings
        /// normally do not.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            // Handle was null-checked just above, so Address is read from a live handle.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Identity is decided by native address. The type pattern rejects null and foreign types
        /// first, and comparing hash codes gives a cheap early reject. Because GetHashCode throws
        /// on a null handle, comparing against a wrapper without a handle throws
        /// ObjectDisposedException rather than returning false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is PixelMapComputeParams other))
                return false;
            if (other.GetHashCode() != GetHashCode())
                return false;
            // Runs only after the hashes match. The address comparison settles the rare case where
            // different addresses give the same hash.
            return other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Traced cases: both null gives a?.Equals(b) null, then b?.Equals(a) null, then true. If
        /// only a is null, b.Equals(null) fails the type pattern and gives false. If a is non-null,
        /// a.Equals(b) decides, and a null b gives false.
        /// </summary>
        public static bool operator ==(PixelMapComputeParams a, PixelMapComputeParams b)
        {
            return a?.Equals(b) ?? b?.Equals(a) ?? true;
        }

        /// <summary>
        /// Defined as the exact negation of ==, so the null handling traced there carries over.
        /// </summary>
        public static bool operator !=(PixelMapComputeParams a, PixelMapComputeParams b)
        {
            return !(a == b);
        }

        private class InteropSupport
        {
#pragma warning disable 649, 169

            /// <summary>
            /// Takes no instance pointer because it creates the object. The new native object comes
            /// back through the out InstanceData that the public constructor wraps.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Construct_")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Construct_(/*out*/ out InstanceData _OutResult_);

            /// <summary>
            /// The Get imports take the instance pointer and return the value through an out
            /// parameter. Enum types such as PixelMapAlgorithmConstants are marshalled as their
            /// underlying integer, so their layout must match the native definition.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Get_Algorithm")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Get_Algorithm(/*in*/ IntPtr instance, /*out*/ out PixelMapAlgorithmConstants _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Get_HighPadFraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Get_HighPadFraction(/*in*/ IntPtr instance, /*out*/ out Double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Get_HighStdDevMultiplier")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Get_HighStdDevMultiplier(/*in*/ IntPtr instance, /*out*/ out Double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Get_HighTailFraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Get_HighTailFraction(/*in*/ IntPtr instance, /*out*/ out Double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Get_LowPadFraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Get_LowPadFraction(/*in*/ IntPtr instance, /*out*/ out Double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Get_LowStdDevMultiplier")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Get_LowStdDevMultiplier(/*in*/ IntPtr instance, /*out*/ out Double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Get_LowTailFraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Get_LowTailFraction(/*in*/ IntPtr instance, /*out*/ out Double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Get_MaxRangeMultiplier")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Get_MaxRangeMultiplier(/*in*/ IntPtr instance, /*out*/ out Double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Get_Output1Fraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Get_Output1Fraction(/*in*/ IntPtr instance, /*out*/ out Double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Get_Output2Fraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Get_Output2Fraction(/*in*/ IntPtr instance, /*out*/ out Double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Get_OutputRange")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Get_OutputRange(/*in*/ IntPtr instance, /*out*/ out PixelMapOutputRangeConstants _OutResult_);

            /// <summary>
            /// Backs the ChangedEventSuspended property, returning the native value as an Int32.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Get_ChangedEventSuspended")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Get_ChangedEventSuspended(/*in*/ IntPtr instance, /*out*/ out Int32 _OutResult_);

            /// <summary>
            /// The Set imports take the instance pointer and the new value by value. They return
            /// only a status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Set_Algorithm")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Set_Algorithm(/*in*/ IntPtr instance, /*in*/ PixelMapAlgorithmConstants newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Set_HighPadFraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Set_HighPadFraction(/*in*/ IntPtr instance, /*in*/ Double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Set_HighStdDevMultiplier")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Set_HighStdDevMultiplier(/*in*/ IntPtr instance, /*in*/ Double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Set_HighTailFraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Set_HighTailFraction(/*in*/ IntPtr instance, /*in*/ Double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Set_LowPadFraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Set_LowPadFraction(/*in*/ IntPtr instance, /*in*/ Double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Set_LowStdDevMultiplier")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Set_LowStdDevMultiplier(/*in*/ IntPtr instance, /*in*/ Double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Set_LowTailFraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Set_LowTailFraction(/*in*/ IntPtr instance, /*in*/ Double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Set_MaxRangeMultiplier")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Set_MaxRangeMultiplier(/*in*/ IntPtr instance, /*in*/ Double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Set_Output1Fraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Set_Output1Fraction(/*in*/ IntPtr instance, /*in*/ Double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Set_Output2Fraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Set_Output2Fraction(/*in*/ IntPtr instance, /*in*/ Double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Set_OutputRange")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Set_OutputRange(/*in*/ IntPtr instance, /*in*/ PixelMapOutputRangeConstants newVal);

            /// <summary>
            /// This import and the next one take only the instance pointer, so success or failure
            /// is reported solely through the returned status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_ResumeAndRaiseChangedEvent_")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_ResumeAndRaiseChangedEvent_(/*in*/ IntPtr instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_SuspendChangedEvent_")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_SuspendChangedEvent_(/*in*/ IntPtr instance);

            /// <summary>
            /// Returns the metadata as an InstanceData that GetTypeMeta converts to TypeMeta.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_GetTypeMeta_const_")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_GetTypeMeta_const_(/*in*/ IntPtr instance, /*out*/ out InstanceData _OutResult_);

            /// <summary>
            /// Returns the text as an IntPtr, which ToString passes to Conversion.GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_ToString_")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_ToString_(/*in*/ IntPtr instance, /*out*/ out IntPtr _OutResult_);

            /// <summary>
            /// The Member_Get imports take no instance pointer, so each reads a class-level value
            /// rather than per-object state. Each one returns an Int64, the same width as the
            /// managed Sf constants.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfAlgorithm")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfAlgorithm(/*out*/ out Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfLowTailFraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfLowTailFraction(/*out*/ out Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfHighTailFraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfHighTailFraction(/*out*/ out Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfLowStdDevMultiplier")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfLowStdDevMultiplier(/*out*/ out Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfHighStdDevMultiplier")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfHighStdDevMultiplier(/*out*/ out Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfLowPadFraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfLowPadFraction(/*out*/ out Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfHighPadFraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfHighPadFraction(/*out*/ out Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfOutput1Fraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfOutput1Fraction(/*out*/ out Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfOutput2Fraction")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfOutput2Fraction(/*out*/ out Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfOutputRange")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfOutputRange(/*out*/ out Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfMaxRangeMultiplier")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_Member_Get_SfMaxRangeMultiplier(/*out*/ out Int64 _OutResult_);

            /// <summary>
            /// Registers a native callback for one subscriber id. The delegate is marshalled as a
            /// function pointer, and releaseGCHandle is passed through to native code alongside it.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_ChangedEvent_Subscribe")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_ChangedEvent_Subscribe(/*in*/ IntPtr instance, /*in*/ Int64 subscriberId, 
                /*in*/ PixelMapComputeParamsChangedEventCallback callback, /*in*/ IntPtr releaseGCHandle);

            /// <summary>
            /// Removes the registration identified by subscriberId, which must be the id used in
            /// the matching Subscribe call.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_PixelMapComputeParams_ChangedEvent_Unsubscribe")]
            public extern static InstanceData MivaNix_ImageProcessing_PixelMapComputeParams_ChangedEvent_Unsubscribe(/*in*/ IntPtr instance, /*in*/ Int64 subscriberId);

            /// <summary>
            /// Serves as the type argument to EventManager.Subscribe in the Changed event. It
            /// bridges native change callbacks to managed handlers through the inherited Raise, and
            /// its overrides forward registration to the two imports above.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate stays reachable as long as this handler object
                /// lives. Native code calls through the marshalled pointer, and a delegate
                /// collected by the garbage collector would leave that pointer dangling.
                /// </summary>
                PixelMapComputeParamsChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Built once per handler instance. On each native callback, sender is
                    // converted to a plain Object and arg0 to ChangedEventArgs before Raise
                    // dispatches them to managed subscribers.
                    callback = (sender, arg0) => Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                }
                /// <summary>
                /// Passes the stored callback, not a new delegate, so the pointer given to native
                /// code is the one the field keeps alive. A failing status is thrown to the caller
                /// of the event's add accessor.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData _Result_;
                    _Result_ = MivaNix_ImageProcessing_PixelMapComputeParams_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _Result_.ThrowIfError();
                }

                /// <summary>
                /// Forwards the owner pointer and subscriber id to the native unsubscribe. A
                /// failing status surfaces from the event's remove accessor.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    InstanceData _Result_;
                    _Result_ = MivaNix_ImageProcessing_PixelMapComputeParams_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    _Result_.ThrowIfError();
                }
            }

#pragma warning restore 649, 169

            /// <summary>
            /// Must match the native callback signature exactly, because native code calls through
            /// this delegate. Changing a parameter type, its order or the Out attribute would
            /// change how arguments are marshalled on each callback.
            /// </summary>
            public delegate void PixelMapComputeParamsChangedEventCallback(InstanceData sender, /*out*/ [System.Runtime.InteropServices.Out] InstanceData arg0);
        }
    }
}
