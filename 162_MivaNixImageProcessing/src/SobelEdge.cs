/*
 * Wraps a native Sobel edge-detection tool in a managed object that holds only a handle to the
 * native instance. Each property and method first checks that the handle is present. It then calls
 * a matching native entry point in the nested InteropSupport class, passing the handle's address,
 * and turns the returned error record into an exception before any output value is used.
 * Parameters live in the native object, so each getter reads them back on every call instead of
 * caching them. A typical sequence is: construct, set modes and thresholds, optionally subscribe
 * to Changed or wrap several edits in SuspendChangedEvent and ResumeAndRaiseChangedEvent, then
 * call Execute with an image and a region.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.ImageProcessing
{
    /// <summary>
    /// The only managed state is the interop handle, so copying a reference to this object shares
    /// one native tool and its settings. The Sf constants below are the distinct powers of two from
    /// 1 to 128, so each takes its own bit and they can be combined with OR and tested with AND.
    /// For example, SfHysteresisThresholdLow | SfHysteresisThresholdHigh is 16 | 32 = 48, and 48
    /// &amp; SfPostProcessMode is 0.
    /// </summary>
    public sealed class SobelEdge :
        ChangedEventShareableBase,
        IObject
    {

        /// <summary>
        /// Handle to the native tool instance. A null value is treated everywhere as a disposed
        /// object and makes the members throw ObjectDisposedException. The internal constructor
        /// stores whatever it is given, so a null handle passed there fails only on first use.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Region computation mode
        /// </summary>
        public const long SfRegionMode = 1L;

        /// <summary>
        /// Magnitude scale factor
        /// </summary>
        public const long SfMagnitudeScale = 2L;

        /// <summary>
        /// How to process the edges
        /// </summary>
        public const long SfPostProcessMode = 4L;

        /// <summary>
        /// Threshold for peak detect mode
        /// </summary>
        public const long SfPeakDetectThreshold = 8L;

        /// <summary>
        /// Low threshold for hysteresis method
        /// </summary>
        public const long SfHysteresisThresholdLow = 16L;

        /// <summary>
        /// High threshold for hysteresis method
        /// </summary>
        public const long SfHysteresisThresholdHigh = 32L;

        /// <summary>
        /// Pel value for survivor pels
        /// </summary>
        public const long SfHysteresisSurvivorPelValue = 64L;

        /// <summary>
        /// Pel value for non-survivor pels
        /// </summary>
        public const long SfHysteresisNonSurvivorPelValue = 128L;

        /// <summary>
        /// Returns the field unchanged, so the null checks on the field and the calls that pass
        /// Handle.Address refer to the same object.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Constructs a SobelEdge tool
        /// </summary>
        public SobelEdge()
        {
            // The native constructor reports failure through its return value and delivers the new
            // instance through the out parameter, so both must be read.
            Cognex.Rbbt.Interop.InstanceData errorData;
            errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_Construct_( out Cognex.Rbbt.Interop.InstanceData _outResult );
            // Checked before the out value is wrapped, so a failed native construction throws out
            // of the constructor and the caller never receives an instance.
            errorData.ThrowIfError();
            // The wrapper keeps this handle for its lifetime, and every later call sends its
            // address back to the native side.
            _interopHandle = new InteropHandle(_outResult);
        }
        /// <summary>
        /// Wraps an existing native instance without creating one. No native call is made and the
        /// handle is not checked, unlike the public constructor.
        /// </summary>
        internal SobelEdge(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Raised when  parameters change.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            // Registers the handler with the shared event manager, giving the ChangedEvent adapter
            // type so native notifications can be turned into managed Raise calls.
            add
            {
                if (_interopHandle == null)
                {
                        throw new ObjectDisposedException("Handle");
                }
                // Subscriber id 0 is used here and in remove; the two must stay identical or
                // handlers can no longer be removed.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs,SobelEdge.InteropSupport.ChangedEvent >(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                        throw new ObjectDisposedException("Handle");
                }
                // Identifies the registration by the same handle and subscriber id 0 that add
                // used, together with the handler itself.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }

        /// <summary>
        /// Region computation mode
        /// </summary>
        public RegionModeConstants RegionMode
        {
            // Every getter follows the same steps: guard the handle, call the native getter with
            // an out value, and check the error record. The out value is returned only after that
            // check, so a failed read throws instead of yielding whatever the out parameter holds.
            get
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                Cognex.Rbbt.Interop.InstanceData errorData;
                errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_Get_RegionMode(Handle.Address, out RegionModeConstants _outResult);
                errorData.ThrowIfError();
                return _outResult;
            }
            set
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                // If the native side reports an error for the new value, the exception is raised
                // from this assignment, and the caller sees it at the point of the set.
                InteropSupport.MivaNix_ImageProcessing_SobelEdge_Set_RegionMode(Handle.Address, value).ThrowIfError();
            }
        }

        /// <summary>
        /// Magnitude scale factor
        /// </summary>
        public double MagnitudeScale
        {
            // Marshaled as a plain double in both directions; managed code does no scaling or
            // rounding of its own.
            get
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                Cognex.Rbbt.Interop.InstanceData errorData;
                errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_Get_MagnitudeScale(Handle.Address, out System.Double _outResult);
                errorData.ThrowIfError();
                return _outResult;
            }
            set
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                // No clamping or validation happens in managed code, so zero, negative or
                // non-finite values reach the native setter exactly as given.
                InteropSupport.MivaNix_ImageProcessing_SobelEdge_Set_MagnitudeScale(Handle.Address, value).ThrowIfError();
            }
        }

        /// <summary>
        /// How to process the edges
        /// </summary>
        public SobelEdgePostProcessModeConstants PostProcessMode
        {
            // The enum crosses the boundary as its underlying integer value, so the managed and
            // native definitions must agree on the numbering.
            get
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                Cognex.Rbbt.Interop.InstanceData errorData;
                errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_Get_PostProcessMode(Handle.Address, out SobelEdgePostProcessModeConstants _outResult);
                errorData.ThrowIfError();
                return _outResult;
            }
            set
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                // Any integer cast to the enum type is forwarded as is; rejecting values outside
                // the defined members is left to the native setter's error record.
                InteropSupport.MivaNix_ImageProcessing_SobelEdge_Set_PostProcessMode(Handle.Address, value).ThrowIfError();
            }
        }

        /// <summary>
        /// Threshold for peak detect mode
        /// </summary>
        public System.Int32 PeakDetectThreshold
        {
            // Managed code stores this threshold whatever PostProcessMode currently is; there is
            // no coupling between the two properties on this side.
            get
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                Cognex.Rbbt.Interop.InstanceData errorData;
                errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_Get_PeakDetectThreshold(Handle.Address, out System.Int32 _outResult);
                errorData.ThrowIfError();
                return _outResult;
            }
            set
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                InteropSupport.MivaNix_ImageProcessing_SobelEdge_Set_PeakDetectThreshold(Handle.Address, value).ThrowIfError();
            }
        }

        /// <summary>
        /// Low threshold for hysteresis method
        /// </summary>
        public System.Int32 HysteresisThresholdLow
        {
            // Low and high are set by separate native calls. Assigning them one after the other
            // passes through an intermediate pair: moving from (10, 20) to (30, 40) by setting low
            // first briefly gives (30, 20). SetHysteresisThresholds sends both at once.
            get
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                Cognex.Rbbt.Interop.InstanceData errorData;
                errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_Get_HysteresisThresholdLow(Handle.Address, out System.Int32 _outResult);
                errorData.ThrowIfError();
                return _outResult;
            }
            set
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                // No comparison with the high threshold happens in managed code. Only an error
                // reported by the native setter can stop the assignment.
                InteropSupport.MivaNix_ImageProcessing_SobelEdge_Set_HysteresisThresholdLow(Handle.Address, value).ThrowIfError();
            }
        }

        /// <summary>
        /// High threshold for hysteresis method
        /// </summary>
        public System.Int32 HysteresisThresholdHigh
        {
            // Mirrors HysteresisThresholdLow; to change both without an intermediate pair, use
            // SetHysteresisThresholds instead of two assignments.
            get
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                Cognex.Rbbt.Interop.InstanceData errorData;
                errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_Get_HysteresisThresholdHigh(Handle.Address, out System.Int32 _outResult);
                errorData.ThrowIfError();
                return _outResult;
            }
            set
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                InteropSupport.MivaNix_ImageProcessing_SobelEdge_Set_HysteresisThresholdHigh(Handle.Address, value).ThrowIfError();
            }
        }

        /// <summary>
        /// Pel value for survivor pels
        /// </summary>
        public System.Int32 HysteresisSurvivorPelValue
        {
            // Passed through as a full Int32 with no narrowing or range check on the managed side.
            get
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                Cognex.Rbbt.Interop.InstanceData errorData;
                errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_Get_HysteresisSurvivorPelValue(Handle.Address, out System.Int32 _outResult);
                errorData.ThrowIfError();
                return _outResult;
            }
            set
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                InteropSupport.MivaNix_ImageProcessing_SobelEdge_Set_HysteresisSurvivorPelValue(Handle.Address, value).ThrowIfError();
            }
        }

        /// <summary>
        /// Pel value for non-survivor pels
        /// </summary>
        public System.Int32 HysteresisNonSurvivorPelValue
        {
            // Same pattern as the survivor value: read and written as a full Int32 with errors
            // surfaced only from the native record.
            get
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                Cognex.Rbbt.Interop.InstanceData errorData;
                errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_Get_HysteresisNonSurvivorPelValue(Handle.Address, out System.Int32 _outResult);
                errorData.ThrowIfError();
                return _outResult;
            }
            set
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                InteropSupport.MivaNix_ImageProcessing_SobelEdge_Set_HysteresisNonSurvivorPelValue(Handle.Address, value).ThrowIfError();
            }
        }

        /// <summary>
        /// Number of pending changes notifications.
        /// </summary>
        public override System.Int32 ChangedEventSuspended
        {
            // Read-only here, with no setter. The count is kept in the native object, so every
            // managed wrapper around the same instance reads the same value.
            get
            {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                Cognex.Rbbt.Interop.InstanceData errorData;
                errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_Get_ChangedEventSuspended(Handle.Address, out System.Int32 _outResult);
                errorData.ThrowIfError();
                return _outResult;
            }
        }

        /// <summary>
        /// Sets the two hysteresis thresholds at once
        /// </summary>
        public void SetHysteresisThresholds(System.Int32 newLow, System.Int32 newHigh)
        {
                    // Guarded like every other member, so calling this on a wrapper with a null
                    // handle throws before any native call.
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                // Both values travel in one native call, which avoids the intermediate pair that
                // two separate property assignments would pass through.
                InteropSupport.MivaNix_ImageProcessing_SobelEdge_SetHysteresisThresholds_0_int32_t_1_int32_t(Handle.Address, newLow, newHigh).ThrowIfError();
        }

        /// <summary>
        /// Executes Sobel Edge Detection.
        /// </summary>
        public SobelEdgeResult Execute(Image8Grey inputImage, MivaNix.IRegion region)
        {
                    // Uses the parameters as they are stored in the native object at the moment of
                    // the call, including any changes made while change events are suspended.
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                Cognex.Rbbt.Interop.InstanceData errorData;
                // Image and region are converted to native handles, and only their addresses cross
                // the boundary. The result comes back as an instance record through the out
                // parameter.
                errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_Execute_0_const_MivaNix_Image8Grey_ref__1_const_MivaNix_IRegion_ptr_(Handle.Address, Conversion.ToHandle(inputImage), Conversion.ToHandle(region), out Cognex.Rbbt.Interop.InstanceData _outResult);
                errorData.ThrowIfError();
                // Wraps the returned record as a managed SobelEdgeResult. This runs only after the
                // error check, so a failed run throws instead of returning a wrapper around an
                // unset record.
                return Conversion.GetObject<SobelEdgeResult>(_outResult);
        }

        /// <summary>
        /// Allow per-parameter change events to resume and raise an event if any parameters changed while suspended.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
                    // Pair this with SuspendChangedEvent around a batch of edits, for example
                    // setting RegionMode, MagnitudeScale and both thresholds between the two
                    // calls.
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                InteropSupport.MivaNix_ImageProcessing_SobelEdge_ResumeAndRaiseChangedEvent_(Handle.Address).ThrowIfError();
        }

        /// <summary>
        /// Suspend per-parameter change events.
        /// </summary>
        public override void SuspendChangedEvent()
        {
                    // Suspension state lives in the native object, so it also affects handlers
                    // attached through any other wrapper with the same address.
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                InteropSupport.MivaNix_ImageProcessing_SobelEdge_SuspendChangedEvent_(Handle.Address).ThrowIfError();
        }

        /// <summary>
        /// Returns a TypeMeta object representing type of this object.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
                    // Returns a wrapper around native type metadata rather than a .NET Type, built
                    // from the record the native call hands back.
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                Cognex.Rbbt.Interop.InstanceData errorData;
                errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_GetTypeMeta_const_(Handle.Address, out Cognex.Rbbt.Interop.InstanceData _outResult);
                errorData.ThrowIfError();
                return Conversion.GetObject<TypeMeta>(_outResult);
        }

        /// <summary>
        /// Text comes from the native object, and the returned pointer is converted to a managed
        /// string by Conversion.GetString. Unlike the default object.ToString, this throws when the
        /// handle is null.
        /// </summary>
        public override string ToString()
        {
                    if (_interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }
                Cognex.Rbbt.Interop.InstanceData errorData;
                errorData = InteropSupport.MivaNix_ImageProcessing_SobelEdge_ToString_(Handle.Address, out System.IntPtr _outResult);
                errorData.ThrowIfError();
                return Conversion.GetString(_outResult);
        }

        /// <summary>
        /// The hash depends only on the native address. It stays the same while the handle is held
        /// and matches for any two wrappers of the same instance, which keeps it consistent with
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Two wrappers are equal when they point at the same native address. Parameter values are
        /// never compared, so two separately constructed tools with identical settings are not
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null and objects of other types fail the pattern match and return false before any
            // handle is touched.
            if (!(obj is SobelEdge other))
                return false;
            // Both sides call GetHashCode, so comparing with a wrapper whose handle is null throws
            // ObjectDisposedException instead of returning false. The hash comparison is a quick
            // reject, and the address comparison decides.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// The casts to object compare references directly, so the null checks do not call this
        /// operator again and recurse.
        /// </summary>
        public static bool operator ==(SobelEdge a, SobelEdge b)
        {
            // Two nulls are equal, and a null left side against a non-null right side is unequal.
            if ((object)a == null)
                return ((object)b == null);
            // A null right side reaches Equals and fails its type test, so a non-null left against
            // null gives false.
            return a.Equals(b);
        }

        public static bool operator !=(SobelEdge a, SobelEdge b)
        {
            // Defined as the exact negation of ==, so the null rules and address comparison above
            // apply unchanged.
            return !(a == b);
        }

        /// <summary>
        /// Holds the native entry points. Each returns an error record that callers turn into
        /// exceptions with ThrowIfError, and instance-level functions take the native address as
        /// their first argument.
        /// </summary>
        private class InteropSupport
        {
        
            /// <summary>
            /// Takes no instance argument, since none exists yet, and returns the new instance
            /// record through its out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Construct_" )]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Get_RegionMode")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Get_RegionMode(System.IntPtr instance, out RegionModeConstants _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Get_MagnitudeScale")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Get_MagnitudeScale(System.IntPtr instance, out System.Double _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Get_PostProcessMode")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Get_PostProcessMode(System.IntPtr instance, out SobelEdgePostProcessModeConstants _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Get_PeakDetectThreshold")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Get_PeakDetectThreshold(System.IntPtr instance, out System.Int32 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Get_HysteresisThresholdLow")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Get_HysteresisThresholdLow(System.IntPtr instance, out System.Int32 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Get_HysteresisThresholdHigh")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Get_HysteresisThresholdHigh(System.IntPtr instance, out System.Int32 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Get_HysteresisSurvivorPelValue")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Get_HysteresisSurvivorPelValue(System.IntPtr instance, out System.Int32 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Get_HysteresisNonSurvivorPelValue")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Get_HysteresisNonSurvivorPelValue(System.IntPtr instance, out System.Int32 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Get_ChangedEventSuspended")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Get_ChangedEventSuspended(System.IntPtr instance, out System.Int32 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Set_RegionMode")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Set_RegionMode(System.IntPtr instance, RegionModeConstants newVal);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Set_MagnitudeScale")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Set_MagnitudeScale(System.IntPtr instance, System.Double newVal);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Set_PostProcessMode")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Set_PostProcessMode(System.IntPtr instance, SobelEdgePostProcessModeConstants newVal);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Set_PeakDetectThreshold")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Set_PeakDetectThreshold(System.IntPtr instance, System.Int32 newVal);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Set_HysteresisThresholdLow")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Set_HysteresisThresholdLow(System.IntPtr instance, System.Int32 newVal);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Set_HysteresisThresholdHigh")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Set_HysteresisThresholdHigh(System.IntPtr instance, System.Int32 newVal);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Set_HysteresisSurvivorPelValue")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Set_HysteresisSurvivorPelValue(System.IntPtr instance, System.Int32 newVal);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Set_HysteresisNonSurvivorPelValue")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Set_HysteresisNonSurvivorPelValue(System.IntPtr instance, System.Int32 newVal);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_SetHysteresisThresholds_0_int32_t_1_int32_t" )]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_SetHysteresisThresholds_0_int32_t_1_int32_t(System.IntPtr instance, System.Int32 newLow, System.Int32 newHigh);
        
            /// <summary>
            /// The entry point name encodes the native parameter list. If either side is renamed,
            /// the symbol is no longer found, and the failure appears when the method is first
            /// called.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Execute_0_const_MivaNix_Image8Grey_ref__1_const_MivaNix_IRegion_ptr_" )]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Execute_0_const_MivaNix_Image8Grey_ref__1_const_MivaNix_IRegion_ptr_(System.IntPtr instance, System.IntPtr inputImage, System.IntPtr region, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_ResumeAndRaiseChangedEvent_" )]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_SuspendChangedEvent_" )]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_SuspendChangedEvent_(System.IntPtr instance);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_GetTypeMeta_const_" )]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_ToString_" )]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Member_Get_SfRegionMode")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Member_Get_SfRegionMode(out System.Int64 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Member_Get_SfMagnitudeScale")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Member_Get_SfMagnitudeScale(out System.Int64 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Member_Get_SfPostProcessMode")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Member_Get_SfPostProcessMode(out System.Int64 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Member_Get_SfPeakDetectThreshold")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Member_Get_SfPeakDetectThreshold(out System.Int64 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Member_Get_SfHysteresisThresholdLow")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Member_Get_SfHysteresisThresholdLow(out System.Int64 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Member_Get_SfHysteresisThresholdHigh")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Member_Get_SfHysteresisThresholdHigh(out System.Int64 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Member_Get_SfHysteresisSurvivorPelValue")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Member_Get_SfHysteresisSurvivorPelValue(out System.Int64 _OutResult_);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdge_Member_Get_SfHysteresisNonSurvivorPelValue")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_Member_Get_SfHysteresisNonSurvivorPelValue(out System.Int64 _OutResult_);
        
            /// <summary>
            /// With no EntryPoint given, the method name itself is the exported symbol that is
            /// looked up.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, SobelEdgeChangedEventCallback callback, System.IntPtr releaseGCHandle);
        
            [System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern  Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdge_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        
            /// <summary>
            /// Adapter type passed to the event manager as a type argument in the Changed
            /// accessors. It turns native callbacks into managed Raise calls and performs the
            /// native subscribe and unsubscribe.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate stays reachable for as long as this adapter is.
                /// A delegate handed to native code must not be collected while native code may
                /// still call it.
                /// </summary>
                private SobelEdgeChangedEventCallback callback;
                public ChangedEvent() : base()
                {
                	// Built once per adapter, so every Subscribe call from this instance passes
                	// the same delegate.
                	callback = new SobelEdgeChangedEventCallback( delegate ( Cognex.Rbbt.Interop.InstanceData sender,Cognex.Rbbt.Interop.InstanceData arg0 )
                {
                    // Both native records are converted to managed objects before handlers run;
                    // the sender is delivered as a plain object.
                    Raise( Conversion.GetObject<object>( sender ), Conversion.GetObject<ChangedEventArgs>( arg0 ) );
                }
                );
                }
            	/// <summary>
            	/// The release function pointer comes from the base class and is forwarded
            	/// untouched together with the callback and subscriber id.
            	/// </summary>
            	protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
            	{
            	    MivaNix_ImageProcessing_SobelEdge_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
            	}
            	/// <summary>
            	/// Errors from the native unsubscribe are thrown back to whatever invoked this
            	/// override rather than being ignored.
            	/// </summary>
            	protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
            	{
            	    MivaNix_ImageProcessing_SobelEdge_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            	}
            }
        
            /// <summary>
            /// The signature must match what the native side invokes: two instance records, the
            /// sender and the event arguments.
            /// </summary>
            public delegate void SobelEdgeChangedEventCallback (Cognex.Rbbt.Interop.InstanceData sender,[Out]Cognex.Rbbt.Interop.InstanceData arg0);
        
        }
    }
}
