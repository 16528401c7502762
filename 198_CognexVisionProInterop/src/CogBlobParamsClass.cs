/*
 * Wraps the native blob parameters object, forwarding the three event-delivery members to COM and
 * exposing its change notifications to managed handlers through the ICogChangeEvent source.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Unlike CogBlobResultClass, this class has no TypeLibType attribute carrying FCanCreate.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [Guid("14E02E8F-366C-47AC-BF85-8FAE0C21E1F4")]
    [SuppressUnmanagedCodeSecurity]
    public class CogBlobParamsClass : ICogBlobParams, CogBlobParams, ICogChangeEvent_Event, ICogChangeEventConfiguration {

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();

        /// <summary>
        /// Returns the native int as it is, without converting it to bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }
}
