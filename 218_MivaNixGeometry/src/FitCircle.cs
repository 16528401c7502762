/*
 * Declares the native entry points behind FitCircle and the bridge that turns native change
 * notifications into .NET events. Every extern returns an InstanceData status. Any result comes
 * back through an out parameter, so the wrapper members in the other partial part check the status
 * before reading results. The nested ChangedEvent class supplies Subscribe and Unsubscribe to its
 * InteropEventHandler base. It routes each native callback into Raise after converting the sender
 * and arguments back into managed objects.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using System.Runtime.InteropServices;

namespace MivaNix.Geometry
{
    public sealed partial class FitCircle : Implementation.FitBase, IObject
    {
        /// <summary>
        /// Keeps the P/Invoke surface private to FitCircle, so only FitCircle's own members can
        /// call these entry points.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Every DllImport below resolves against this one module name when its entry point is
            /// first called, so the native library name is changed here and nowhere else.
            /// </summary>
            private const string ModuleName = "MivaNix.Geometry.ffi.dll";

            /// <summary>
            /// Returns a status and writes the new native instance to the out parameter; the caller
            /// must check the status before wrapping that instance in a handle.
            /// </summary>
            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Construct_")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Construct_([Out()] out InstanceData _OutResult_);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Get_RadiusConstraint")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Get_RadiusConstraint(IntPtr instance, [Out()] out double _OutResult_);

            /// <summary>
            /// MarshalAs I1 marshals the bool as a single byte; without it the default four-byte
            /// Windows BOOL would be assumed and the value would be read at the wrong width.
            /// </summary>
            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Get_RadiusConstraintEnabled")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Get_RadiusConstraintEnabled(IntPtr instance, [Out(), MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Get_NumPoints")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Get_NumPoints(IntPtr instance, [Out()] out int _OutResult_);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Get_NumToIgnore")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Get_NumToIgnore(IntPtr instance, [Out()] out int _OutResult_);

            /// <summary>
            /// Only a getter is declared for this value; the suspension state is driven through the
            /// SuspendChangedEvent and ResumeAndRaiseChangedEvent entry points further down.
            /// </summary>
            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Get_ChangedEventSuspended(IntPtr instance, [Out()] out int _OutResult_);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Set_RadiusConstraint")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Set_RadiusConstraint(IntPtr instance, double newVal);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Set_RadiusConstraintEnabled")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Set_RadiusConstraintEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Set_NumPoints")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Set_NumPoints(IntPtr instance, int newVal);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Set_NumToIgnore")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Set_NumToIgnore(IntPtr instance, int newVal);

            /// <summary>
            /// LPUTF8Str sends selectedSpaceName as a null-terminated UTF-8 string, and the result
            /// arrives as an InstanceData that the caller still has to convert into a managed
            /// object.
            /// </summary>
            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Execute_0_const_std_string_ref_")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Execute_0_const_std_string_ref_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string selectedSpaceName, [Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_AddPoint_0_double_1_double")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_AddPoint_0_double_1_double(IntPtr instance, double x, double y);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_DeletePoint_0_int32_t")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_DeletePoint_0_int32_t(IntPtr instance, int index);

            /// <summary>
            /// Returns both coordinates of one point through two out parameters in a single native
            /// call, where GetX and GetY each need a call of their own.
            /// </summary>
            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_GetPoint_0_int32_t_1_double_ref__2_double_ref_const_")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_GetPoint_0_int32_t_1_double_ref__2_double_ref_const_(IntPtr instance, int index, [Out()] out double x, [Out()] out double y);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_GetX_0_int32_tconst_")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_GetX_0_int32_tconst_(IntPtr instance, int index, [Out()] out double _OutResult_);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_GetY_0_int32_tconst_")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_GetY_0_int32_tconst_(IntPtr instance, int index, [Out()] out double _OutResult_);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_SetPoint_0_int32_t_1_double_2_double")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_SetPoint_0_int32_t_1_double_2_double(IntPtr instance, int index, double x, double y);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_SetX_0_int32_t_1_double")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_SetX_0_int32_t_1_double(IntPtr instance, int index, double value);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_SetY_0_int32_t_1_double")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_SetY_0_int32_t_1_double(IntPtr instance, int index, double value);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_SuspendChangedEvent_(IntPtr instance);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_GetTypeMeta_const_(IntPtr instance, [Out()] out InstanceData _OutResult_);

            /// <summary>
            /// The string result comes back as a raw pointer rather than a marshalled string, so
            /// the wrapper converts it with Conversion.GetString.
            /// </summary>
            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_ToString_")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_ToString_(IntPtr instance, [Out()] out IntPtr _OutResult_);

            /// <summary>
            /// These two static accessors take no instance and return long values under the same
            /// names as the SfRadiusConstraintEnabled and SfRadiusConstraint constants in the other
            /// partial part.
            /// </summary>
            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Member_Get_SfRadiusConstraintEnabled")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Member_Get_SfRadiusConstraintEnabled([Out()] out long _OutResult_);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_Member_Get_SfRadiusConstraint")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_Member_Get_SfRadiusConstraint([Out()] out long _OutResult_);

            /// <summary>
            /// Hands the callback delegate, the releaseGCHandle function pointer and a subscriber
            /// id to native code; Unsubscribe later takes the same id to undo the registration.
            /// </summary>
            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, FitCircleChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport(ModuleName, EntryPoint = "MivaNix_Geometry_FitCircle_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_FitCircle_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Native code calls this with InstanceData values for the sender and the event
            /// arguments, and ChangedEvent converts both back into managed objects.
            /// </summary>
            public delegate void FitCircleChangedEventCallback(InstanceData sender, [Out()] InstanceData arg0);

            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Held in a field so the delegate lives as long as this handler. Native code keeps
                /// only a function pointer to it, and a collected delegate would leave that pointer
                /// aimed at nothing.
                /// </summary>
                private readonly FitCircleChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Converts sender to a plain object and arg0 to ChangedEventArgs through
                    // Conversion.GetObject, then hands both to Raise from the base class.
                    callback = delegate(Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0)
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<Object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }
                /// <summary>
                /// Called by the InteropEventHandler base with the native source, a subscriber id
                /// and the release function pointer, which are passed through unchanged; the
                /// returned status goes to ThrowIfError.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_Geometry_FitCircle_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Takes the same owner and subscriber id pair that Subscribe registered and checks
                /// the returned status the same way.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_Geometry_FitCircle_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
