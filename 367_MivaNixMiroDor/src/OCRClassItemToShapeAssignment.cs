/*
 * Wraps a native assignment object that links a class item to a shape for OCR training images,
 * reaching it through an interop handle and the P/Invoke entry points in the nested InteropSupport
 * class. Each public member first checks that the handle is present, passes it to a native
 * function, checks the returned InstanceData with ThrowIfError, and converts any output back into
 * a managed value. Change notifications flow the other way: subscribing registers a native
 * callback that raises the managed Changed event. Equality and hashing use the native address, so
 * two wrappers of the same native object compare equal.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.ELCore;
using System.Runtime.InteropServices;

namespace MivaNix.MiroDor
{
    /// <summary>
    /// OCR の学習画像用のクラスアイテムとシェイプのアサインメントを表すクラスです。
    /// </summary>
    public sealed class OCRClassItemToShapeAssignment : ClassItemToShapeAssignment, IObject
    {
        /// <summary>
        /// Fixed value of 1; InteropSupport also declares a native getter for a member with this
        /// name.
        /// </summary>
        public const long SfTrainingConfidence = 1L;

        public OCRClassItemToShapeAssignment(IClassItem classItem, IShape shape)
        {
            // Both arguments are reduced to native handles before the call; if the native
            // constructor reports an error, ThrowIfError throws before _interopHandle is assigned,
            // so the failed object never holds a handle.
            var _ex_ =
            InteropSupport.MivaNix_MiroDor_OCRClassItemToShapeAssignment_Construct_0_std_shared_ptr_MivaNix_ELCore_IClassItem__1_std_shared_ptr_MivaNix_IShape_(Conversion.ToHandle((IObject)classItem), Conversion.ToHandle((IObject)shape), out var handle);
            _ex_.ThrowIfError();
            _interopHandle = new InteropHandle(handle);
        }

        /// <summary>
        /// Wraps a handle that already points at a native object without calling the native
        /// constructor, for code in this assembly that receives an existing assignment.
        /// </summary>
        internal OCRClassItemToShapeAssignment(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Changed イベントはアサインメントの値が変更される場合に発生します．他のイベントと同様にこのイベントの購読手順は， 
        /// EventExtension クラスの拡張メソッドに記載されています．このイベントは， SuspendChangedEvent() と 
        /// ResumeAndRaiseChangedEvent() を利用してデバウンスすることができます．詳細は， ChangedEventSuspended を参照ください。
        /// </summary>
        public sealed override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Subscriber id 0 is used for both add and remove, so a handler must be removed
                // with the same id it was added with; the ChangedEvent type argument supplies the
                // native subscribe and unsubscribe calls for this class.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }
        /// <summary>
        /// アサインメントのトレーニング信頼度を取得します。
        /// </summary>
        public double TrainingConfidence
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The value is read from the native object on every access; nothing is cached on
                // the managed side.
                var _ex_ = InteropSupport.MivaNix_MiroDor_OCRClassItemToShapeAssignment_Get_TrainingConfidence(Conversion.ToHandle((IObject)this), out var _OutResult_);
                _ex_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The suspend counter moved by the two methods below; like the other getters, it is read
        /// from the native object on each access.
        /// </summary>
        public sealed override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var _ex_ = InteropSupport.MivaNix_MiroDor_OCRClassItemToShapeAssignment_Get_ChangedEventSuspended(Conversion.ToHandle((IObject)this), out var _OutResult_);
                _ex_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// ChangedEvent を再開します。 Suspend と Resume の呼出しは同数です。ChangedEventSuspended が 0 になると、保留中の ChangedEvent 
        /// が発生します。このイベントは、異なるアサインメント プロパティを大きく変更する場合に役に立ちます。たとえば、１つの Resume/Supspend ペアを 
        /// 使用する場合、結果有効性のような複数のプロパティを大きく変更し、保持中イベントを早急に発生することができます。
        /// </summary>
        public sealed override void ResumeAndRaiseChangedEvent()
        {
            // The null-handle check turns use after disposal into ObjectDisposedException before
            // any native call is made with a missing handle.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // There is no output to return, so the error check is chained directly onto the call.
            InteropSupport.MivaNix_MiroDor_OCRClassItemToShapeAssignment_ResumeAndRaiseChangedEvent_(Conversion.ToHandle((IObject)this)).ThrowIfError();
        }
        /// <summary>
        /// ChangedEvent を一時停止します。 ResumeAndRaiseChangedEvent をご覧ください。
        /// </summary>
        public sealed override void SuspendChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InteropSupport.MivaNix_MiroDor_OCRClassItemToShapeAssignment_SuspendChangedEvent_(Conversion.ToHandle((IObject)this)).ThrowIfError();
        }

        public sealed override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _ex_ = InteropSupport.MivaNix_MiroDor_OCRClassItemToShapeAssignment_GetTypeMeta_const_(Conversion.ToHandle((IObject)this), out var _OutResult_);
            _ex_.ThrowIfError();
            // The native call yields an InstanceData that GetObject turns into a managed TypeMeta;
            // the cast restates the type already given to GetObject.
            return (MivaNix.Meta.TypeMeta)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        public sealed override string ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var _ex_ = InteropSupport.MivaNix_MiroDor_OCRClassItemToShapeAssignment_ToString_(Conversion.ToHandle((IObject)this), out var _OutResult_);
            _ex_.ThrowIfError();
            // The native side returns a string pointer, which GetString converts into a managed
            // string.
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }

        public override int GetHashCode()
        {
            // Unlike the other members, this checks the Handle property; a null Handle throws
            // ObjectDisposedException, and Equals inherits that because it calls GetHashCode on
            // both sides.
            if (Handle == null) throw new ObjectDisposedException("Handle");
            
            // Hashing the native address gives every wrapper around the same native object the
            // same hash, which keeps hashing consistent with Equals.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A null obj fails the pattern and returns false; any ClassItemToShapeAssignment is
            // accepted, not only this sealed class.
            if (!(obj is ClassItemToShapeAssignment other))
            {
                return false;
            }

            // Two objects count as equal when both wrap the same native object.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(OCRClassItemToShapeAssignment a, OCRClassItemToShapeAssignment b)
        {
            // The object casts compare references directly; using == on the typed operands would
            // call this operator again and recurse without end. Two nulls are equal, and null
            // against a non-null value is not.
            if ((object)a == null)
                return (object)b == null;

            // a is non-null here, so a null b reaches Equals and returns false.
            return a.Equals(b);
        }

        public static bool operator !=(OCRClassItemToShapeAssignment a, OCRClassItemToShapeAssignment b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Native entry points for this class; each returns an InstanceData whose error the callers
        /// raise with ThrowIfError, and any result arrives through an out parameter.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRClassItemToShapeAssignment_Construct_0_std_shared_ptr_MivaNix_ELCore_IClassItem__1_std_shared_ptr_MivaNix_IShape_")]
            public static extern InstanceData MivaNix_MiroDor_OCRClassItemToShapeAssignment_Construct_0_std_shared_ptr_MivaNix_ELCore_IClassItem__1_std_shared_ptr_MivaNix_IShape_(IntPtr classItem, IntPtr shape, out InstanceData _OutResult_);
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRClassItemToShapeAssignment_Get_TrainingConfidence")]
            public static extern InstanceData MivaNix_MiroDor_OCRClassItemToShapeAssignment_Get_TrainingConfidence(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRClassItemToShapeAssignment_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_MiroDor_OCRClassItemToShapeAssignment_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRClassItemToShapeAssignment_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_MiroDor_OCRClassItemToShapeAssignment_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRClassItemToShapeAssignment_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_MiroDor_OCRClassItemToShapeAssignment_SuspendChangedEvent_(IntPtr instance);
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRClassItemToShapeAssignment_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_MiroDor_OCRClassItemToShapeAssignment_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRClassItemToShapeAssignment_ToString_")]
            public static extern InstanceData MivaNix_MiroDor_OCRClassItemToShapeAssignment_ToString_(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRClassItemToShapeAssignment_Member_Get_SfTrainingConfidence")]
            public static extern InstanceData MivaNix_MiroDor_OCRClassItemToShapeAssignment_Member_Get_SfTrainingConfidence(out long _OutResult_);
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRClassItemToShapeAssignment_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRClassItemToShapeAssignment_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, OCRClassItemToShapeAssignmentChangedEventCallback callback, IntPtr releaseGCHandle);
            [DllImport("MivaNix.DraraRex.ffi.dll", EntryPoint = "MivaNix_MiroDor_OCRClassItemToShapeAssignment_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_MiroDor_OCRClassItemToShapeAssignment_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            /// <summary>
            /// Signature the native side calls when the assignment changes; both arguments arrive
            /// as InstanceData and are turned into managed objects inside ChangedEvent.
            /// </summary>
            public delegate void OCRClassItemToShapeAssignmentChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// A delegate passed to native code must stay reachable while native code can still
                /// call it; keeping it in a field holds that reference for the lifetime of this
                /// handler object.
                /// </summary>
                private OCRClassItemToShapeAssignmentChangedEventCallback callback;
                public ChangedEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        // The sender is converted as a plain object and the argument as
                        // ChangedEventArgs, then Raise hands both to the managed subscribers.
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Passes the stored delegate rather than a new one, together with the release
                    // function pointer supplied by the base class.
                    InteropSupport.MivaNix_MiroDor_OCRClassItemToShapeAssignment_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_MiroDor_OCRClassItemToShapeAssignment_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
