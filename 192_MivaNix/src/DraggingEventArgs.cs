/*
 * Event arguments for a drag, held as a managed wrapper around a native object reached through an
 * interop handle. The public constructor asks the native library to build that object from the
 * dragged graphic; the internal one adopts a handle that already exists. Each member forwards to a
 * native entry point, checks the returned status and converts the output into a managed value, and
 * a null handle is reported as a disposed object. Equality and hashing follow the native address,
 * so two wrappers over the same native object compare equal.
 */
using System;
using Cognex.Rbbt.Interop;
using MivaNix;
using Cognex.Rbbt;

namespace MivaNix
{
    public sealed class DraggingEventArgs : MivaNix.EventArgs, Cognex.Rbbt.IObject
    {
        private InteropHandle _interopHandle;
        public override IInteropHandle Handle { get { return _interopHandle; } }

        private sealed class InteropSupport
        {
            /// <summary>
            /// Each entry point returns an InstanceData status, which the members check with
            /// ThrowIfError. The real result comes back through the out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DraggingEventArgs_Construct_0_std_shared_ptr_MivaNix_IGraphicInteractive_")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_DraggingEventArgs_Construct_0_std_shared_ptr_MivaNix_IGraphicInteractive_(
                    System.IntPtr dragGraphic, 
                    out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DraggingEventArgs_Get_DragGraphic")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_DraggingEventArgs_Get_DragGraphic(
                    System.IntPtr instance, 
                    out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_DraggingEventArgs_ToString_")]
            public extern static Cognex.Rbbt.Interop.InstanceData MivaNix_DraggingEventArgs_ToString_(
                    System.IntPtr instance, 
                    out System.IntPtr _OutResult_
            );
    }

        public DraggingEventArgs(
            MivaNix.IGraphicInteractive dragGraphic)
        {
            InstanceData _OutResult_;
            var _Result_ = InteropSupport.MivaNix_DraggingEventArgs_Construct_0_std_shared_ptr_MivaNix_IGraphicInteractive_(
                Cognex.Rbbt.Interop.Conversion.ToHandle(dragGraphic), 
                out _OutResult_);
            // The status is checked before the handle is wrapped, so when ThrowIfError throws, no
            // handle is stored.
            _Result_.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }
    internal DraggingEventArgs(InteropHandle handle)
            { _interopHandle = handle; }

        public MivaNix.IGraphicInteractive DragGraphic {
            get
            {
                if (_interopHandle == null)
                { throw new System.ObjectDisposedException("Handle"); }
                InstanceData _OutResult_;
                var _Result_ = InteropSupport.MivaNix_DraggingEventArgs_Get_DragGraphic(
                    Conversion.ToHandle(this), 
                    out _OutResult_);
                _Result_.ThrowIfError();
                // Conversion.GetObject turns the native instance data back into the managed
                // graphic interface.
                return Conversion.GetObject<MivaNix.IGraphicInteractive>(_OutResult_);
            }
        }

        public override System.String ToString()
        {
            if (_interopHandle == null)
            { throw new System.ObjectDisposedException("Handle"); }
            System.IntPtr _OutResult_;
            var _Result_ = InteropSupport.MivaNix_DraggingEventArgs_ToString_(
                Conversion.ToHandle(this), 
                out _OutResult_);
            _Result_.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        public override System.Int32 GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        public override System.Boolean Equals(System.Object obj)
        {
            if (!(obj is DraggingEventArgs other))
                return false;
            // Hash codes are compared first as a quick reject, and then the addresses decide. If
            // the other wrapper's handle is null, this throws through its GetHashCode.
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }

        public static System.Boolean operator ==(DraggingEventArgs a, DraggingEventArgs b)
        {
            // A null left side equals only a null right side. A non-null left side with a null
            // right side yields false, because the is-pattern in Equals fails on null.
            if (object.ReferenceEquals(a, null))
                return object.ReferenceEquals(b, null);
            return a.Equals(b);
        }

        public static System.Boolean operator !=(DraggingEventArgs a, DraggingEventArgs b)
        { return !(a == b); }
    }
}
