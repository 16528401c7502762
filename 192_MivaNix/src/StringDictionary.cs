/*
 * Wraps a string-to-string dictionary that lives in native code and exposes it through the
 * DictionaryOfstring members it overrides. Each instance holds one InteropHandle. Most members
 * check that handle, convert the wrapper to a native pointer with Conversion.ToHandle and call a
 * P/Invoke function in the nested InteropSupport class. They then turn the returned status into an
 * exception with ThrowIfError, and only after that read the out parameters. Events are not stored
 * here: each add or remove accessor passes the handler to EventManager with a fixed slot number
 * and a nested handler type, whose callback turns native arguments back into managed event args.
 * Contains, CopyTo, the indexer and the key-value Add and Remove are built on those native-backed
 * members rather than calling native code themselves.
 */
using System;
using System.Collections.Generic;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Implementation;

namespace MivaNix {
	/// <summary>
	/// Sealed, so these overrides are the final behavior. The IObject cast of this is what each
	/// direct native call hands to Conversion.ToHandle.
	/// </summary>
	public sealed class StringDictionary: DictionaryOfstring, IObject {
		/// <summary>
		/// The only state the wrapper keeps; keys, values and event registrations all stay on the
		/// native side. It is assigned only in the constructors, and each checked member throws
		/// ObjectDisposedException while it is null.
		/// </summary>
		private global::Cognex.Rbbt.Interop.InteropHandle _interopHandle;
		/// <summary>
		/// Returned as the interface type. GetHashCode and Equals read its Address, and the event
		/// accessors pass it to EventManager rather than a raw pointer.
		/// </summary>
		override public global::Cognex.Rbbt.Interop.IInteropHandle Handle {
			get {
				return _interopHandle;
			}
		}
		/// <summary>
		/// Creates a fresh native dictionary rather than adopting an existing one.
		/// </summary>
		public StringDictionary() {
			global::Cognex.Rbbt.Interop.InstanceData createErrors;
			global::Cognex.Rbbt.Interop.InstanceData createResult;
			// The native constructor reports success or failure through its return value and
			// delivers the new instance through createResult. ThrowIfError runs first, so a failed
			// construction throws here and is never wrapped in a handle.
			createErrors = InteropSupport.MivaNix_StringDictionary_Construct_(out createResult);
			createErrors.ThrowIfError();
			_interopHandle = new InteropHandle(createResult);
		}
		/// <summary>
		/// Adopts a handle that already exists, so no native constructor runs. A null handle here
		/// would leave every checked member throwing ObjectDisposedException.
		/// </summary>
		internal StringDictionary(InteropHandle handle) {
			_interopHandle = handle;
		}
		/// <summary>
		/// Changed uses slot 0, and the slots 0 to 8 are distinct per event. Each add and remove
		/// pair passes the same slot, and add also names the nested InteropSupport handler type
		/// that knows which native Subscribe and Unsubscribe pair to call. Keep those three things
		/// matched when editing or adding an event.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed {
			add {
				// Checked before Handle is read, so subscribing on a wrapper without a handle
				// fails with ObjectDisposedException instead of reaching EventManager.
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				// The second type argument, ChangedEvent, is the adapter that turns the native
				// sender and argument into a ChangedEventArgs when the event fires.
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}
			remove {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				// Unsubscribe takes no handler type, only the event-args type, the handle, the
				// slot and the delegate to detach.
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}
		/// <summary>
		/// Clearing (slot 1) and Cleared (slot 2) carry no data, so their handler types raise
		/// System.EventArgs.Empty with only the sender filled in.
		/// </summary>
		public override event EventHandler<System.EventArgs> Clearing {
			add {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
			}
			remove {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
			}
		}
		public override event EventHandler<System.EventArgs> Cleared {
			add {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
			}
			remove {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
			}
		}
		/// <summary>
		/// InsertingItem (slot 3) and InsertedItem (slot 4) share DictionaryInsertEventArgs built
		/// from two native strings. They differ only in slot and in which native event their
		/// handler type attaches to.
		/// </summary>
		public override event EventHandler<DictionaryInsertEventArgs<string, string>> InsertingItem {
			add {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<DictionaryInsertEventArgs<string, string>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
			}
			remove {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<DictionaryInsertEventArgs<string, string>>(Handle, 3, value);
			}
		}
		public override event EventHandler<DictionaryInsertEventArgs<string, string>> InsertedItem {
			add {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<DictionaryInsertEventArgs<string, string>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
			}
			remove {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<DictionaryInsertEventArgs<string, string>>(Handle, 4, value);
			}
		}
		/// <summary>
		/// RemovingItem (slot 5) and RemovedItem (slot 6) follow the same pattern with
		/// DictionaryRemoveEventArgs, which is also built from two native strings.
		/// </summary>
		public override event EventHandler<DictionaryRemoveEventArgs<string, string>> RemovingItem {
			add {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<DictionaryRemoveEventArgs<string, string>, InteropSupport.RemovingItemEvent>(Handle, 5, value);
			}
			remove {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<DictionaryRemoveEventArgs<string, string>>(Handle, 5, value);
			}
		}
		public override event EventHandler<DictionaryRemoveEventArgs<string, string>> RemovedItem {
			add {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<DictionaryRemoveEventArgs<string, string>, InteropSupport.RemovedItemEvent>(Handle, 6, value);
			}
			remove {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<DictionaryRemoveEventArgs<string, string>>(Handle, 6, value);
			}
		}
		/// <summary>
		/// ReplacingItem (slot 7) and ReplacedItem (slot 8) carry three strings, which their
		/// handler types pass to DictionaryReplaceEventArgs in the order native code supplies them.
		/// </summary>
		public override event EventHandler<DictionaryReplaceEventArgs<string, string>> ReplacingItem {
			add {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<DictionaryReplaceEventArgs<string, string>, InteropSupport.ReplacingItemEvent>(Handle, 7, value);
			}
			remove {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<DictionaryReplaceEventArgs<string, string>>(Handle, 7, value);
			}
		}
		public override event EventHandler<DictionaryReplaceEventArgs<string, string>> ReplacedItem {
			add {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<DictionaryReplaceEventArgs<string, string>, InteropSupport.ReplacedItemEvent>(Handle, 8, value);
			}
			remove {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<DictionaryReplaceEventArgs<string, string>>(Handle, 8, value);
			}
		}
		/// <summary>
		/// Read from native code on each access with no caching, so it reflects changes made
		/// through any other wrapper of the same native object. CopyTo reads it twice: once for the
		/// room check and once for the loop bound.
		/// </summary>
		public override int Count {
			get {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.InstanceData createErrors;
				int getValueResult;
				createErrors = InteropSupport.MivaNix_StringDictionary_Get_Count(Conversion.ToHandle((IObject)this), out getValueResult);
				createErrors.ThrowIfError();
				return getValueResult;
			}
		}
		/// <summary>
		/// Returned exactly as native code reports it, with the bool marshaled as one byte. Add,
		/// setItem and Clear do not consult it on this side, so any read-only rule is enforced
		/// natively.
		/// </summary>
		public override bool IsReadOnly {
			get {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.InstanceData createErrors;
				bool getValueResult;
				createErrors = InteropSupport.MivaNix_StringDictionary_Get_IsReadOnly(Conversion.ToHandle((IObject)this), out getValueResult);
				createErrors.ThrowIfError();
				return getValueResult;
			}
		}
		/// <summary>
		/// An int rather than a flag, fetched from native state on each access like Count.
		/// SuspendChangedEvent and ResumeAndRaiseChangedEvent below keep no managed state, so this
		/// is the only related value visible here.
		/// </summary>
		public override int ChangedEventSuspended {
			get {
				if(this._interopHandle == null)
					throw new System.ObjectDisposedException("Handle");
				global::Cognex.Rbbt.Interop.InstanceData createErrors;
				int getValueResult;
				createErrors = InteropSupport.MivaNix_StringDictionary_Get_ChangedEventSuspended(Conversion.ToHandle((IObject)this), out getValueResult);
				createErrors.ThrowIfError();
				return getValueResult;
			}
		}
		/// <summary>
		/// The key is marshaled as a UTF-8 string, and the answer comes back as a one-byte bool
		/// that is read only after ThrowIfError has passed.
		/// </summary>
		public override bool ContainsKey(string key) {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			global::Cognex.Rbbt.Interop.InstanceData createErrors;
			bool extractResult;
			createErrors = InteropSupport.MivaNix_StringDictionary_ContainsKey_0_const_std_string_ref_const_(Conversion.ToHandle((IObject)this), key, out extractResult);
			createErrors.ThrowIfError();
			bool returnVariable = extractResult;
			return returnVariable;
		}
		/// <summary>
		/// Positional access: native code returns a pointer to the key string at index, and
		/// Conversion.GetString turns it into a managed string. No range check of index happens on
		/// this side.
		/// </summary>
		public override string Key(int index) {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			global::Cognex.Rbbt.Interop.InstanceData createErrors;
			global::System.IntPtr extractResult;
			createErrors = InteropSupport.MivaNix_StringDictionary_Key_0_int32_tconst_(Conversion.ToHandle((IObject)this), index, out extractResult);
			createErrors.ThrowIfError();
			string returnVariable = Conversion.GetString(extractResult);
			return returnVariable;
		}
		/// <summary>
		/// Backs the indexer getter. Unlike TryGetValue there is no found flag, so the result is
		/// either the string native code returns or an exception raised by ThrowIfError.
		/// </summary>
		public override string GetItemByKey(string key) {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			global::Cognex.Rbbt.Interop.InstanceData createErrors;
			global::System.IntPtr extractResult;
			createErrors = InteropSupport.MivaNix_StringDictionary_Item_0_const_std_string_ref_const_(Conversion.ToHandle((IObject)this), key, out extractResult);
			createErrors.ThrowIfError();
			string returnVariable = Conversion.GetString(extractResult);
			return returnVariable;
		}
		/// <summary>
		/// Two out values come back from one native call, the value pointer and the found flag.
		/// value is converted with Conversion.GetString even when the flag is false, so callers
		/// should read it only when the method returns true.
		/// </summary>
		public override bool TryGetValue(string key, out string value) {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			global::Cognex.Rbbt.Interop.InstanceData createErrors;
			global::System.IntPtr getOutError_valueValue;
			bool extractResult;
			createErrors = InteropSupport.MivaNix_StringDictionary_TryGetValue_0_const_std_string_ref__1_std_string_ref_(Conversion.ToHandle((IObject)this), key, out getOutError_valueValue, out extractResult);
			createErrors.ThrowIfError();
			value = Conversion.GetString(getOutError_valueValue);
			bool returnVariable = extractResult;
			return returnVariable;
		}
		/// <summary>
		/// Fetches a key and value pair by position in a single native call, and CopyTo walks
		/// indices 0 to Count minus one through it. Both pointers are converted whatever the
		/// returned flag says.
		/// </summary>
		public override bool TryGetByIndex(int index, out string key, out string value) {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			global::Cognex.Rbbt.Interop.InstanceData createErrors;
			global::System.IntPtr getOutError_keyValue;
			global::System.IntPtr getOutError_valueValue;
			bool extractResult;
			createErrors = InteropSupport.MivaNix_StringDictionary_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_string_ref_(Conversion.ToHandle((IObject)this), index, out getOutError_keyValue, out getOutError_valueValue, out extractResult);
			createErrors.ThrowIfError();
			key = Conversion.GetString(getOutError_keyValue);
			value = Conversion.GetString(getOutError_valueValue);
			bool returnVariable = extractResult;
			return returnVariable;
		}
		/// <summary>
		/// No event is raised from managed code here. Any subscribers are reached only through the
		/// callbacks that the handler types registered natively.
		/// </summary>
		public override void Clear() {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_StringDictionary_Clear_(Conversion.ToHandle((IObject)this)).ThrowIfError();
		}
		/// <summary>
		/// Removes by key whatever the stored value is and returns the native flag. The
		/// KeyValuePair overload below adds a value check before calling this.
		/// </summary>
		public override bool Remove(string key) {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			global::Cognex.Rbbt.Interop.InstanceData createErrors;
			bool extractResult;
			createErrors = InteropSupport.MivaNix_StringDictionary_Remove_0_const_std_string_ref_(Conversion.ToHandle((IObject)this), key, out extractResult);
			createErrors.ThrowIfError();
			bool returnVariable = extractResult;
			return returnVariable;
		}
		/// <summary>
		/// Key and value both cross as UTF-8. What happens on a key that already exists is decided
		/// natively and, if it is an error, surfaces through ThrowIfError.
		/// </summary>
		public override void Add(string key, string value) {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_StringDictionary_Add_0_const_std_string_ref__1_const_std_string_ref_(Conversion.ToHandle((IObject)this), key, value).ThrowIfError();
		}
		/// <summary>
		/// Backs the indexer setter. It takes the same two UTF-8 strings as Add but calls a
		/// separate native function.
		/// </summary>
		public override void setItem(string key, string value) {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_StringDictionary_setItem_0_const_std_string_ref__1_const_std_string_ref_(Conversion.ToHandle((IObject)this), key, value).ThrowIfError();
		}
		public override void ResumeAndRaiseChangedEvent() {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_StringDictionary_ResumeAndRaiseChangedEvent_(Conversion.ToHandle((IObject)this)).ThrowIfError();
		}
		/// <summary>
		/// Counterpart of ResumeAndRaiseChangedEvent above; like it, this only forwards to native
		/// code and reports failure through ThrowIfError.
		/// </summary>
		public override void SuspendChangedEvent() {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			InteropSupport.MivaNix_StringDictionary_SuspendChangedEvent_(Conversion.ToHandle((IObject)this)).ThrowIfError();
		}
		/// <summary>
		/// The metadata arrives as InstanceData rather than a string pointer, and
		/// Conversion.GetObject wraps it as a managed TypeMeta.
		/// </summary>
		public override global::MivaNix.Meta.TypeMeta GetTypeMeta() {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			global::Cognex.Rbbt.Interop.InstanceData createErrors;
			global::Cognex.Rbbt.Interop.InstanceData useResult;
			createErrors = InteropSupport.MivaNix_StringDictionary_GetTypeMeta_const_(Conversion.ToHandle((IObject)this), out useResult);
			createErrors.ThrowIfError();
			global::MivaNix.Meta.TypeMeta returnVariable = Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(useResult);
			return returnVariable;
		}
		/// <summary>
		/// The text is produced on the native side, so this override does not return the default
		/// managed type name.
		/// </summary>
		public override string ToString() {
			if(this._interopHandle == null)
				throw new System.ObjectDisposedException("Handle");
			global::Cognex.Rbbt.Interop.InstanceData createErrors;
			global::System.IntPtr extractResult;
			createErrors = InteropSupport.MivaNix_StringDictionary_ToString_(Conversion.ToHandle((IObject)this), out extractResult);
			createErrors.ThrowIfError();
			string returnVariable = Conversion.GetString(extractResult);
			return returnVariable;
		}
		/// <summary>
		/// Hashes the native address, not the managed reference, so two wrappers around the same
		/// native object get the same hash. Handle returns the same field the other members check.
		/// </summary>
		public override int GetHashCode() {
			if(Handle == null)
				throw new System.ObjectDisposedException("Handle");
			return Handle.Address.GetHashCode();
		}
		/// <summary>
		/// Equality compares the native addresses of two StringDictionary wrappers, so it agrees
		/// with GetHashCode above. A null argument is unequal without touching the handle.
		/// </summary>
		public override bool Equals(object obj) {
			if(obj == null)
				return false;
			// as yields null for any other type, including other DictionaryOfstring
			// implementations, so those compare unequal.
			StringDictionary other = obj as StringDictionary;
			if(System.Object.ReferenceEquals(other, null))
				return false;
			// The hash comparison is a quick first test and the address comparison decides. Both
			// wrappers must hold a handle, since each side calls GetHashCode, which throws when
			// the handle is null.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}
		/// <summary>
		/// Value equality, not reference equality: null equals only null, and otherwise Equals
		/// compares native addresses. ReferenceEquals is used here so the operator does not recurse
		/// into itself.
		/// </summary>
		public static bool operator ==(StringDictionary a, StringDictionary b) {
			if(System.Object.ReferenceEquals(a, null))
				return System.Object.ReferenceEquals(b, null);
			return a.Equals(b);
		}
		public static bool operator !=(StringDictionary a, StringDictionary b) {
			return !(a == b);
		}
		/// <summary>
		/// Both parts must match: the key must be found, and the stored value must equal item.Value
		/// under the default string comparer, which is ordinal and case-sensitive. For example,
		/// with "a" mapped to "1", the pair ("a", "1") gives true and ("a", "x") gives false.
		/// </summary>
		public override bool Contains(KeyValuePair<string, string> item) {
			string tryGetValueValue;
			if(!TryGetValue(item.Key, out tryGetValueValue))
				return false;
			return EqualityComparer<string>.Default.Equals(tryGetValueValue, item.Value);
		}
		/// <summary>
		/// Argument checks run in order: null array, then start index, then room. Nothing is
		/// written to the array until all three pass.
		/// </summary>
		public override void CopyTo(KeyValuePair<string, string>[] array, int arrayIndex) {
			if(array == null) {
				throw new System.ArgumentNullException("Array is null");
			}
			// arrayIndex equal to array.Length passes this check, but the room check that follows
			// lets it through only when Count is 0.
			if(arrayIndex < 0 || arrayIndex > array.Length) {
				throw new System.ArgumentOutOfRangeException("arrayIndex is out of range");
			}
			// Uses the live Count. For example, with an array of length 5, arrayIndex 3 and 3
			// entries, 5 - 3 = 2 is less than 3, so ArgumentException is thrown.
			if(array.Length - arrayIndex < Count) {
				throw new System.ArgumentException("Array is too small");
			}
			// Count is read once more and held for the loop, so the bound test does not cross to
			// native code on each iteration.
			int count = Count;
			for(int i = 0;i < count;i++) {
				string key;
				string value;
				// An index for which TryGetByIndex returns false is skipped without advancing
				// arrayIndex. Later pairs then move up, and the end of the reserved range stays
				// untouched.
				if(TryGetByIndex(i, out key, out value))
					array[arrayIndex++] = new KeyValuePair<string, string>(key, value);
			}
		}
		/// <summary>
		/// Adds no checks of its own. The handle check and native call happen in GetItemByKey and
		/// setItem.
		/// </summary>
		public override string this[string key] {
			get {
				return GetItemByKey(key);
			}
			set {
				setItem(key, value);
			}
		}
		/// <summary>
		/// Splits the pair and calls the string overload, so it behaves exactly like Add(key,
		/// value).
		/// </summary>
		public override void Add(KeyValuePair<string, string> item) {
			Add(item.Key, item.Value);
		}
		public override bool Remove(KeyValuePair<string, string> item) {
			string valueValue;
			// Short-circuits left to right, so Remove(key) is called only when the key is found
			// and the stored value matches. For example, with "a" mapped to "1", removing ("a",
			// "2") stops at the comparison, leaves the entry in place and returns false. The
			// lookup and the removal are two separate native calls.
			return TryGetValue(item.Key, out valueValue) && EqualityComparer<string>.Default.Equals(valueValue, item.Value) && Remove(item.Key);
		}
		/// <summary>
		/// Holds the P/Invoke entry points and the per-event handler types. Each entry point
		/// returns InstanceData as its status and delivers results through out parameters, which is
		/// why every caller runs ThrowIfError before reading them.
		/// </summary>
		private class InteropSupport {
			/// <summary>
			/// Each import names the same native library and takes the instance pointer as its
			/// first argument.
			/// </summary>
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_Construct_(out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_Get_Count(global::System.IntPtr instance, out int _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_Get_IsReadOnly(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_Get_ChangedEventSuspended(global::System.IntPtr instance, out int _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ContainsKey_0_const_std_string_ref_const_(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_Key_0_int32_tconst_(global::System.IntPtr instance, int index, out global::System.IntPtr _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_Item_0_const_std_string_ref_const_(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, out global::System.IntPtr _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_TryGetValue_0_const_std_string_ref__1_std_string_ref_(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, out global::System.IntPtr value, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_TryGetByIndex_0_int32_t_1_std_string_ref__2_std_string_ref_(global::System.IntPtr instance, int index, out global::System.IntPtr key, out global::System.IntPtr value, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_Clear_(global::System.IntPtr instance);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_Remove_0_const_std_string_ref_(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_Add_0_const_std_string_ref__1_const_std_string_ref_(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_setItem_0_const_std_string_ref__1_const_std_string_ref_(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string key, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ResumeAndRaiseChangedEvent_(global::System.IntPtr instance);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_SuspendChangedEvent_(global::System.IntPtr instance);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_GetTypeMeta_const_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ToString_(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ChangedEvent_Subscribe(global::System.IntPtr instance, long subscriberId, StringDictionaryChangedEventCallback callback, global::System.IntPtr releaseGCHandle);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ChangedEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ClearingEvent_Subscribe(global::System.IntPtr instance, long subscriberId, StringDictionaryClearingEventCallback callback, global::System.IntPtr releaseGCHandle);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ClearingEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ClearedEvent_Subscribe(global::System.IntPtr instance, long subscriberId, StringDictionaryClearedEventCallback callback, global::System.IntPtr releaseGCHandle);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ClearedEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_InsertingItemEvent_Subscribe(global::System.IntPtr instance, long subscriberId, StringDictionaryInsertingItemEventCallback callback, global::System.IntPtr releaseGCHandle);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_InsertingItemEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_InsertedItemEvent_Subscribe(global::System.IntPtr instance, long subscriberId, StringDictionaryInsertedItemEventCallback callback, global::System.IntPtr releaseGCHandle);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_InsertedItemEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_RemovingItemEvent_Subscribe(global::System.IntPtr instance, long subscriberId, StringDictionaryRemovingItemEventCallback callback, global::System.IntPtr releaseGCHandle);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_RemovingItemEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_RemovedItemEvent_Subscribe(global::System.IntPtr instance, long subscriberId, StringDictionaryRemovedItemEventCallback callback, global::System.IntPtr releaseGCHandle);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_RemovedItemEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ReplacingItemEvent_Subscribe(global::System.IntPtr instance, long subscriberId, StringDictionaryReplacingItemEventCallback callback, global::System.IntPtr releaseGCHandle);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ReplacingItemEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ReplacedItemEvent_Subscribe(global::System.IntPtr instance, long subscriberId, StringDictionaryReplacedItemEventCallback callback, global::System.IntPtr releaseGCHandle);
			[global::System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_StringDictionary_ReplacedItemEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);
			/// <summary>
			/// These are the signatures native code invokes: the sender as InstanceData, followed
			/// by the event arguments. Changed has one InstanceData argument, Clearing and Cleared
			/// have none, insert and remove have two string pointers, and replace has three.
			/// </summary>
			public delegate void StringDictionaryChangedEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg0);
			public delegate void StringDictionaryClearingEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender);
			public delegate void StringDictionaryClearedEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender);
			public delegate void StringDictionaryInsertingItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg0, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg1);
			public delegate void StringDictionaryInsertedItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg0, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg1);
			public delegate void StringDictionaryRemovingItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg0, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg1);
			public delegate void StringDictionaryRemovedItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg0, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg1);
			public delegate void StringDictionaryReplacingItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg0, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg1, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg2);
			public delegate void StringDictionaryReplacedItemEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg0, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg1, [global::System.Runtime.InteropServices.Out]global::System.IntPtr arg2);
			/// <summary>
			/// Each handler class adapts one native event to InteropEventHandler. Its constructor
			/// builds the callback, and its Subscribe and Unsubscribe overrides forward to the
			/// matching native pair.
			/// </summary>
			public class ChangedEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {
				/// <summary>
				/// The delegate is kept in a field so this object holds the same instance it passed
				/// to native code. A delegate handed to native code must stay reachable for as long
				/// as native code may call it.
				/// </summary>
				private StringDictionaryChangedEventCallback callback;
				public ChangedEvent() {
					callback = (sender, arg0) => {
						// Sender and argument are both converted with Conversion.GetObject, and
						// Raise then hands them to the managed subscribers of this handler.
						Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
					};
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
					// A failed native registration throws here, inside the add accessor that
					// triggered the subscription.
					InteropSupport.MivaNix_StringDictionary_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
					InteropSupport.MivaNix_StringDictionary_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Adapter for slot 1; its native callback supplies only the sender.
			/// </summary>
			public class ClearingEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {
				private StringDictionaryClearingEventCallback callback;
				public ClearingEvent() {
					callback = (sender) => {
						// EventArgs.Empty is used because the native side passes no argument
						// beyond the sender.
						Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
					};
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
					InteropSupport.MivaNix_StringDictionary_ClearingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
					InteropSupport.MivaNix_StringDictionary_ClearingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Adapter for slot 2, built the same way as ClearingEvent but attached to the Cleared
			/// native pair.
			/// </summary>
			public class ClearedEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {
				private StringDictionaryClearedEventCallback callback;
				public ClearedEvent() {
					callback = (sender) => {
						Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
					};
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
					InteropSupport.MivaNix_StringDictionary_ClearedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
					InteropSupport.MivaNix_StringDictionary_ClearedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Adapter for slot 3; the callback receives two string pointers after the sender.
			/// </summary>
			public class InsertingItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<DictionaryInsertEventArgs<string, string>> {
				private StringDictionaryInsertingItemEventCallback callback;
				public InsertingItemEvent() {
					callback = (sender, arg0, arg1) => {
						// arg0 and arg1 go to the DictionaryInsertEventArgs constructor in the
						// order native code supplies them, each converted with
						// Conversion.GetString.
						Raise(Conversion.GetObject<object>(sender), new DictionaryInsertEventArgs<string, string>(Conversion.GetString(arg0), Conversion.GetString(arg1)));
					};
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
					InteropSupport.MivaNix_StringDictionary_InsertingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
					InteropSupport.MivaNix_StringDictionary_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Adapter for slot 4, identical in shape to InsertingItemEvent but registered through
			/// the InsertedItem native pair.
			/// </summary>
			public class InsertedItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<DictionaryInsertEventArgs<string, string>> {
				private StringDictionaryInsertedItemEventCallback callback;
				public InsertedItemEvent() {
					callback = (sender, arg0, arg1) => {
						Raise(Conversion.GetObject<object>(sender), new DictionaryInsertEventArgs<string, string>(Conversion.GetString(arg0), Conversion.GetString(arg1)));
					};
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
					InteropSupport.MivaNix_StringDictionary_InsertedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
					InteropSupport.MivaNix_StringDictionary_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Adapter for slot 5; it builds DictionaryRemoveEventArgs from the two native string
			/// pointers.
			/// </summary>
			public class RemovingItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<DictionaryRemoveEventArgs<string, string>> {
				private StringDictionaryRemovingItemEventCallback callback;
				public RemovingItemEvent() {
					callback = (sender, arg0, arg1) => {
						Raise(Conversion.GetObject<object>(sender), new DictionaryRemoveEventArgs<string, string>(Conversion.GetString(arg0), Conversion.GetString(arg1)));
					};
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
					InteropSupport.MivaNix_StringDictionary_RemovingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
					InteropSupport.MivaNix_StringDictionary_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Adapter for slot 6, the removed counterpart, registered through the RemovedItem
			/// native pair.
			/// </summary>
			public class RemovedItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<DictionaryRemoveEventArgs<string, string>> {
				private StringDictionaryRemovedItemEventCallback callback;
				public RemovedItemEvent() {
					callback = (sender, arg0, arg1) => {
						Raise(Conversion.GetObject<object>(sender), new DictionaryRemoveEventArgs<string, string>(Conversion.GetString(arg0), Conversion.GetString(arg1)));
					};
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
					InteropSupport.MivaNix_StringDictionary_RemovedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
					InteropSupport.MivaNix_StringDictionary_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Adapter for slot 7; its callback is the only kind here besides ReplacedItemEvent
			/// that carries three string pointers.
			/// </summary>
			public class ReplacingItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<DictionaryReplaceEventArgs<string, string>> {
				private StringDictionaryReplacingItemEventCallback callback;
				public ReplacingItemEvent() {
					callback = (sender, arg0, arg1, arg2) => {
						// All three strings are converted before Raise, so subscribers receive
						// managed strings and never see the native pointers.
						Raise(Conversion.GetObject<object>(sender), new DictionaryReplaceEventArgs<string, string>(Conversion.GetString(arg0), Conversion.GetString(arg1), Conversion.GetString(arg2)));
					};
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
					InteropSupport.MivaNix_StringDictionary_ReplacingItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
					InteropSupport.MivaNix_StringDictionary_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Adapter for slot 8, identical in shape to ReplacingItemEvent but registered through
			/// the ReplacedItem native pair.
			/// </summary>
			public class ReplacedItemEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<DictionaryReplaceEventArgs<string, string>> {
				private StringDictionaryReplacedItemEventCallback callback;
				public ReplacedItemEvent() {
					callback = (sender, arg0, arg1, arg2) => {
						Raise(Conversion.GetObject<object>(sender), new DictionaryReplaceEventArgs<string, string>(Conversion.GetString(arg0), Conversion.GetString(arg1), Conversion.GetString(arg2)));
					};
				}
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
					InteropSupport.MivaNix_StringDictionary_ReplacedItemEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
					InteropSupport.MivaNix_StringDictionary_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
		}
	}
}
