/*
 * Exposes the settings of a 3x3 grey morphology element (member mask, element type and
 * per-position member values) by forwarding each property accessor and method to native entry
 * points in the nested InteropSupport class. Each member that calls native code first turns a null
 * handle into ObjectDisposedException. It then passes the native address and calls ThrowIfError on
 * the returned status before any out value is read. Change notification is routed through
 * EventManager with the ChangedEvent adapter. Hashing and equality depend only on the native
 * address, not on the element's settings.
 */
using System;
using System.Linq;
using System.Text;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.ImageProcessing
{
    // This file defines the public interface

    #region Members
    public sealed partial class IPOneImageGreyMorphology3x3Element
    {

        /// <summary>
        /// Adds or removes members from 3x3 morphology mask.
        /// </summary>
        public IPOneImageMorphologyPositionConstants MemberMask
        {
            // The out value is returned only after ThrowIfError has passed, so a native failure
            // surfaces as an exception rather than as a default enum value.
            get
            {
                // A null handle is treated as a disposed object; the same guard opens every
                // accessor and method below that reaches native code.
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ExceptionInfo = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Get_MemberMask(this.Handle.Address,
                        out IPOneImageMorphologyPositionConstants Get_MemberMask_Result);
                ExceptionInfo.ThrowIfError();
                return Get_MemberMask_Result;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The value goes to native code unchecked, so any rejection of an out-of-range
                // mask arrives only through ThrowIfError.
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Set_MemberMask(this.Handle.Address, 
                        value).ThrowIfError();
            }
        }
        /// <summary>
        /// Read and written natively on each access; nothing is cached on the managed side, so two
        /// wrappers of one native object see each other's changes.
        /// </summary>
        public IPOneImageMorphology3x3ElementTypeConstants Type
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ExceptionInfo = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Get_Type(this.Handle.Address,
                        out IPOneImageMorphology3x3ElementTypeConstants Get_Type_Result);
                ExceptionInfo.ThrowIfError();
                return Get_Type_Result;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Set_Type(this.Handle.Address, 
                        value).ThrowIfError();
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised when the object value changes.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            // Subscribing to a disposed element throws instead of registering a handler that could
            // never fire.
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The ChangedEvent type argument supplies the native subscribe and unsubscribe
                // calls that EventManager uses for this class.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Uses the same id 0L as add, so a removal can match the earlier subscription for
                // this handle and delegate.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }
        /// <summary>
        /// Read-only here; its native value changes only through SuspendChangedEvent and
        /// ResumeAndRaiseChangedEvent.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ExceptionInfo = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_Get_ChangedEventSuspended(this.Handle.Address,
                        out int Get_ChangedEventSuspended_Result);
                ExceptionInfo.ThrowIfError();
                return Get_ChangedEventSuspended_Result;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The position enum is passed straight to native code; an invalid position is reported by
        /// the native status through ThrowIfError.
        /// </summary>
        public int GetMemberValue(IPOneImageMorphologyPositionConstants position)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData ExceptionInfo = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_GetMemberValue_0_MivaNix_ImageProcessing_IPOneImageMorphologyPositionConstantsconst_(this.Handle.Address, position, 
                    out int GetMemberValue_Result);
            ExceptionInfo.ThrowIfError();
            return GetMemberValue_Result;
        }
        /// <summary>
        /// Unlike MemberMask, which works on the whole mask, this writes the integer value at a
        /// single position.
        /// </summary>
        public void SetMemberValue(IPOneImageMorphologyPositionConstants position, int value)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_SetMemberValue_0_MivaNix_ImageProcessing_IPOneImageMorphologyPositionConstants_1_int32_t(this.Handle.Address, position, value).ThrowIfError();
        }
        /// <summary>
        /// Native code handles resuming and raising; any exception from its status is thrown here,
        /// after the call has returned.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_ResumeAndRaiseChangedEvent_(this.Handle.Address).ThrowIfError();
        }
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_SuspendChangedEvent_(this.Handle.Address).ThrowIfError();
        }
        #endregion

        #region Miscellaneous to support Interop functionality
        /// <summary>
        /// The native call returns an InstanceData that GetObject turns into the managed TypeMeta.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData ExceptionInfo = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_GetTypeMeta_const_(this.Handle.Address, 
                    out InstanceData _Result_);
            ExceptionInfo.ThrowIfError();
            return _Result_.GetObject<TypeMeta>();
        }

        /// <summary>
        /// The native call yields a string pointer that GetString converts into a managed string.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData ExceptionInfo = InteropSupport.MivaNix_ImageProcessing_IPOneImageGreyMorphology3x3Element_ToString_(this.Handle.Address,
                    out IntPtr Word_Result);
            ExceptionInfo.ThrowIfError();
            return Word_Result.GetString();
        }

        /// <summary>
        /// Throws once the handle is null, so Equals and the == operator also throw when either
        /// wrapper has no handle.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Any object that is not this type, including null, is unequal without touching native
        /// code.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is IPOneImageGreyMorphology3x3Element other)) { return false;  }
            // Equality compares native addresses, so only wrappers of the same native object
            // are equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// The casts to object avoid calling this operator again; two nulls are equal, and one null
        /// is unequal to any instance.
        /// </summary>
        public static bool operator ==(IPOneImageGreyMorphology3x3Element a, IPOneImageGreyMorphology3x3Element b)
        {
            if (a as object == null) { return (b as object) == null; }
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the exact negation of ==, so both operators share the same null and disposal
        /// behaviour.
        /// </summary>
        public static bool operator !=(IPOneImageGreyMorphology3x3Element a, IPOneImageGreyMorphology3x3Element b)
        { 
            return !(a == b);
        }
        #endregion
    }

}
