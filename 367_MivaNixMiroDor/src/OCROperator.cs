/*
 * Wraps a natively implemented OCR operator in a managed class, forwarding each property accessor,
 * the Changed event and most methods to a function imported from a native library along with this
 * instance's handle. Each native call returns an InstanceData status that goes through
 * ThrowIfError before any out value is converted, so a failed call ends in an exception and no
 * result is read. Objects cross the boundary as handles through Conversion.ToHandle and
 * Conversion.GetObject, while numbers, booleans and enums pass directly. Native-backed members
 * check Handle first and throw ObjectDisposedException when it is null. Equality and hashing go by
 * the native handle address.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.MiroDor
{
    public sealed partial class OCROperator : ChangedEventShareableBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The only state the wrapper keeps. Handle exposes it, and each member's native call gets
        /// its instance pointer from this object through Conversion.ToHandle(this). A null value
        /// here is what the ObjectDisposedException checks detect.
        /// </summary>
        internal Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        public OCROperator() 
        {
            // Construct_ writes the new native instance into resultValue and returns a status. The
            // status is checked before the handle is wrapped, so if construction fails the
            // exception leaves the constructor and no object is produced.
            InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Construct_(out var resultValue);
            result.ThrowIfError();
            _interopHandle = new InteropHandle(resultValue);
        }

        /// <summary>
        /// Adopts an existing handle as given, with no native call and no null check. A null handle
        /// therefore gives an object whose native-backed members throw ObjectDisposedException.
        /// </summary>
        internal OCROperator(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Both accessors delegate to EventManager and key the registration by this instance's
        /// Handle plus the value 0. Both check the handle first, so subscribing or unsubscribing on
        /// a disposed wrapper throws instead of reaching EventManager.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // The second type argument names the nested ChangedEvent class, which holds the
                // managed callback that native code invokes. Remove passes the same Handle and 0,
                // so a removal is addressed the same way as its registration.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }

            remove
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Each value is a distinct power of two from 1 to 512, so the ten flags occupy separate
        /// bits and can be combined. For example, SfRegion | SfRegionMode is 4 + 8 = 12, and 12
        /// &amp; SfTrained is 0. InteropSupport declares Member_Get_ entry points with the same
        /// names that return Int64, matching the long type used here.
        /// </summary>
        public const long SfCharacterWidth = 1L;
        public const long SfCharacterHeight = 2L;
        public const long SfRegion = 4L;
        public const long SfRegionMode = 8L;
        public const long SfTrained = 16L;
        public const long SfFieldingMode = 32L;
        public const long SfBasicFielding = 64L;
        public const long SfAdvancedFielding = 128L;
        public const long SfModelHealth = 256L;
        public const long SfTrainingResults = 512L;
    }

    partial class OCROperator
    {
        /// <summary>
        /// Holds one static extern per native entry point, all in the same library. Each returns an
        /// InstanceData status and hands values back through out parameters, and instances travel
        /// as IntPtr. The two Execute overloads bind to two distinct exported symbols, so overloads
        /// are told apart by entry-point name rather than by managed signature.
        /// </summary>
        private class InteropSupport
        {
            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Construct_(out InstanceData _OutResult_);

            /// <summary>
            /// UnmanagedType.I1 marshals the bool as one byte. The default bool marshalling uses
            /// four bytes, so the attribute fixes the width the native side is expected to write.
            /// </summary>
            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Get_Trained(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Get_ModelHealth(IntPtr instance, out double _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Get_CharacterWidth(IntPtr instance, out int _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Get_CharacterHeight(IntPtr instance, out int _OutResult_);

            /// <summary>
            /// Enums are marshalled by their underlying integer value. Changing the underlying type
            /// of RegionModeConstants or OCRFieldingMode changes the width passed across this
            /// boundary.
            /// </summary>
            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Get_RegionMode(IntPtr instance, out RegionModeConstants _OutResult_);

            /// <summary>
            /// Object-valued results come back as InstanceData. The property getters turn them into
            /// managed objects with Conversion.GetObject rather than using them directly.
            /// </summary>
            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Get_Region(IntPtr instance, out InstanceData _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Get_TrainingResults(IntPtr instance, out InstanceData _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Get_FieldingMode(IntPtr instance, out OCRFieldingMode _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Get_BasicFielding(IntPtr instance, out InstanceData _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Get_AdvancedFielding(IntPtr instance, out InstanceData _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Get_TrainingDatabase(IntPtr instance, out InstanceData _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Set_CharacterWidth(IntPtr instance, int value);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Set_CharacterHeight(IntPtr instance, int value);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Set_RegionMode(IntPtr instance, RegionModeConstants value);

            /// <summary>
            /// Object arguments arrive as raw IntPtr values produced by Conversion.ToHandle on the
            /// managed wrapper passed to the setter.
            /// </summary>
            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Set_Region(IntPtr instance, IntPtr value);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Set_FieldingMode(IntPtr instance, OCRFieldingMode value);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Set_BasicFielding(IntPtr instance, IntPtr value);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Set_AdvancedFielding(IntPtr instance, IntPtr value);

            /// <summary>
            /// This overload takes an extra region pointer after the image. The one-argument
            /// Execute uses the separate entry point below rather than passing a placeholder
            /// region.
            /// </summary>
            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_const_(IntPtr instance, IntPtr image, IntPtr inputRegion, out InstanceData _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Execute_0_const_MivaNix_IImage_ref_const_(IntPtr instance, IntPtr image, out InstanceData _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_ExecutePretrained_0_const_MivaNix_IImage_ref_const_(IntPtr instance, IntPtr image, out InstanceData _OutResult_);

            /// <summary>
            /// Train_ and ClearCache_ return only a status, with no out value.
            /// </summary>
            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Train_(IntPtr instance);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_ClearCache_(IntPtr instance);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_SortCharacters_0_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignmentCollection_(IntPtr instance, IntPtr assignments, out InstanceData _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_SuspendChangedEvent_(IntPtr instance);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Unlike the other results, the string comes back as a plain IntPtr, which ToString
            /// reads with Conversion.GetString.
            /// </summary>
            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_ToString_(IntPtr instance, out IntPtr _OutResult_);

            /// <summary>
            /// The Member_Get_ functions take no instance pointer. Each writes a single Int64 and
            /// needs no object to exist.
            /// </summary>
            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Member_Get_SfCharacterWidth(out Int64 _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Member_Get_SfCharacterHeight(out Int64 _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Member_Get_SfRegion(out Int64 _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Member_Get_SfRegionMode(out Int64 _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Member_Get_SfTrained(out Int64 _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Member_Get_SfFieldingMode(out Int64 _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Member_Get_SfBasicFielding(out Int64 _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Member_Get_SfAdvancedFielding(out Int64 _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Member_Get_SfModelHealth(out Int64 _OutResult_);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_Member_Get_SfTrainingResults(out Int64 _OutResult_);

            /// <summary>
            /// The subscriber id, the callback delegate and the release function pointer come from
            /// ChangedEvent.Subscribe. Unsubscribe needs only the instance and the id, so the id
            /// must match the one used at subscription.
            /// </summary>
            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, OCROperatorChangedEventCallback callback, IntPtr releaseGCHandle);

            [ DllImport("MivaNix.DraraRex.ffi.dll") ]
            public static extern InstanceData MivaNix_MiroDor_OCROperator_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            /// <summary>
            /// Bridges the native Changed notification to managed handlers. The base
            /// InteropEventHandler decides when Subscribe and Unsubscribe run, and this class
            /// supplies only the native calls and the conversion of callback arguments.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this
                /// ChangedEvent instance lives. This matters because the native side keeps only the
                /// function pointer marshalled from it.
                /// </summary>
                private OCROperatorChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Each native callback converts the raw sender and argument through
                    // Conversion.GetObject and hands them to Raise. The sender is typed only as
                    // object, so handlers receive it without a cast to OCROperator.
                    callback = (sender, arg0) =>
                    {
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// The same stored callback is passed on every subscription. releaseGCHandleFP is
                /// forwarded unchanged, and a failing status throws out of the subscription.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_MiroDor_OCROperator_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_MiroDor_OCROperator_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Signature the native side calls back with. Both parameters are raw InstanceData, and
            /// [Out] marks arg0 for output marshalling.
            /// </summary>
            public delegate void OCROperatorChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
        }
    }

    public sealed partial class OCROperator
    {
        /// <summary>
        /// Read-only. The value is fetched from native code on every access, with no managed
        /// caching.
        /// </summary>
        public bool Trained
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                // Conversion.ToHandle(this) supplies the native instance pointer. resultValue is
                // read only after ThrowIfError has passed.
                InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Get_Trained(Conversion.ToHandle(this), out var resultValue);
                result.ThrowIfError();
                return (bool)resultValue;
            }
        }

        /// <summary>
        /// Read-only double, re-read from the native instance on each get.
        /// </summary>
        public double ModelHealth
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Get_ModelHealth(Conversion.ToHandle(this), out var resultValue);
                result.ThrowIfError();
                return (double)resultValue;
            }
        }

        /// <summary>
        /// The setter passes value to native code unchanged, with no managed range check. Zero or
        /// negative widths reach the native call, and only its returned status can reject them.
        /// </summary>
        public int CharacterWidth
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Get_CharacterWidth(Conversion.ToHandle(this), out var resultValue);
                result.ThrowIfError();
                return (int)resultValue;
            }

            set 
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_MiroDor_OCROperator_Set_CharacterWidth(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Same pattern as CharacterWidth: values reach native code unchecked, and rejection can
        /// come only through the status.
        /// </summary>
        public int CharacterHeight
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Get_CharacterHeight(Conversion.ToHandle(this), out var resultValue);
                result.ThrowIfError();
                return (int)resultValue;
            }

            set 
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_MiroDor_OCROperator_Set_CharacterHeight(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// The enum crosses the boundary by its integer value in both directions, and the getter
        /// casts the out value back to RegionModeConstants.
        /// </summary>
        public RegionModeConstants RegionMode
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Get_RegionMode(Conversion.ToHandle(this), out var resultValue);
                result.ThrowIfError();
                return (RegionModeConstants)resultValue;
            }

            set 
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_MiroDor_OCROperator_Set_RegionMode(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// The getter converts the returned InstanceData through Conversion.GetObject. The setter
        /// sends Conversion.ToHandle(value), so what a null region means is decided by ToHandle and
        /// the native setter.
        /// </summary>
        public IRegion Region
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Get_Region(Conversion.ToHandle(this), out var resultValue);
                result.ThrowIfError();
                return Conversion.GetObject<IRegion>(resultValue);
            }

            set 
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_MiroDor_OCROperator_Set_Region(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only. The result is converted from InstanceData on each get.
        /// </summary>
        public OCRTrainingResult TrainingResults
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Get_TrainingResults(Conversion.ToHandle(this), out var resultValue);
                result.ThrowIfError();
                return Conversion.GetObject<OCRTrainingResult>(resultValue);
            }
        }

        /// <summary>
        /// Enum property, marshalled by value like RegionMode.
        /// </summary>
        public OCRFieldingMode FieldingMode
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Get_FieldingMode(Conversion.ToHandle(this), out var resultValue);
                result.ThrowIfError();
                return (OCRFieldingMode)resultValue;
            }

            set 
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_MiroDor_OCROperator_Set_FieldingMode(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Object-valued like Region: the getter goes through GetObject and the setter passes
        /// ToHandle(value).
        /// </summary>
        public OCRBasicFielding BasicFielding
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Get_BasicFielding(Conversion.ToHandle(this), out var resultValue);
                result.ThrowIfError();
                return Conversion.GetObject<OCRBasicFielding>(resultValue);
            }

            set 
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_MiroDor_OCROperator_Set_BasicFielding(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Same handle-based get and set pattern as BasicFielding, through its own pair of native
        /// entry points.
        /// </summary>
        public OCRAdvancedFielding AdvancedFielding
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Get_AdvancedFielding(Conversion.ToHandle(this), out var resultValue);
                result.ThrowIfError();
                return Conversion.GetObject<OCRAdvancedFielding>(resultValue);
            }

            set 
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InteropSupport.MivaNix_MiroDor_OCROperator_Set_AdvancedFielding(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only. The database object is obtained through Conversion.GetObject from the native
        /// result.
        /// </summary>
        public MivaNix.ELCore.TrainDataDatabase TrainingDatabase
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Get_TrainingDatabase(Conversion.ToHandle(this), out var resultValue);
                result.ThrowIfError();
                return Conversion.GetObject<MivaNix.ELCore.TrainDataDatabase>(resultValue);
            }
        }

        /// <summary>
        /// Overrides the base class's member with a value read from native code each time, so it
        /// reflects native state rather than anything tracked in managed code.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (Handle == null)
                    throw new ObjectDisposedException("Handle");

                InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var resultValue);
                result.ThrowIfError();
                return (int)resultValue;
            }
        }

        /// <summary>
        /// Passes the handles of this operator, the image and the input region together in one
        /// native call. The result comes back as InstanceData and is converted to OCRResult only
        /// after the status check.
        /// </summary>
        public OCRResult Execute(IImage image, IRegion inputRegion)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IRegion_ptr_const_(Conversion.ToHandle(this), Conversion.ToHandle(image), Conversion.ToHandle(inputRegion), out var resultValue);
            result.ThrowIfError();
            return Conversion.GetObject<OCRResult>(resultValue);
        }

        /// <summary>
        /// Same as the two-argument overload but bound to a separate native symbol that takes no
        /// region.
        /// </summary>
        public OCRResult Execute(IImage image)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Execute_0_const_MivaNix_IImage_ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(image), out var resultValue);
            result.ThrowIfError();
            return Conversion.GetObject<OCRResult>(resultValue);
        }

        /// <summary>
        /// Shares Execute(IImage)'s parameter shape but calls its own native entry point.
        /// </summary>
        public OCRResult ExecutePretrained(IImage image)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_ExecutePretrained_0_const_MivaNix_IImage_ref_const_(Conversion.ToHandle(this), Conversion.ToHandle(image), out var resultValue);
            result.ThrowIfError();
            return Conversion.GetObject<OCRResult>(resultValue);
        }

        /// <summary>
        /// Only a status comes back, and a failure reaches the caller through ThrowIfError. The
        /// trailing return has no effect.
        /// </summary>
        public void Train()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_Train_(Conversion.ToHandle(this));
            result.ThrowIfError();
            return;
        }

        /// <summary>
        /// Status-only native call, handled like Train.
        /// </summary>
        public void ClearCache()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_ClearCache_(Conversion.ToHandle(this));
            result.ThrowIfError();
            return;
        }

        /// <summary>
        /// The input collection goes to native code as a handle. The returned collection is
        /// converted from a separate out value, so callers should use the return value rather than
        /// rely on the argument.
        /// </summary>
        public MivaNix.ELCore.ClassItemToShapeAssignmentCollection SortCharacters(MivaNix.ELCore.ClassItemToShapeAssignmentCollection assignments)
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_SortCharacters_0_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignmentCollection_(Conversion.ToHandle(this), Conversion.ToHandle(assignments), out var resultValue);
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.ELCore.ClassItemToShapeAssignmentCollection>(resultValue);
        }

        /// <summary>
        /// Pairs with SuspendChangedEvent. Both are status-only native calls, and
        /// ChangedEventSuspended reports the state they affect.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            result.ThrowIfError();
            return;
        }

        public override void SuspendChangedEvent()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_SuspendChangedEvent_(Conversion.ToHandle(this));
            result.ThrowIfError();
            return;
        }

        /// <summary>
        /// Fetched from native code and wrapped through GetObject on every call.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() 
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_GetTypeMeta_const_(Conversion.ToHandle(this), out var resultValue);
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(resultValue);
        }

        /// <summary>
        /// Throws ObjectDisposedException on a null handle, so formatting or logging a disposed
        /// instance throws. The native string is read through Conversion.GetString.
        /// </summary>
        public override string ToString() 
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            InstanceData result = InteropSupport.MivaNix_MiroDor_OCROperator_ToString_(Conversion.ToHandle(this), out var resultValue);
            result.ThrowIfError();
            return Conversion.GetString(resultValue);
        }

        /// <summary>
        /// The hash depends only on the native address, so two wrappers around the same native
        /// instance hash equally. It throws once Handle is null.
        /// </summary>
        public override int GetHashCode() 
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality holds only when obj is an OCROperator over the same native handle address, so
        /// two wrappers around the same native instance compare equal and objects of other types
        /// never do. A disposed OCROperator on either side makes this throw
        /// ObjectDisposedException, because GetHashCode throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null obj or an object of another type returns false before any handle is touched,
            // so Equals(null) returns false even when this wrapper is disposed.
            if (!(obj is OCROperator other))
                return false;

            // The hash comparison is a quick first test. Equal addresses always give equal hashes,
            // so the address comparison decides. other.GetHashCode runs first, so a disposed other
            // throws before this wrapper's handle is examined.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// The object casts compare references without calling this operator again, which would
        /// recurse. For example, null == null is true, null == x is false, and x == null calls
        /// x.Equals(null), which returns false.
        /// </summary>
        public static bool operator==(OCROperator a, OCROperator b)
        {
            if ((object)a == null)
                return (object)b == null;

            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the null cases and the exceptions of == carry over
        /// unchanged.
        /// </summary>
        public static bool operator!=(OCROperator a, OCROperator b)
        {
            return !(a == b);
        }
    }
    
}
