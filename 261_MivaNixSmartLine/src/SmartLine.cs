/*
 * Wraps native result objects of a line-finding tool in managed classes: a single result with its
 * score and its line and segment data, a verification result carrying an identifier and a result
 * collection, and a read-only indexed collection of single results. Each wrapper holds only an
 * interop handle. Every property or method first throws ObjectDisposedException when that handle
 * is null, then calls a native export that returns a status and passes the requested value back
 * through an out parameter. ThrowIfError turns a failed status into an exception before the out
 * value is used, and nested objects come back as InstanceData that Conversion.GetObject wraps.
 * Equality and hashing follow the native address, not managed identity.
 */
using MivaNix.Meta;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace MivaNix.SmartLine
{
    public sealed class SmartLineResult : ShareableBase, IObject
    {
        /// <summary>
        /// A null value is treated as disposed: each member below throws ObjectDisposedException
        /// instead of calling native code.
        /// </summary>
        private InteropHandle _interopHandle;

        public override IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Internal, so instances come from the factory lambdas that Registration_ registers for
        /// this type rather than from callers; the handle is stored without checks.
        /// </summary>
        internal SmartLineResult(InteropHandle handle)
        {
            this._interopHandle = handle;
        }
        public double Score
        {
            get
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                // The native export writes the score here; its returned status is checked first,
                // so a failed call surfaces as an exception rather than an unset value.
                double _inoutArg_;
                var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineResult_Get_Score(Conversion.ToHandle(this), out _inoutArg_);
                instanceData_.ThrowIfError();
                return _inoutArg_;
            }
        }

        /// <summary>
        /// Each read of these properties makes a fresh native call, so keep the value in a local
        /// when it is used repeatedly.
        /// </summary>
        public MivaNix.LineMax.LineMaxResult LineMaxResult
        {
            get
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                // Nested objects come back as InstanceData, which Conversion.GetObject turns into
                // a managed wrapper of the requested type.
                InstanceData _resultInstanceData_;
                var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineResult_Get_LineMaxResult(Conversion.ToHandle(this), out _resultInstanceData_);
                instanceData_.ThrowIfError();
                return Conversion.GetObject<MivaNix.LineMax.LineMaxResult>(_resultInstanceData_);
            }
        }

        public MivaNix.ELCore.ISegmentResult SegmentResult
        {
            get
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InstanceData _resultInstanceData_;
                // The result is requested through the ISegmentResult interface rather than as a
                // concrete class.
                var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineResult_Get_SegmentResult(Conversion.ToHandle(this), out _resultInstanceData_);
                instanceData_.ThrowIfError();
                return Conversion.GetObject<MivaNix.ELCore.ISegmentResult>(_resultInstanceData_);
            }
        }

        public MivaNix.ELCore.SegmentResults ConsideredSegmentResults
        {
            get
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InstanceData _resultInstanceData_;
                var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineResult_Get_ConsideredSegmentResults(Conversion.ToHandle(this), out _resultInstanceData_);
                instanceData_.ThrowIfError();
                return Conversion.GetObject<MivaNix.ELCore.SegmentResults>(_resultInstanceData_);
            }
        }

        /// <summary>
        /// Type metadata is also fetched from the native object rather than built from the managed
        /// type.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InstanceData _resultInstanceData_;
            var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineResult_GetTypeMeta_const_(Conversion.ToHandle(this), out _resultInstanceData_);
            instanceData_.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_resultInstanceData_);
        }

        /// <summary>
        /// The text is produced natively and arrives as a string pointer for Conversion.GetString,
        /// so even string formatting or debugger display of a disposed wrapper raises
        /// ObjectDisposedException.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            IntPtr _resultArg_;
            var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineResult_ToString_(Conversion.ToHandle(this), out _resultArg_);
            instanceData_.ThrowIfError();
            return Conversion.GetString(_resultArg_);
        }

        /// <summary>
        /// Hashes the native address, so two wrapper objects around the same native object hash
        /// alike, which matches Equals.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality compares the type and the native addresses rather than reference identity.
        /// Calling obj's own GetHashCode means a disposed obj throws here as well.
        /// </summary>
        public override bool Equals(object obj)
        {
            SmartLineResult other = obj as SmartLineResult;
            if ((object)other == null)
                return false;
            // this.GetHashCode likewise throws when this wrapper is disposed; matching hashes are
            // only a quick filter, and the address comparison decides.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Casting to object avoids recursing into this operator: both null gives true, a null with
        /// b non-null gives false, and otherwise Equals decides, returning false for a null b.
        /// </summary>
        public static bool operator ==(SmartLineResult a, SmartLineResult b)
        {
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }

        public static bool operator !=(SmartLineResult a, SmartLineResult b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Native declarations: each returns an InstanceData status and delivers its value through
        /// the out parameter, with the instance passed as a raw pointer.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineResult_Get_Score(IntPtr instance, out double _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineResult_Get_LineMaxResult(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineResult_Get_SegmentResult(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineResult_Get_ConsideredSegmentResults(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineResult_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineResult_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
    }

    /// <summary>
    /// Pairs a string identifier with a SmartLineResults collection, using the same handle check,
    /// status check and address-based equality as SmartLineResult.
    /// </summary>
    public sealed class SmartLineVerificationResult : ShareableBase, IObject
    {
        private InteropHandle _interopHandle;

        public override IInteropHandle Handle { get { return _interopHandle; } }

        internal SmartLineVerificationResult(InteropHandle handle)
        {
            this._interopHandle = handle;
        }
        public string Identifier
        {
            get
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                IntPtr _resultArg_;
                // Strings come back as a native pointer, and Conversion.GetString builds the
                // managed string from it.
                var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineVerificationResult_Get_Identifier(Conversion.ToHandle(this), out _resultArg_);
                instanceData_.ThrowIfError();
                return Conversion.GetString(_resultArg_);
            }
        }

        /// <summary>
        /// Each read makes a new native call; the returned wrappers compare equal by native address
        /// even when they are different managed objects.
        /// </summary>
        public SmartLineResults SmartLineResults
        {
            get
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InstanceData _resultInstanceData_;
                var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineVerificationResult_Get_SmartLineResults(Conversion.ToHandle(this), out _resultInstanceData_);
                instanceData_.ThrowIfError();
                return Conversion.GetObject<SmartLineResults>(_resultInstanceData_);
            }
        }

        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InstanceData _resultInstanceData_;
            var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineVerificationResult_GetTypeMeta_const_(Conversion.ToHandle(this), out _resultInstanceData_);
            instanceData_.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_resultInstanceData_);
        }

        public override string ToString()
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            IntPtr _resultArg_;
            var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineVerificationResult_ToString_(Conversion.ToHandle(this), out _resultArg_);
            instanceData_.ThrowIfError();
            return Conversion.GetString(_resultArg_);
        }

        public override int GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Address-based equality as in SmartLineResult; a disposed wrapper on either side makes
        /// the GetHashCode calls throw.
        /// </summary>
        public override bool Equals(object obj)
        {
            SmartLineVerificationResult other = obj as SmartLineVerificationResult;
            if ((object)other == null)
                return false;
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(SmartLineVerificationResult a, SmartLineVerificationResult b)
        {
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }

        public static bool operator !=(SmartLineVerificationResult a, SmartLineVerificationResult b)
        {
            return !(a == b);
        }

        private class InteropSupport
        {
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineVerificationResult_Get_Identifier(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineVerificationResult_Get_SmartLineResults(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineVerificationResult_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineVerificationResult_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
    }

    /// <summary>
    /// Read-only collection of SmartLineResult whose count and items stay in native memory; the
    /// overridden Count, GetItem, indexer, CopyTo and GetEnumerator each reach them through native
    /// calls.
    /// </summary>
    public sealed class SmartLineResults : MivaNix.SmartLine.Implementation.ReadOnlyCollectionOfSmartLineResultPtr, MivaNix.Meta.IHaveFakePropertyMeta, IObject
    {
        private InteropHandle _interopHandle;

        public override IInteropHandle Handle { get { return _interopHandle; } }

        internal SmartLineResults(InteropHandle handle)
        {
            this._interopHandle = handle;
        }
        /// <summary>
        /// Count is a native call on every read, which is why the loops below read it once into a
        /// local.
        /// </summary>
        public override int Count
        {
            get
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                int _inoutArg_;
                var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineResults_Get_Count(Conversion.ToHandle(this), out _inoutArg_);
                instanceData_.ThrowIfError();
                return _inoutArg_;
            }
        }

        /// <summary>
        /// Returned through the IImage interface via the same InstanceData conversion as the other
        /// nested objects.
        /// </summary>
        public MivaNix.IImage ProcessedInputImage
        {
            get
            {
                if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
                InstanceData _resultInstanceData_;
                var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineResults_Get_ProcessedInputImage(Conversion.ToHandle(this), out _resultInstanceData_);
                instanceData_.ThrowIfError();
                return Conversion.GetObject<MivaNix.IImage>(_resultInstanceData_);
            }
        }

        /// <summary>
        /// No managed bounds check is made; an out-of-range index is left to the native export, and
        /// any failure status it reports becomes an exception through ThrowIfError.
        /// </summary>
        public override SmartLineResult GetItem(int index)
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InstanceData _resultInstanceData_;
            var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineResults_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out _resultInstanceData_);
            instanceData_.ThrowIfError();
            return Conversion.GetObject<SmartLineResult>(_resultInstanceData_);
        }

        /// <summary>
        /// Looks up one result by a class name, which the declaration below marshals as UTF-8; the
        /// matching itself happens natively.
        /// </summary>
        public SmartLineResult ResultLine(string className)
        {
            if (_interopHandle == null) throw new System.ObjectDisposedException("Handle");
            InstanceData _resultInstanceData_;
            var instanceData_ = InteropSupport.MivaNix_SmartLine_SmartLineResults_ResultLine_0_const_std_string_ref_const_(Conversion.ToHandle(this), className, out _resultInstanceData_);
            instanceData_.ThrowIfError();
            return Conversion.GetObject<SmartLineResult>(_resultInstanceData_);
        }

        public override int GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");

            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            SmartLineResults other = obj as SmartLineResults;
            if ((object)other == null)
                return false;
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(SmartLineResults a, SmartLineResults b)
        {
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }

        public static bool operator !=(SmartLineResults a, SmartLineResults b)
        {
            return !(a == b);
        }

        /// <summary>
        /// A null array or an index outside 0..Length throws, and so does too little room: Length
        /// 5, arrayIndex 3 and Count 3 gives 5 - 3 = 2 &lt; 3. arrayIndex equal to Length passes
        /// only for an empty collection.
        /// </summary>
        public override void CopyTo(MivaNix.SmartLine.SmartLineResult[] array, int arrayIndex)
        {
            if (array == null)
                throw new System.ArgumentNullException("array");
            if (arrayIndex < 0 || arrayIndex > array.Length)
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            if (array.Length - arrayIndex < Count)
                throw new System.ArgumentOutOfRangeException("arrayIndex");

            // Count is read again here, a second native call after the check, and each element is
            // then fetched with its own native call.
            int _size_ = Count;
            for (int i = 0; i < _size_; ++i)
                array[arrayIndex + i] = GetItem(i);
        }

        /// <summary>
        /// As an iterator, nothing runs until the first MoveNext, so a disposed collection throws
        /// then rather than when GetEnumerator is called. The size is captured once, and items are
        /// fetched lazily by index up to that count.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<MivaNix.SmartLine.SmartLineResult> GetEnumerator()
        {
            int _size_ = Count;
            for (int i = 0; i < _size_; ++i)
                yield return GetItem(i);
        }

        /// <summary>
        /// Adds nothing to GetItem, so it shares its bounds handling and disposal check.
        /// </summary>
        public override SmartLineResult this[int index] { get { return GetItem(index); } }

        /// <summary>
        /// Debugger view over any SmartLineResult sequence: Items copies it into an array at one
        /// native call per element, and a null target shows as empty.
        /// </summary>
        internal class DebugView
        {
            private IEnumerable<SmartLineResult> _target;

            public DebugView(IEnumerable<SmartLineResult> t)
            {
                _target = t;
            }

            /// <summary>
            /// RootHidden shows the array elements directly under the object instead of under an
            /// Items node.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public SmartLineResult[] Items
            {
                get
                {
                    if (_target != null)
                        return _target.ToArray();
                    else
                        return new SmartLineResult[0];
                }
            }
        }
        /// <summary>
        /// ResultLine's string parameter is marshaled as a UTF-8 C string; the other exports take
        /// only the instance pointer and, for items, an int index.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineResults_Get_Count(IntPtr instance, out int _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineResults_Get_ProcessedInputImage(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineResults_Item_0_int32_tconst_(IntPtr instance, int index, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineResults_ResultLine_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)]string className, out InstanceData _OutResult_);
        }
    }

}
