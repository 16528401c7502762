/*
 * Wraps a native register-access interface pointer for a 1394 DCAM frame grabber, and hands
 * bus-configuration event subscriptions to the CogFrameGrabber1394DCAM held in __owner. Native
 * access goes through _com, which refuses use once __disposed is set. Explicit disposal clears the
 * owner and then calls rw, while the finalizer path calls only rw. Serialization writes and reads
 * only base-class state.
 */
#pragma warning disable 1591, 1572, 1573, 0279, 0109, 0649, 0168

namespace Cognex.VisionPro.FG1394DCAM.Implementation.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    [global::System.Serializable]
    public unsafe partial class Cog1394DCAMAccess
        : global::Cognex.VisionPro.Implementation.CogSerializableObjectBase
            , ICog1394DCAMAccess
            , global::System.Runtime.Serialization.IDeserializationCallback
            , global::System.IDisposable
    {
        /// <summary>
        /// Raw native pointer, excluded from serialization; the deserialization constructor never
        /// sets it, so it is null afterwards.
        /// </summary>
        [global::System.NonSerialized]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        private global::ICogRegisterAccess1394DCAM* __ifc;

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        private bool __disposed;

        /// <summary>
        /// Event accessors cast this to CogFrameGrabber1394DCAM, so subscriptions only work while
        /// it holds that type; null makes them throw InvalidCastException.
        /// </summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        private object __owner;

        /// <summary>
        /// Only the base restores state; __ifc, __owner and __disposed stay at their defaults.
        /// </summary>
        protected Cog1394DCAMAccess(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
        {
        }

        private void DisposeManagedResources()
        {
            // Once the owner is cleared, later event add or remove calls throw instead of reaching
            // the frame grabber.
            __owner = null;
            rw();
        }

        public virtual event Cog1394DCAMBusConfigurationChangedEventHandler BusConfigurationChanged
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs when a bus configuration changed (e.g. unplugged or bus reset) is detected for th" +
                "is frame grabber.")]
            add
            {
                // Handlers are stored on the owner, not here; a null owner casts to null and is
                // reported as InvalidCastException.
                global::Cognex.VisionPro.FG1394DCAM.Implementation.Internal.CogFrameGrabber1394DCAM __tmp = (global::Cognex.VisionPro.FG1394DCAM.Implementation.Internal.CogFrameGrabber1394DCAM) __owner;
                if (__tmp == null) throw new InvalidCastException();
                __tmp.BusConfigurationChanged += value;
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            [global::Cognex.VisionPro.Implementation.Internal.CogDocSummary("Occurs when a bus configuration changed (e.g. unplugged or bus reset) is detected for th" +
                "is frame grabber.")]
            remove
            {
                // Removal only takes effect on the same owner the handler was added to.
                global::Cognex.VisionPro.FG1394DCAM.Implementation.Internal.CogFrameGrabber1394DCAM __tmp = (global::Cognex.VisionPro.FG1394DCAM.Implementation.Internal.CogFrameGrabber1394DCAM) __owner;
                if (__tmp == null) throw new InvalidCastException();
                __tmp.BusConfigurationChanged -= value;
            }
        }

        protected override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt)
        {
            if (__disposed) throw new ObjectDisposedException("1394DCAMAccess");
            base.GetObjectData(info, ctxt);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNone]
        private global::ICogRegisterAccess1394DCAM* _com()
        {
            if (__disposed) throw new ObjectDisposedException("1394DCAMAccess");
            return __ifc;
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only the explicit path touches the managed __owner reference, which may already be
            // finalized when this runs from a finalizer.
            if (disposing)
            {
                DisposeManagedResources();
            }
            else
            {
                rw();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            // Cleanup has already run, so finalization is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
