using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;


namespace MivaNix
{
    /// <summary>
    /// Base class for all classes that that have a native memory reference.
    /// </summary>
    public abstract class ShareableBase : IObject
    {
        /// <summary>
        /// Subclasses supply the native handle; a null handle is treated as disposed.
        /// </summary>
        public abstract IInteropHandle Handle { get; }
        public override int GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // The hash is taken from the native address, so wrappers sharing one address hash
            // alike.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            ShareableBase other = obj as ShareableBase;
            if ((Object)other == null)
                return false;
            // Equality compares native addresses, so wrappers sharing one address count as equal.
            return (other.GetHashCode() == this.GetHashCode()) && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(ShareableBase a, ShareableBase b)
        {
            // The casts to Object avoid recursing into this operator when checking for null.
            if ((Object)a == null)
                return (Object)b == null;
            return a.Equals(b);
        }

        public static bool operator !=(ShareableBase a, ShareableBase b)
        {
            return !(a == b);
        }

        public abstract TypeMeta GetTypeMeta();

    }
}
