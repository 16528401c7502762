/*
 * Wraps a native COM results object in a managed collection and dictionary that is read-only,
 * disposable, cloneable and serializable. The serialization members and GetImpl reach the native
 * object through EnsureCom, which creates it from the static factory on first use and refuses to
 * work after disposal. Serialization passes that native pointer, with the SerializationInfo and
 * context, to Module1 helpers in both directions. Dictionary reads go through the string indexer
 * and IndexOfKey, every mutating dictionary call throws NotSupportedException, and both dispose
 * paths end in __EndDispose.
 */
using System;
using System.Collections;
namespace Cognex.VisionPro {
	[global::System.Serializable]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The object that provides access to the aggregate tolerance status as well as the individual tolerance results.")]
	[global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogDataAnalysisResults\"]/CONTENT' />")]
	public partial class CogDataAnalysisResults
		: global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable, System.ICloneable, System.Runtime.Serialization.ISerializable, ICollection, IDictionary {
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
		/// <summary>
		/// The native pointer is excluded from .NET serialization; the object's state travels
		/// through GetObjectData and the serialization constructor instead.
		/// </summary>
		[global::System.NonSerialized]
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected unsafe global::ICogDataAnalysisResults_Disp* __com;
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected bool __disposed;
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		internal virtual unsafe global::ICogDataAnalysisResults_Disp* EnsureCom() {
			if (__disposed)
				throw new global::System.ObjectDisposedException($"CogDataAnalysisResults");
			if (__com == null)
				attachCom((global::ICogDataAnalysisResults_Disp*) __factory.CreateInstance());
			return __com;
		}
		private unsafe CogDataAnalysisResults(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
			// A freshly constructed instance has no native object yet, so EnsureCom creates one
			// here before Module1.bdq receives it together with the incoming info and context.
			global::Module1.bdq((global::IUnknown*)EnsureCom(), info, context);
			// GC.KeepAlive keeps this wrapper reachable until the native call above has returned,
			// so finalization cannot release the pointer while it is still in use.
			global::System.GC.KeepAlive(this);
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
		public CogDataAnalysisResults() {
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogDataAnalysisResults(global::System.IntPtr impl) {
			SetImpl(impl);
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl() {
			// On an instance that has no native object yet, this call creates one, so it never
			// returns a null pointer unless the factory does.
			return new global::System.IntPtr(EnsureCom());
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void __Dispose() {
			__EndDispose();
		}
		void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
			GetObjectData(info, context);
		}
		protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
			// Module1.bdp receives the native object with the outgoing info; EnsureCom throws if
			// the instance was already disposed.
			global::Module1.bdp((global::IUnknown*)EnsureCom(), info, context);
			global::System.GC.KeepAlive(this);
		}
		object global::System.ICloneable.Clone() {
			return Clone();
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual object Clone() {
			return new CogDataAnalysisResults(this);
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
		public virtual bool IsSynchronized {
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get {
				// Access is never reported as synchronized; callers that share an instance across
				// threads must lock SyncRoot themselves.
				return false;
			}
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Gets an object that can be used to synchronize access to this collection.")]
		public virtual object SyncRoot {
			get {
				// SyncRoot is the instance itself, so any code locking it contends with other code
				// that locks the same object.
				return this;
			}
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Copies the contents of this collection to an array.")]
		[global::Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("index", "The index from which to start copying.")]
		[global::Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("array", "The array into which to copy.")]
		public virtual void CopyTo(global::System.Array array, int index) {
			if (array == null)
				throw new global::System.ArgumentNullException();
			if (index < 0)
				throw new global::System.ArgumentOutOfRangeException();
			// Example: with Count 3 and index 2, an array of length 5 receives items in slots 2, 3
			// and 4, while length 4 fails the check and throws ArgumentException.
			if (array.Rank <= 1 && Count + index <= array.GetLength(0)) {
				// Count is captured once for the loop, but it is also read separately in the
				// bounds check above.
				for (int __index = 0, __count = Count; __index < __count; ++__index) {
					array.SetValue(_GetObjectItem(__index), __index + index);
				}
			}
			else {
				throw new global::System.ArgumentException();
			}
		}
		private object _GetObjectItem(int index) {
			// Items are fetched by position through the integer indexer, in index order.
			return this[index];
		}
		global::System.Collections.ICollection IDictionary.Keys {
			get {
				// Each call returns a new key view that wraps this instance.
				return new global::Cognex.VisionPro.Implementation.Internal.CogDataAnalysisResultsKeyCollection(this);
			}
		}
		global::System.Collections.ICollection IDictionary.Values {
			get {
				// Values returns the instance itself, so enumerating values uses this class's own
				// collection enumeration and count.
				return this;
			}
		}
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
		bool global::System.Collections.IDictionary.Contains(object key) {
			// The key is cast to string, so a non-string key throws InvalidCastException; any
			// index of zero or more counts as found.
			return IndexOfKey((string) key) >= 0;
		}
		global::System.Collections.IDictionaryEnumerator global::System.Collections.IDictionary.GetEnumerator() {
			return new global::Cognex.VisionPro.Implementation.Internal.CogDataAnalysisResultsDictionaryEnumerator(this);
		}
		bool global::System.Collections.IDictionary.IsReadOnly {
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get {
				return true;
			}
		}
		bool global::System.Collections.IDictionary.IsFixedSize {
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get {
				return true;
			}
		}
		object global::System.Collections.IDictionary.this[object key] {
			get {
				// The same string cast applies, and the lookup is done by the string indexer.
				return this[(string)key];
			}
			set {
				throw new global::System.NotSupportedException($"Cannot Set items in a read-only collection.");
			}
		}
		void global::System.Collections.IDictionary.Add(object key, object value) {
			throw new global::System.NotSupportedException($"Cannot Add items to a read-only collection.");
		}
		void global::System.Collections.IDictionary.Remove(object key) {
			throw new global::System.NotSupportedException($"Cannot Remove items from a read-only collection.");
		}
		void global::System.Collections.IDictionary.Clear() {
			throw new global::System.NotSupportedException($"Cannot Clear a read-only collection.");
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		void global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.OnEvent(global::System.IntPtr pviid, int dispID, int numArgs, global::System.IntPtr pvArgs) {
		}
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				__Dispose();
			}
			else {
				__EndDispose();
			}
		}
		public sealed override void Dispose() {
			Dispose(true);
			// Suppressing finalization after an explicit dispose keeps the native object from
			// being released a second time by a finalizer.
			global::System.GC.SuppressFinalize(this);
		}
		[global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator {
			public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl) {
				// The normal GCHandle roots the new wrapper until it is freed, so whoever receives
				// the returned IntPtr is responsible for freeing the handle.
				return global::System.Runtime.InteropServices.GCHandle.ToIntPtr(global::System.Runtime.InteropServices.GCHandle.Alloc(new CogDataAnalysisResults(impl)));
			}
			public CreatorClass() {
			}
		}
	}
}
