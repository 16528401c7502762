/*
 * Declares the native entry points behind the other half of this class, along with the event
 * adapter that connects native change callbacks to managed handlers. Each declared function
 * returns an InstanceData status and passes values back through out parameters; the member code
 * checks that status with ThrowIfError. Instance functions take the native pointer as their first
 * argument, while the two member getters take none. ChangedEvent creates a single callback
 * delegate up front, hands it to native code on Subscribe, and converts each native callback's
 * sender and argument into managed objects before raising the event.
 */
namespace MivaNix.Geometry
{
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt.Interop;
    public sealed partial class FitEllipse : global::MivaNix.Geometry.Implementation.FitBase, global::Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The class is private and nested, so only FitEllipse can reach these declarations; every
        /// entry point resolves by its exact EntryPoint name in the same native library.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// This is the only declaration with neither an instance pointer nor a static-member
            /// role; the new native object arrives through the out parameter.
            /// </summary>
            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Construct_")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Construct_(out InstanceData _OutResult_);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Get_RotationConstraint")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Get_RotationConstraint(global::System.IntPtr instance, out double _OutResult_);

            /// <summary>
            /// Marshalling as I1 makes the runtime read one byte for the bool. With the default
            /// four-byte marshalling, the extra bytes would be read from memory the native side
            /// never wrote.
            /// </summary>
            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Get_RotationConstraintEnabled")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Get_RotationConstraintEnabled(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Get_NumPoints")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Get_NumPoints(global::System.IntPtr instance, out int _OutResult_);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Get_NumToIgnore")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Get_NumToIgnore(global::System.IntPtr instance, out int _OutResult_);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Get_ChangedEventSuspended(global::System.IntPtr instance, out int _OutResult_);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Set_RotationConstraint")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Set_RotationConstraint(global::System.IntPtr instance, double newVal);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Set_RotationConstraintEnabled")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Set_RotationConstraintEnabled(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool newVal);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Set_NumPoints")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Set_NumPoints(global::System.IntPtr instance, int newVal);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Set_NumToIgnore")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Set_NumToIgnore(global::System.IntPtr instance, int newVal);

            /// <summary>
            /// LPUTF8Str makes the runtime convert the managed UTF-16 string to a null-terminated
            /// UTF-8 buffer for the duration of the call.
            /// </summary>
            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Execute_0_const_std_string_ref_")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Execute_0_const_std_string_ref_(global::System.IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] global::System.String selectedSpaceName, out InstanceData _OutResult_);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_AddPoint_0_double_1_double")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_AddPoint_0_double_1_double(global::System.IntPtr instance, double x, double y);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_DeletePoint_0_int32_t")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_DeletePoint_0_int32_t(global::System.IntPtr instance, int index);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_GetPoint_0_int32_t_1_double_ref__2_double_ref_const_")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_GetPoint_0_int32_t_1_double_ref__2_double_ref_const_(global::System.IntPtr instance, int index, out double x, out double y);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_GetX_0_int32_tconst_")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_GetX_0_int32_tconst_(global::System.IntPtr instance, int index, out double _OutResult_);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_GetY_0_int32_tconst_")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_GetY_0_int32_tconst_(global::System.IntPtr instance, int index, out double _OutResult_);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_SetPoint_0_int32_t_1_double_2_double")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_SetPoint_0_int32_t_1_double_2_double(global::System.IntPtr instance, int index, double x, double y);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_SetX_0_int32_t_1_double")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_SetX_0_int32_t_1_double(global::System.IntPtr instance, int index, double value);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_SetY_0_int32_t_1_double")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_SetY_0_int32_t_1_double(global::System.IntPtr instance, int index, double value);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_ResumeAndRaiseChangedEvent_(global::System.IntPtr instance);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_SuspendChangedEvent_(global::System.IntPtr instance);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_GetTypeMeta_const_(global::System.IntPtr instance, out InstanceData _OutResult_);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_ToString_")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_ToString_(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);

            /// <summary>
            /// These two getters take no instance pointer, so they read values shared by the type
            /// rather than by one native object.
            /// </summary>
            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Member_Get_SfRotationConstraintEnabled")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Member_Get_SfRotationConstraintEnabled(out long _OutResult_);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_Member_Get_SfRotationConstraint")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_Member_Get_SfRotationConstraint(out long _OutResult_);

            /// <summary>
            /// Native code receives the callback delegate as a function pointer, plus a function
            /// pointer it can use to release a GC handle, both keyed by the subscriber id.
            /// </summary>
            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_ChangedEvent_Subscribe(global::System.IntPtr instance, long subscriberId, FitEllipseChangedEventCallback callback, global::System.IntPtr releaseGCHandle);

            [DllImport(@"MivaNix.Geometry.ffi.dll", EntryPoint = @"MivaNix_Geometry_FitEllipse_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_FitEllipse_ChangedEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);

            /// <summary>
            /// The Out attribute on arg0 governs how the runtime marshals that argument when native
            /// code calls back.
            /// </summary>
            public delegate void FitEllipseChangedEventCallback(InstanceData sender, [global::System.Runtime.InteropServices.OutAttribute()] InstanceData arg0);

            /// <summary>
            /// The adapter supplies the native subscribe and unsubscribe steps, and its base class
            /// supplies Raise and decides when these overrides run.
            /// </summary>
            public class ChangedEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// The delegate is held in a field rather than built per call, which ties its
                /// lifetime to this handler object. A delegate handed to native code must stay
                /// reachable for as long as native code may call it.
                /// </summary>
                FitEllipseChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Each native callback converts the sender to a plain object and arg0 to
                    // ChangedEventArgs, then raises the event with them, so handlers never see raw
                    // instance data.
                    callback = (InstanceData sender, InstanceData arg0) => { Raise(Conversion.GetObject<global::System.Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0)); };
                }

                protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
                {
                    // The cached callback is passed here, so every subscription from this handler
                    // hands native code the same delegate. The status is checked at once.
                    MivaNix_Geometry_FitEllipse_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
                {
                    // Unsubscribing needs only the owner pointer and subscriber id, so the id must
                    // match the one used when subscribing.
                    MivaNix_Geometry_FitEllipse_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
