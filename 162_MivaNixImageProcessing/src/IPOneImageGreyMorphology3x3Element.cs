/*
 * Holds the native binding for the grey 3x3 morphology element: the private InteropSupport class
 * declares every P/Invoke entry point, and the outer class owns the InteropHandle that every other
 * member passes as its instance address. Each native function returns an InstanceData status, and
 * real results come back through out parameters. A new element is created natively by the public
 * constructor, while the internal constructor wraps a handle that already exists. Changed events
 * cross the boundary through a callback delegate held by the nested ChangedEvent handler.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
using System.Runtime.InteropServices;

namespace MivaNix.ImageProcessing
{
    public sealed partial class IPOneImageGreyMorphology3x3Element : ChangedEventShareableBase, IObject
    {
        // This section holds the low-level code.  It could be auto-generated.
        private class InteropSupport
        {
            /// <summary>
            /// All entry points below load from this one library name, so renaming the library
            /// means changing only this constant.
            /// </summary>
            private const string LibraryName = "MivaNix.ImageProcessing.ffi.dll";

            /// <summary>
            /// Native code calls back with sender and argument as InstanceData, which the
            /// ChangedEvent lambda turns into managed objects.
            /// </summary>
            public delegate void IPOneImageGreyMorphology3x3ElementChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            /// <summary>
            /// Returns the new native instance through the out parameter and reports failure
            /// through the returned status.
            /// </summary>
            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Construct_(
                    out InstanceData _OutResult_);

            /// <summary>
            /// Every getter takes the instance address first and returns its value through an out
            /// parameter whose type must match the native layout.
            /// </summary>
            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Get_MemberMask(IntPtr instance, out IPOneImageMorphologyPositionConstants _OutResult_);
            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Get_Type(IntPtr instance, out IPOneImageMorphology3x3ElementTypeConstants _OutResult_);
            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Set_MemberMask(IntPtr instance, IPOneImageMorphologyPositionConstants newVal);
            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Set_Type(IntPtr instance, IPOneImageMorphology3x3ElementTypeConstants newVal);
            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_GetMemberValue_0_MivaNix_ImageProcessing_IPOneImageMorphologyPositionConstantsconst_(IntPtr instance, IPOneImageMorphologyPositionConstants position, out int _OutResult_);
            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_SetMemberValue_0_MivaNix_ImageProcessing_IPOneImageMorphologyPositionConstants_1_int32_t(IntPtr instance, IPOneImageMorphologyPositionConstants position, int value);

            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_ResumeAndRaiseChangedEvent_(
                    IntPtr instance);

            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_SuspendChangedEvent_(
                    IntPtr instance);


            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_GetTypeMeta_const_(
                    IntPtr instance, out InstanceData _OutResult_);

            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_ToString_(
                    IntPtr instance, out IntPtr _OutResult_);

            /// <summary>
            /// These three take no instance address and return a long, so they are not tied to any
            /// single element.
            /// </summary>
            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Member_Get_SfType(out long _OutResult_);
            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Member_Get_SfGetMemberValue(out long _OutResult_);
            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Member_Get_SfMemberMask(out long _OutResult_);

            /// <summary>
            /// Adapts native change callbacks to the managed event machinery in
            /// InteropEventHandler.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Storing the delegate in a field keeps it reachable for as long as this handler
                /// object lives, so the garbage collector does not reclaim it while native code may
                /// still call it.
                /// </summary>
                IPOneImageGreyMorphology3x3ElementChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Converts both native arguments to managed objects before Raise passes them
                    // to subscribers.
                    callback = (sender, arg0) =>
                    {
                        Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
                    };
                }

                /// <summary>
                /// Passes the stored callback and releaseGCHandleFP to native code together; a
                /// failed subscription throws through ThrowIfError.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Only the owner address and subscriber id are needed, so they must match the
                /// values given to Subscribe.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, IPOneImageGreyMorphology3x3ElementChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport(LibraryName)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);



        }

        /// <summary>
        /// Set by both constructors; a null value makes every guarded member throw
        /// ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// These three constants each occupy a distinct bit (1, 2 and 4).
        /// </summary>
        public const long SfType = 1L;
        public const long SfGetMemberValue = 2L;
        public const long SfMemberMask = 4L;

        /// <summary>
        /// Exposes the same field without a null check, so callers such as GetHashCode test it
        /// themselves.
        /// </summary>
        public override IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        public IPOneImageGreyMorphology3x3Element()
        {
            // The handle is created only after ThrowIfError succeeds, so a failed construction
            // throws and no wrapper is left holding an invalid instance.
            InstanceData __ExceptionInfo = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Construct_(
                    out InstanceData _Instance_);

            __ExceptionInfo.ThrowIfError();

            _interopHandle = new InteropHandle(_Instance_);
        }


        /// <summary>
        /// Wraps an existing handle without calling native construction or checking it; passing
        /// null yields an object on which every guarded member throws ObjectDisposedException.
        /// </summary>
        internal IPOneImageGreyMorphology3x3Element(InteropHandle handle)
        {
            _interopHandle = handle;
        }


    }

}
