/*
 * Declares the native entry points that the wrapper members of this partial class call, plus the
 * handler that turns native change notifications into the managed Changed event. Every import
 * returns an InstanceData status that the caller checks with ThrowIfError, and passes results back
 * through out parameters: objects as InstanceData, strings as an IntPtr for Conversion.GetString.
 * Instance calls take the receiver as the IntPtr from Conversion.ToHandle. Warning 1591 is turned
 * off because these declarations have no XML docs.
 */
#pragma warning disable 1591
#nullable disable
namespace MivaNix.ImageProcessing
{
    using MivaNix;
    using MivaNix.Meta;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System;
    using System.Runtime.InteropServices;

    public sealed partial class IPOneImageFlipRotate : ChangedEventShareableBase, IIPOneImageOperator
    {
		/// <summary>
		/// Private, so the native calls are reachable only through the wrapper members, which throw
		/// ObjectDisposedException when the handle is null before they make a call.
		/// </summary>
		private class InteropSupport
		{
            #region native

            #region instance methods and constructors

            /// <summary>
            /// Called by the public constructor. The out value becomes the InteropHandle that every
            /// later call passes as instance.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_Construct_(out InstanceData _OutResult_);
            
            /// <summary>
            /// I1 marshals the flag as a one-byte boolean rather than the default four-byte one, so
            /// the native side must use the same width. The setter below does the same.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_Get_OperationInPixelSpace(IntPtr instance, out IPOneImageFlipRotateOperationConstants _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_Get_OperatorName(IntPtr instance, out IntPtr _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_Set_OperationInPixelSpace(IntPtr instance, IPOneImageFlipRotateOperationConstants newVal);
            
            /// <summary>
            /// LPWStr passes the name as a null-terminated UTF-16 string.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_Set_OperatorName(IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)] string newVal);
            
            /// <summary>
            /// The image and the region arrive as handles. The result comes back as InstanceData,
            /// which Execute converts to IImage with Conversion.GetObject.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr inputImage, RegionModeConstants regionMode, IntPtr region, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_ResumeAndRaiseChangedEvent_(IntPtr instance);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_SuspendChangedEvent_(IntPtr instance);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_ToString_(IntPtr instance, out IntPtr _OutResult_);

            #endregion

            #region static member accessors
            
            /// <summary>
            /// Each of these returns a flag value through an out Int64. The managed constants here
            /// are 1, 2 and 4, so each flag is a separate bit.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_Member_Get_SfEnabled(out Int64 _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_Member_Get_SfOperatorName(out Int64 _OutResult_);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_Member_Get_SfOperationInPixelSpace(out Int64 _OutResult_);
            #endregion

            #region  events
            /// <summary>
            /// subscriberId identifies this one subscription, so the matching Unsubscribe removes
            /// only it. releaseGCHandle is forwarded unchanged from the base handler's Subscribe
            /// call.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, IPOneImageFlipRotateChangedEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.ImageProcessing.ffi.dll")]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageFlipRotate_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            #endregion
            #endregion

            // Event class for ChangedEvent
            public class ChangedEvent: InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate handed to native code stays reachable for as
                /// long as this handler lives. A delegate created inline at the call could be
                /// garbage-collected while native code still holds it.
                /// </summary>
                private IPOneImageFlipRotateChangedEventCallback callback;

                public ChangedEvent()
                {
                    callback = (sender, arg0) => 
                    {
                        // Converts the native sender and arguments to managed objects before
                        // Raise, so subscribers receive wrapper types rather than raw
                        // InstanceData.
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// The base handler calls this when the Changed add accessor registers a listener
                /// through EventManager.Subscribe.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_ImageProcessing_IPOneImageFlipRotate_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Reached through EventManager.Unsubscribe from the Changed remove accessor, with
                /// the same subscriberId used to subscribe.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    MivaNix_ImageProcessing_IPOneImageFlipRotate_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

			#region callbacks

			/// <summary>
			/// The signature must match what the native event code invokes. Both arguments arrive
			/// as InstanceData and are converted by the lambda in the constructor.
			/// </summary>
			public delegate void IPOneImageFlipRotateChangedEventCallback(
                InstanceData sender,
                [Out] InstanceData arg0);
				#endregion
        }
    }
}
#pragma warning restore 1591
