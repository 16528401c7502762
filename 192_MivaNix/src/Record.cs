/*
 * Wraps a native record behind an interop handle and exposes its key, content, content type,
 * usage, mutability, annotation and sub-records as properties. Every member first checks that the
 * handle is set and throws ObjectDisposedException when it is null. It then makes one call into
 * InteropSupport, checks the returned status with ThrowIfError, and only after that converts the
 * out value through Conversion. The class caches no field values on the managed side, so each read
 * goes back to native code. Equality and hashing use the native address held by the handle, not
 * object identity.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix
{
    #region Record class
    public sealed partial class Record : ChangedEventShareableBase, IObject
    {
        #region IObject implementation
        /// <summary>
        /// Returns the handle stored by a constructor. It is null when no native object is
        /// attached, which is the condition every other member tests.
        /// </summary>
        public override IInteropHandle Handle {
            get {
                return _interopHandle;
            }
        }
        #endregion

        #region Public properties
        /// <summary>Gets or sets the Record annotation.</summary>
        public string Annotation {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ret;
                IntPtr _OutResult_;
                // ToHandle supplies the native pointer. The returned status is checked on the next
                // line, before the out pointer is turned into a managed string.
                ret = InteropSupport.MivaNix_Record_Get_Annotation(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // The string is marshalled as a UTF-8 pointer, as the InteropSupport declaration
                // specifies.
                InteropSupport.MivaNix_Record_Set_Annotation(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>Gets or sets Record content.</summary>
        public object Content {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ret;
                InteropVariant _OutResult_;
                ret = InteropSupport.MivaNix_Record_Get_Content(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                // Conversion.GetObject maps the native variant back to a managed object, so the
                // caller receives a plain object and must cast it.
                return Conversion.GetObject(_OutResult_);
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                // The setter converts the value to a native variant here, so it owns that variant
                // and is the one that releases it below.
                var interopvalue = Conversion.ToInteropVariant(value);
                // The free runs in finally, so the variant is released even if ThrowIfError throws.
                try {
                    InteropSupport.MivaNix_Record_Set_Content(this.ToHandle(), interopvalue).ThrowIfError();
                } finally {
                    Conversion.FreeInteropVariant(interopvalue);
                }
            }
        }

        /// <summary>Gets or sets Whether the content of the Record is mutable.</summary>
        public bool ContentMutable {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ret;
                bool _OutResult_;
                // The bool crosses as a single byte (I1) in both directions, per the
                // InteropSupport declarations.
                ret = InteropSupport.MivaNix_Record_Get_ContentMutable(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Record_Set_ContentMutable(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>Gets or sets Type of content associated with the Record.</summary>
        public Type ContentType {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ret;
                IntPtr _OutResult_;
                ret = InteropSupport.MivaNix_Record_Get_ContentType(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                // The native side returns a type identifier pointer, which Conversion.GetType maps
                // back to a System.Type. The setter goes the other way with ToTypeId.
                return Conversion.GetType(_OutResult_);
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Record_Set_ContentType(this.ToHandle(), value.ToTypeId()).ThrowIfError();
            }
        }

        /// <summary>Gets or sets the Record key.</summary>
        public string RecordKey {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ret;
                IntPtr _OutResult_;
                ret = InteropSupport.MivaNix_Record_Get_RecordKey(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Record_Set_RecordKey(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>Gets or sets the Record usage.</summary>
        public RecordUsageConstants RecordUsage {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ret;
                RecordUsageConstants _OutResult_;
                // The enum is marshalled by value, so the getter returns the native value with no
                // conversion step.
                ret = InteropSupport.MivaNix_Record_Get_RecordUsage(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                return _OutResult_;
            }
            set {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Record_Set_RecordUsage(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>Gets the sub-records of the Record.</summary>
        public RecordCollection SubRecords {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ret;
                InstanceData _OutResult_;
                ret = InteropSupport.MivaNix_Record_Get_SubRecords(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                // The native side returns the collection as instance data, and
                // Conversion.GetObject wraps it. This property has no setter.
                return Conversion.GetObject<RecordCollection>(_OutResult_);
            }
        }
        #endregion

        #region Shareable class methods
        /// <summary>Gets the suspension state of the Changed event.</summary>
        public override int ChangedEventSuspended {
            get {
                if (_interopHandle == null) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ret;
                int _OutResult_;
                // The suspension state is stored natively. It therefore reflects
                // SuspendChangedEvent and ResumeAndRaiseChangedEvent calls made through any
                // wrapper of the same native record.
                ret = InteropSupport.MivaNix_Record_Get_ChangedEventSuspended(this.ToHandle(), out _OutResult_);
                ret.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Forwards to the native record, which holds the suspension state read by
        /// ChangedEventSuspended. Managed handlers receive the event through the callback in
        /// InteropSupport.ChangedEvent, not from here.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Record_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
        }
        public override void SuspendChangedEvent() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Record_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
        }
        public override TypeMeta GetTypeMeta() {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData ret;
            InstanceData _OutResult_;
            ret = InteropSupport.MivaNix_Record_GetTypeMeta_const_(this.ToHandle(), out _OutResult_);
            ret.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_OutResult_);
        }
        #endregion

        #region Object class methods overriden
        /// <summary>The overriden <see cref="System.Object.ToString()" /> methods.</summary>
        public override string ToString () {
            if (_interopHandle == null) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData ret;
            IntPtr _OutResult_;
            ret = InteropSupport.MivaNix_Record_ToString_(this.ToHandle(), out _OutResult_);
            ret.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// Hashes the native address, so two wrappers over the same native record hash alike. It
        /// reads the Handle property, which returns the same field the other members test.
        /// </summary>
        public override int GetHashCode () {
            if (Handle == null) {
                throw new ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality holds only for another Record wrapping the same native address.
        /// </summary>
        public override bool Equals (object obj) {
            // The as-cast gives null for null or non-Record input, which then returns false. The
            // cast to object keeps the null test from calling the overloaded == recursively.
            var other = obj as Record;
            if ((object)other == null) {
                return false;
            }
            // The hash codes are compared first as a cheap filter, and the addresses then decide.
            // For example, two distinct Record objects made by the internal constructor over
            // handles with equal Address values compare equal.
            return other.GetHashCode() == GetHashCode() && Handle.Address.Equals(other.Handle.Address);
        }
        #endregion

        #region Operators
        /// <summary>Comparison operator.</summary>
        public static bool operator == (Record a, Record b) {
            // Casting to object compares references, so this test cannot re-enter the operator.
            // null == null is true, null == record is false, and in every other case Equals
            // decides.
            if ((object)a == null)
                return ((object)b == null);
            return a.Equals(b);
        }
        /// <summary>Comparison operator.</summary>
        public static bool operator != (Record a, Record b) {
            // Defined as the negation of ==, so the two operators always agree.
            return !(a == b);
        }
        #endregion
    }
    #endregion
}
