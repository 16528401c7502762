/*
 * Declares a hidden dispatch interface for a single COM model feature. It exposes the feature's
 * parent, its weight and polarity, the effective forms of both, and event-delivery control. Every
 * member is an InternalCall stub that the runtime forwards to the COM object found through this
 * Guid.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [Guid("E7B5EE41-7DDD-4BBC-B1AF-6696668F749B")]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface ICogModelFeature_Disp : ICogModelFeature
    {
        [DispId(17043462)]
        ICogModelFeature ParentFeature
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(17043459)]
        double Weight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(17043460)]
        CogShapeModelPolarityConstants Polarity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This is a separate call from the Weight getter; the value it returns comes from the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetEffectiveWeight();

        [MethodImpl(MethodImplOptions.InternalCall)]
        CogShapeModelPolarityConstants GetEffectivePolarity();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// An int, not a bool, so test it against zero.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
