/*
 * Declares the native entry points behind ColorMatch and adapts the native change notification
 * into a managed event. Each entry point returns an InstanceData status that the managed wrapper
 * checks with ThrowIfError, while any real result comes back through an out parameter. Instance
 * members take the ColorMatch's native handle as their first argument; the Member_Get_Sf functions
 * take none. ChangedEvent holds the callback delegate that native code invokes, converts its two
 * InstanceData arguments to managed objects, and hands them to the inherited Raise.
 */
using Rbbt = Cognex.Rbbt;
namespace MivaNix.Color
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt.Interop;
    using MivaNix;
    using MivaNix.Color;
    using MivaNix.Meta;

    public sealed partial class ColorMatch
    {
        /// <summary>
        /// Nested and private, so only ColorMatch can call these bindings.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Every DllImport in this class binds to this library name, so renaming the native
            /// library means changing only this constant.
            /// </summary>
            private const string FFIDll = "MivaNix.Color.ffi.dll";

            /// <summary>
            /// The new native instance arrives through the out parameter, and the return value is
            /// only the call's status.
            /// </summary>
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Construct_([Out] out InstanceData _OutResult_);

            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Get_Weight0(/* ColorMatch */ IntPtr instance, [Out] out double _OutResult_);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Get_Weight1(/* ColorMatch */ IntPtr instance, [Out] out double _OutResult_);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Get_Weight2(/* ColorMatch */ IntPtr instance, [Out] out double _OutResult_);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Get_MatchScoreMetricType(/* ColorMatch */ IntPtr instance, [Out] out ColorMatchScoreMetricTypeConstants _OutResult_);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Get_RegionMode(/* ColorMatch */ IntPtr instance, [Out] out RegionModeConstants _OutResult_);
            /// <summary>
            /// I1 marshals the bool as a single byte; without it the marshaller would assume a
            /// four-byte value and could misread the result.
            /// </summary>
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Get_SortResultSetByScores(/* ColorMatch */ IntPtr instance, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// The collection comes back as InstanceData, not a raw pointer, so the wrapper can
            /// turn it into a managed SimpleColorCollection.
            /// </summary>
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Get_ColorCollection(/* ColorMatch */ IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// There is no matching setter; this count can change only through SuspendChangedEvent
            /// and ResumeAndRaiseChangedEvent.
            /// </summary>
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Get_ChangedEventSuspended(/* ColorMatch */ IntPtr instance, [Out] out int _OutResult_);

            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Set_Weight0(/* ColorMatch */ IntPtr instance, double newValue);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Set_Weight1(/* ColorMatch */ IntPtr instance, double newValue);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Set_Weight2(/* ColorMatch */ IntPtr instance, double newValue);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Set_MatchScoreMetricType(/* ColorMatch */ IntPtr instance, ColorMatchScoreMetricTypeConstants newValue);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Set_RegionMode(/* ColorMatch */ IntPtr instance, RegionModeConstants newValue);
            /// <summary>
            /// Same one-byte bool marshalling as the getter, so both directions agree on the native
            /// bool size.
            /// </summary>
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Set_SortResultSetByScores(/* ColorMatch */ IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
            /// <summary>
            /// The collection is passed as a raw native handle, so the native side sees only the
            /// unwrapped object.
            /// </summary>
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Set_ColorCollection(/* ColorMatch */ IntPtr instance, /* SimpleColorCollection */ IntPtr newValue);

            /// <summary>
            /// The image and region are passed as raw native handles, and the result set returns as
            /// InstanceData for managed conversion.
            /// </summary>
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Execute_0_const_MivaNix_Image24PlanarColor_ref__1_const_MivaNix_IRegion_ptr_(/* ColorMatch */ IntPtr instance, /* Image24PlanarColor */ IntPtr inputImage, /* IRegion */ IntPtr region, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// Paired with SuspendChangedEvent below; the resume call also raises the event.
            /// </summary>
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_ResumeAndRaiseChangedEvent_(/* ColorMatch */ IntPtr instance);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_SuspendChangedEvent_(/* ColorMatch */ IntPtr instance);

            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_GetTypeMeta_const_(/* ColorMatch */ IntPtr instance, [Out] out InstanceData _OutResult_);
            /// <summary>
            /// The string arrives as a native pointer that Conversion.GetString turns into a
            /// managed string.
            /// </summary>
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_ToString_(/* ColorMatch */ IntPtr instance, [Out] out IntPtr _OutResult_);

            /// <summary>
            /// These static queries take no instance handle and return a long, matching the type of
            /// the Sf constants on ColorMatch.
            /// </summary>
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Member_Get_SfMatchScoreMetricType([Out] out long _OutResult_);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Member_Get_SfWeight0([Out] out long _OutResult_);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Member_Get_SfWeight1([Out] out long _OutResult_);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Member_Get_SfWeight2([Out] out long _OutResult_);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Member_Get_SfRegionMode([Out] out long _OutResult_);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Member_Get_SfSortResultSetByScores([Out] out long _OutResult_);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_Member_Get_SfColorCollection([Out] out long _OutResult_);

            /// <summary>
            /// The callback delegate is marshalled to a function pointer, and native code may keep
            /// calling it after this call returns. The managed delegate must therefore stay
            /// reachable for as long as the subscription lasts. releaseGCHandle is passed through
            /// unchanged from the event infrastructure.
            /// </summary>
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, ColorMatchChangedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport(FFIDll)]
            public static extern Rbbt.Interop.InstanceData MivaNix_Color_ColorMatch_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            /// <summary>
            /// Native code invokes this delegate with the sender and the event arguments, both as
            /// InstanceData.
            /// </summary>
            public delegate void ColorMatchChangedEventCallback(
                InstanceData sender,
                [Out] InstanceData arg0);

            /// <summary>
            /// Used as a type argument of EventManager.Subscribe, which supplies the event source,
            /// subscriber id and release pointer to the overrides below.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it alive while this object lives; a
                /// delegate created inline at the subscribe call could be collected while native
                /// code still holds its pointer.
                /// </summary>
                private ColorMatchChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Converts the sender to a plain object and arg0 to ChangedEventArgs before
                    // raising, so managed handlers never see InstanceData.
                    callback = (InstanceData sender, InstanceData arg0) => Raise(
                        Rbbt.Interop.Conversion.GetObject<object>(sender),
                        Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                }

                /// <summary>
                /// A failed native subscribe surfaces as an exception from ThrowIfError instead of
                /// leaving the subscription silently missing.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Color_ColorMatch_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Uses the same subscriber id that was passed to Subscribe, which is how the
                /// native side finds the registration to remove.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Color_ColorMatch_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
