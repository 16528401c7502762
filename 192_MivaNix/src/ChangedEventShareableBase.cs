using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
    /// <summary>
    /// Base class for shareable objects which advise an application that
    /// changes have occurred to an object's settable data.
    /// </summary>
	public abstract class ChangedEventShareableBase : ShareableBase, IChangedEvent
    {
        /// <summary>
        /// Redeclared abstract so this variant keeps the handle contract of its base.
        /// </summary>
        public abstract override IInteropHandle Handle { get; }
        /// <summary>
        /// Occurs when a shareable object’s settable data changes.
        /// </summary>
        public abstract event EventHandler<ChangedEventArgs> Changed;

        /// <summary>
        /// Gets the number of times the Changed event has been suspended.
        /// A change event is sent when a setter changes a value.
        /// </summary>
        public abstract Int32 ChangedEventSuspended { get; }

       
        /// <summary>
        /// Resumes change event notification and sends a change event.
        /// </summary>
        public abstract void ResumeAndRaiseChangedEvent();

        /// <summary>
        /// Suspends change event notification.
        /// </summary>
        public abstract void SuspendChangedEvent();
        /// <summary>
        /// Repeats the base hashing: a null handle throws ObjectDisposedException, otherwise the
        /// native address is hashed.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality rests on native addresses, so a wrapper of either base type sharing the address
        /// compares equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (!(obj is ShareableBase other))
                return false;
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }

        /// <summary>
        /// This overload is chosen when both operands are typed as this class; the casts to Object
        /// keep null checks from recursing.
        /// </summary>
        public static bool operator ==(ChangedEventShareableBase a, ChangedEventShareableBase b)
        {
            if ((Object)a == null)
                return (Object)b == null;
            return a.Equals(b);
        }

        public static bool operator !=(ChangedEventShareableBase a, ChangedEventShareableBase b)
        {
            return !(a == b);
        }
    }
}
