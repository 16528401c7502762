/*
 * Holds the Record's only instance state, the interop handle, along with bit flags that name each
 * record field and the private P/Invoke layer that the other Record members go through. Each
 * native function returns an InstanceData status. Strings go in as UTF-8 pointers and come back as
 * IntPtr for Conversion to read, and bools cross as one byte. The nested ChangedEvent class adapts
 * the native changed callback to managed handlers. EventManager drives its Subscribe and
 * Unsubscribe overrides, and native code calls back through a delegate that it raises as a managed
 * event.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
    #region Record class
    public sealed partial class Record : ChangedEventShareableBase, IObject
    {
        #region Interop handle definition
        /// <summary>
        /// Assigned only in the constructors. A null value here is what every member treats as
        /// disposed.
        /// </summary>
        private InteropHandle _interopHandle;
        #endregion

        /// <summary>Smart field flag for the Record key.</summary>
        public const long SfRecordKey = 1 << 0;

        /// <summary>Smart field flag for the Record content type.</summary>
        public const long SfContentType = 1 << 1;

        /// <summary>Smart field flag for the Record usage.</summary>
        public const long SfRecordUsage = 1 << 2;

        /// <summary>Smart field flag for the Record content mutability.</summary>
        public const long SfContentMutable = 1 << 3;

        /// <summary>Smart field flag for the Record content.</summary>
        public const long SfContent = 1 << 4;

        /// <summary>Smart field flag for the Record annotation.</summary>
        public const long SfAnnotation = 1 << 5;

        /// <summary>
        /// Private and nested, so only Record code can reach these native entry points. The public
        /// nested ChangedEvent is limited by this private scope.
        /// </summary>
        private class InteropSupport
        {
            #region Internal interop methods
            /// <summary>
            /// Default construct. It takes no arguments and returns the new native instance through
            /// the out parameter, alongside the status.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Construct_(out InstanceData _OutResult_);

            /// <summary>Calls Record.Record from native .dll.</summary>
            /// <remarks>Generated from native method <c>cognex::vision::Record::Record</c></remarks>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Construct_0_const_std_string_ref__1_const_rttr_type_ref__2_MivaNix_RecordUsageConstants_3_bool_4_const_rttr_variant_ref__5_const_std_string_ref_([MarshalAs(UnmanagedType.LPUTF8Str)] string recordKey, IntPtr contentType, MivaNix.RecordUsageConstants recordUsage, [MarshalAs(UnmanagedType.I1)] bool contentMutable, InteropVariant content, [MarshalAs(UnmanagedType.LPUTF8Str)] string annotation, out InstanceData _OutResult_);

            /// <summary>Calls Record.Record from native .dll.</summary>
            /// <remarks>Generated from native method <c>cognex::vision::Record::Record</c></remarks>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Construct_0_const_std_string_ref__1_const_rttr_type_ref__2_MivaNix_RecordUsageConstants_3_bool_4_const_rttr_variant_ref__5_const_std_string_ref__6_std_shared_ptr_MivaNix_IRecordConstructor__7_int32_t([MarshalAs(UnmanagedType.LPUTF8Str)] string recordKey, IntPtr contentType, MivaNix.RecordUsageConstants recordUsage, [MarshalAs(UnmanagedType.I1)] bool contentMutable, InteropVariant content, [MarshalAs(UnmanagedType.LPUTF8Str)] string annotation, IntPtr constructor, int flags, out InstanceData _OutResult_);

            /// <summary>Calls Record.Annotation from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Get_Annotation(IntPtr instance, out IntPtr _OutResult_);

            /// <summary>Calls Record.Content from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Get_Content(IntPtr instance, out InteropVariant _OutResult_);

            /// <summary>Calls Record.ContentMutable from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Get_ContentMutable(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>Calls Record.ContentType from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Get_ContentType(IntPtr instance, out IntPtr _OutResult_);

            /// <summary>Calls Record.RecordKey from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Get_RecordKey(IntPtr instance, out IntPtr _OutResult_);

            /// <summary>Calls Record.RecordUsage from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Get_RecordUsage(IntPtr instance, out MivaNix.RecordUsageConstants _OutResult_);

            /// <summary>Calls Record.SubRecords from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Get_SubRecords(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>Calls Record.ChangedEventSuspended from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            /// <summary>Calls Record.Annotation from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Set_Annotation(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

            /// <summary>Calls Record.Content from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Set_Content(IntPtr instance, InteropVariant value);

            /// <summary>Calls Record.ContentMutable from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Set_ContentMutable(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            /// <summary>Calls Record.ContentType from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Set_ContentType(IntPtr instance, IntPtr value);

            /// <summary>Calls Record.RecordKey from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Set_RecordKey(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

            /// <summary>Calls Record.RecordUsage from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Set_RecordUsage(IntPtr instance, MivaNix.RecordUsageConstants value);

            /// <summary>Calls Record.ResumeAndRaiseChangedEvent from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_ResumeAndRaiseChangedEvent_(IntPtr instance);

            /// <summary>Calls Record.SuspendChangedEvent from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_SuspendChangedEvent_(IntPtr instance);

            /// <summary>Calls Record.GetTypeMeta from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Returns the native text form as an IntPtr, which ToString converts with
            /// Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_ToString_(IntPtr instance, out IntPtr _OutResult_);

            /// <summary>
            /// These six functions take no instance and return a long through the out parameter,
            /// one for each Sf flag name above.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Member_Get_SfRecordKey(out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Member_Get_SfContentType(out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Member_Get_SfRecordUsage(out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Member_Get_SfContentMutable(out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Member_Get_SfContent(out long _OutResult_);

            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_Member_Get_SfAnnotation(out long _OutResult_);

            /// <summary>Calls Record.ChangedEvent's Subscribe from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, RecordChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>Calls Record.ChangedEvent's Unsubscribe from native .dll.</summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Record_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            #endregion

            #region Internal events registration helper methods and delegates
            /// <summary>
            /// Adapts the native Changed callback to managed handlers. Raise comes from
            /// InteropEventHandler and delivers the converted sender and arguments.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate stays reachable while native code holds its
                /// function pointer. A delegate referenced only during the call could be collected,
                /// and a later callback would then reach a freed thunk.
                /// </summary>
                private RecordChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Built once per ChangedEvent, so every Subscribe made through this instance
                    // passes the same delegate.
                    callback = new RecordChangedEventCallback(
                        delegate (InstanceData sender, InstanceData arg0) {
                            // Both native values are wrapped through Conversion.GetObject: the
                            // sender as a plain object and the arguments as ChangedEventArgs.
                            Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                            return;
                        }
                        );
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // The callback field and the release function pointer from the base class are
                    // passed through unchanged, and a failing status throws.
                    MivaNix_Record_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Only the owner and the subscriber id are passed, so the native side
                    // identifies the subscription by the id alone.
                    MivaNix_Record_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            #endregion

            #region Internal callback delegates
            /// <summary>
            /// The signature native code uses to call back, with the sender and the event arguments
            /// each passed as InstanceData.
            /// </summary>
            public delegate void RecordChangedEventCallback (InstanceData sender, [Out] InstanceData arg0);
            #endregion
        }
    }
    #endregion
}
