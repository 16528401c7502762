/*
 * Wraps a byte list that lives in a native library, so .NET code can use it as a list of bytes
 * that also raises change events. The members that call into the native library for an existing
 * instance first check that the wrapper still has a handle. They then pass that handle and their
 * arguments to a P/Invoke function in the nested InteropSupport class and check the returned
 * status with ThrowIfError before reading any out value. CopyTo, the enumerator, the indexer and
 * AddRange are built on Count, GetItem, setItem and Add, so each element they touch costs one
 * native call. The eleven events go through EventManager, each with its own event number from 0 to
 * 10 and its own nested handler class, which turns native callback arguments into managed event
 * arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using CollectionDebugViewType = System.Diagnostics.DebuggerBrowsableState;
using DebuggerBrowsableAttribute = System.Diagnostics.DebuggerBrowsableAttribute;
using MivaNix;
using MivaNix.Implementation;

namespace MivaNix
{
	/// <summary>
	/// The wrapper keeps no element data of its own: all contents live in the native object behind
	/// _interopHandle, so two wrappers built on the same handle see the same bytes.
	/// </summary>
	public sealed class UInt8Collection : CollectionOfuint8_t, global::Cognex.Rbbt.IObject
	{
		/// <summary>
		/// Only the constructors assign this field. The internal constructor stores whatever it is
		/// given, so a null there makes every guarded member throw ObjectDisposedException.
		/// </summary>
		private InteropHandle _interopHandle;
		/// <summary>
		/// Handle returns the same object as _interopHandle. GetHashCode reads its Address, while
		/// the native calls get their IntPtr through IObject.ToHandle instead.
		/// </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

		/// <summary>
		/// default constructor
		/// </summary>
		public UInt8Collection()
		{
			InstanceData instData, resultInstData;
			// The native constructor returns a status and hands back the new instance through the
			// out parameter. The wrapper is created only after ThrowIfError has run, so a failed
			// construction never assigns _interopHandle.
			instData = InteropSupport.MivaNix_UInt8Collection_Construct_(out resultInstData);
			instData.ThrowIfError();
			_interopHandle = new InteropHandle(resultInstData);
		}

		/// <summary>
		/// constructor with minimumCapacity
		/// </summary>
		/// <param name="minimumCapacity"></param>
		public UInt8Collection(Int64 minimumCapacity)
		{
			InstanceData instData, resultInstData;
			// The capacity goes through unchanged as a 64-bit value, with no managed range check.
			// Whether zero or a negative number is accepted is decided by the native function.
			instData = InteropSupport.MivaNix_UInt8Collection_Construct_0_int64_t(minimumCapacity, out resultInstData);
			instData.ThrowIfError();
			_interopHandle = new InteropHandle(resultInstData);
		}

		/// <summary>
		/// general purpose, for internal use
		/// </summary>
		internal UInt8Collection(InteropHandle handle)
		{
			// No native call and no null check happen here: the given handle is adopted as it is,
			// so checking that it is valid is left to the caller.
			_interopHandle = handle;
		}

		/// <summary>
		/// Changed uses event number 0. The add and remove accessors must pass the same number.
		/// Subscribe also names ChangedEvent as the handler class that turns native callbacks into
		/// ChangedEventArgs.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				// The disposed check runs before EventManager is reached, so no subscription is
				// ever attempted with a null handle.
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				// The second type argument picks the nested handler class whose constructor builds
				// the native callback for this event. Unsubscribe needs only the argument type,
				// the handle and the event number.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}
		/// <summary>
		/// Clearing uses event number 1 and ClearingEvent. Its native callback carries only the
		/// sender, so subscribers always receive EventArgs.Empty.
		/// </summary>
		public override event EventHandler<System.EventArgs> Clearing
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
			}
		}
		/// <summary>
		/// Cleared uses event number 2 and ClearedEvent. Like Clearing, it delivers EventArgs.Empty
		/// because its callback has no argument data.
		/// </summary>
		public override event EventHandler<System.EventArgs> Cleared
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<System.EventArgs, InteropSupport.ClearedEvent>(Handle, 2, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
			}
		}
		/// <summary>
		/// InsertingItem uses event number 3 and InsertingItemEvent. The native callback supplies
		/// an int and a byte, which are passed in that order to CollectionInsertEventArgs.
		/// </summary>
		public override event EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<System.Byte>> InsertingItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<System.Byte>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<System.Byte>>(Handle, 3, value);
			}
		}
		/// <summary>
		/// InsertedItem uses event number 4 and InsertedItemEvent. Its argument shape matches
		/// InsertingItem; only the number and the native subscribe function differ.
		/// </summary>
		public override event EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<System.Byte>> InsertedItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<Cognex.Rbbt.CollectionInsertEventArgs<System.Byte>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<Cognex.Rbbt.CollectionInsertEventArgs<System.Byte>>(Handle, 4, value);
			}
		}
		/// <summary>
		/// MovingItem uses event number 5 and MovingItemEvent. The callback supplies two ints,
		/// which are copied in order into CollectionMoveEventArgs.
		/// </summary>
		public override event EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovingItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 5, value);
			}
		}
		/// <summary>
		/// MovedItem uses event number 6 and MovedItemEvent, with the same two-int shape as
		/// MovingItem.
		/// </summary>
		public override event EventHandler<Cognex.Rbbt.CollectionMoveEventArgs> MovedItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<Cognex.Rbbt.CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<Cognex.Rbbt.CollectionMoveEventArgs>(Handle, 6, value);
			}
		}
		/// <summary>
		/// RemovingItem uses event number 7 and RemovingItemEvent. The int and byte from the
		/// callback go in order to CollectionRemoveEventArgs.
		/// </summary>
		public override event EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<System.Byte>> RemovingItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<System.Byte>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<System.Byte>>(Handle, 7, value);
			}
		}
		/// <summary>
		/// RemovedItem uses event number 8 and RemovedItemEvent, with the same int-and-byte shape
		/// as RemovingItem.
		/// </summary>
		public override event EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<System.Byte>> RemovedItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<Cognex.Rbbt.CollectionRemoveEventArgs<System.Byte>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<Cognex.Rbbt.CollectionRemoveEventArgs<System.Byte>>(Handle, 8, value);
			}
		}
		/// <summary>
		/// ReplacingItem uses event number 9 and ReplacingItemEvent. The callback supplies an int
		/// and two bytes, which are passed in order to CollectionReplaceEventArgs.
		/// </summary>
		public override event EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<System.Byte>> ReplacingItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<System.Byte>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<System.Byte>>(Handle, 9, value);
			}
		}
		/// <summary>
		/// ReplacedItem uses event number 10, the highest here. Each event in this class has a
		/// different number, and a new event would need one not yet used.
		/// </summary>
		public override event EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<System.Byte>> ReplacedItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<Cognex.Rbbt.CollectionReplaceEventArgs<System.Byte>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<Cognex.Rbbt.CollectionReplaceEventArgs<System.Byte>>(Handle, 10, value);
			}
		}

		/// Count
		public override System.Int32 Count
		{
			get
			{
				// Count caches nothing: every read is a fresh native call. CopyTo and
				// GetEnumerator copy it into a local so that their loops do not pay that call on
				// each pass.
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData instData;
				System.Int32 resultInstData;
				// The cast to IObject is needed because ToHandle is reached through that
				// interface. It yields the IntPtr that every instance function takes as its first
				// argument.
				instData = InteropSupport.MivaNix_UInt8Collection_Get_Count(((IObject)this).ToHandle(), out resultInstData);
				instData.ThrowIfError();
				System.Int32 retVal = resultInstData;
				return retVal;
			}
		}

		/// IsReadOnly
		public override System.Boolean IsReadOnly
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData instData;
				System.Boolean resultInstData;
				// The extern marks this out bool with MarshalAs I1, so the native one-byte value
				// is read as a .NET bool.
				instData = InteropSupport.MivaNix_UInt8Collection_Get_IsReadOnly(((IObject)this).ToHandle(), out resultInstData);
				instData.ThrowIfError();
				System.Boolean retVal = resultInstData;
				return retVal;
			}
		}

		/// Capacity
		public override Int64 Capacity
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData instData;
				Int64 resultInstData;
				// Capacity is Int64 while Count is Int32, so the reported capacity can be larger
				// than any count this wrapper can return.
				instData = InteropSupport.MivaNix_UInt8Collection_Get_Capacity(((IObject)this).ToHandle(), out resultInstData);
				instData.ThrowIfError();
				Int64 retVal = resultInstData;
				return retVal;
			}
		}

		/// ChangedEventSuspended
		public override System.Int32 ChangedEventSuspended
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");
				InstanceData instData;
				System.Int32 resultInstData;
				// The value comes straight from the native object on each read.
				// SuspendChangedEvent and ResumeAndRaiseChangedEvent change that native state, not
				// any managed field.
				instData = InteropSupport.MivaNix_UInt8Collection_Get_ChangedEventSuspended(((IObject)this).ToHandle(), out resultInstData);
				instData.ThrowIfError();
				System.Int32 retVal = resultInstData;
				return retVal;
			}
		}

		/// GetItem - at index
		public override System.Byte GetItem(System.Int32 index)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			System.Byte resultInstData;
			// There is no managed bounds check: the index goes straight to the native function.
			// The indexer getter, CopyTo and the enumerator all rely on this call.
			instData = InteropSupport.MivaNix_UInt8Collection_Item_0_int32_tconst_(((IObject)this).ToHandle(), index, out resultInstData);
			instData.ThrowIfError();
			System.Byte retVal = resultInstData;
			return retVal;
		}

		/// Add - value
		public override void Add(System.Byte value)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			// AddRange calls this once per item, so a range of n bytes makes n separate native
			// calls, each with its own status check.
			instData = InteropSupport.MivaNix_UInt8Collection_Add_0_const_uint8_t_ref_(((IObject)this).ToHandle(), value);
			instData.ThrowIfError();
		}

		/// Clear
		public override void Clear()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			// Clear returns nothing, so the status check is its only result.
			instData = InteropSupport.MivaNix_UInt8Collection_Clear_(((IObject)this).ToHandle());
			instData.ThrowIfError();
		}

		/// Contains - item
		public override System.Boolean Contains(System.Byte item)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			System.Boolean resultInstData;
			// Like IsReadOnly, the result is a one-byte native bool, converted by the MarshalAs I1
			// on the extern.
			instData = InteropSupport.MivaNix_UInt8Collection_Contains_0_const_uint8_t_ref_const_(((IObject)this).ToHandle(), item, out resultInstData);
			instData.ThrowIfError();
			System.Boolean retVal = resultInstData;
			return retVal;
		}

		/// IndexOf - item
		public override System.Int32 IndexOf(System.Byte item)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			System.Int32 resultInstData;
			// The int comes back exactly as the native function sets it. What it returns for a
			// byte that is not present is decided on the native side.
			instData = InteropSupport.MivaNix_UInt8Collection_IndexOf_0_const_uint8_t_ref_const_(((IObject)this).ToHandle(), item, out resultInstData);
			instData.ThrowIfError();
			System.Int32 retVal = resultInstData;
			return retVal;
		}

		/// Insert - index, value
		public override void Insert(System.Int32 index, System.Byte value)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			// The index comes first and the value second, the same order as in the extern. Any
			// range rule for the index is enforced natively.
			instData = InteropSupport.MivaNix_UInt8Collection_Insert_0_int32_t_1_const_uint8_t_ref_(((IObject)this).ToHandle(), index, value);
			instData.ThrowIfError();
		}

		/// setItem - index, value
		public override void setItem(System.Int32 index, System.Byte value)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			// The indexer setter forwards here, so collection[i] = v and setItem(i, v) make the
			// same native call.
			instData = InteropSupport.MivaNix_UInt8Collection_setItem_0_int32_t_1_const_uint8_t_ref_(((IObject)this).ToHandle(), index, value);
			instData.ThrowIfError();
		}

		/// Move - fromIndex, toIndex
		public override void Move(System.Int32 fromIndex, System.Int32 toIndex)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			// Both indices are forwarded in order with no managed check. Equal or out-of-range
			// indices are left to the native function.
			instData = InteropSupport.MivaNix_UInt8Collection_Move_0_int32_t_1_int32_t(((IObject)this).ToHandle(), fromIndex, toIndex);
			instData.ThrowIfError();
		}

		/// Remove - value
		public override System.Boolean Remove(System.Byte value)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			System.Boolean resultInstData;
			// The bool result is a one-byte native value, just as in Contains.
			instData = InteropSupport.MivaNix_UInt8Collection_Remove_0_const_uint8_t_ref_(((IObject)this).ToHandle(), value, out resultInstData);
			instData.ThrowIfError();
			System.Boolean retVal = resultInstData;
			return retVal;
		}

		/// RemoveAt - index
		public override void RemoveAt(System.Int32 index)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			// Like GetItem, the index is not checked before it reaches native code.
			instData = InteropSupport.MivaNix_UInt8Collection_RemoveAt_0_int32_t(((IObject)this).ToHandle(), index);
			instData.ThrowIfError();
		}

		/// Reserve - index
		public override void Reserve(Int64 index)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			// The parameter is named index but is forwarded as an Int64 to the native Reserve.
			// That is the same type as Capacity and the minimumCapacity constructor argument.
			instData = InteropSupport.MivaNix_UInt8Collection_Reserve_0_int64_t(((IObject)this).ToHandle(), index);
			instData.ThrowIfError();
		}

		/// ResumeAndRaiseChangedEvent
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			// This call and SuspendChangedEvent change native state that ChangedEventSuspended
			// reports, so the three members work on the same value.
			instData = InteropSupport.MivaNix_UInt8Collection_ResumeAndRaiseChangedEvent_(((IObject)this).ToHandle());
			instData.ThrowIfError();
		}

		/// SuspendChangedEvent
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			// The managed side keeps no suspension state of its own; every call goes to the native
			// object.
			instData = InteropSupport.MivaNix_UInt8Collection_SuspendChangedEvent_(((IObject)this).ToHandle());
			instData.ThrowIfError();
		}

		/// GetTypeMeta
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData, resultInstData;
			// The out InstanceData is turned into a managed TypeMeta by Conversion.GetObject, and
			// only after the status check has run.
			instData = InteropSupport.MivaNix_UInt8Collection_GetTypeMeta_const_(((IObject)this).ToHandle(), out resultInstData);
			instData.ThrowIfError();
			MivaNix.Meta.TypeMeta retVal = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(resultInstData);
			return retVal;
		}

		/// ToString
		public override System.String ToString()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");
			InstanceData instData;
			IntPtr resultInstData;
			// The native function hands back a pointer to text. Conversion.GetString then builds
			// the returned System.String from it.
			instData = InteropSupport.MivaNix_UInt8Collection_ToString_(((IObject)this).ToHandle(), out resultInstData);
			instData.ThrowIfError();
			System.String retVal = Cognex.Rbbt.Interop.Conversion.GetString(resultInstData);
			return retVal;
		}

		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns>integer</returns>
		public override Int32 GetHashCode()
		{
			// Because the hash comes from Handle.Address, two wrapper instances over the same
			// native object get the same hash code. A null Handle makes this throw instead, and
			// Equals calls it on both sides, so it throws as well.
			if (Handle == null) throw new ObjectDisposedException("Handle");

			return this.Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Equals
		/// </summary>
		public override Boolean Equals(Object obj)
		{
			// Equality here is decided by comparing the native addresses of two
			// UInt8Collection wrappers.
			return obj is UInt8Collection other && other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
		}

		/// <summary>
		/// == operator
		/// </summary>
		public static Boolean operator == (UInt8Collection a, UInt8Collection b)
		{
			// The casts to object make these null tests reference comparisons rather than calls
			// back into this operator. Both null gives true. If only a is null, the result is
			// false; if only b is null, Equals gets null and returns false.
			if ((object)a == null) return ((object)b == null);
			return a.Equals(b);
		}

		/// <summary>
		/// != operator
		/// </summary>
		public static Boolean operator != (UInt8Collection a, UInt8Collection b)
		{
			// Defined through ==, so both operators always agree, including the null cases.
			return !(a == b);
		}

		#region IList<System.Byte>

		/// <summary>
		/// CopyTo
		/// </summary>
		public override void CopyTo(System.Byte[] array, int arrayIndex)
		{
			// The argument checks run before any element is read, so invalid arguments leave the
			// array untouched.
			if (array == null) throw new System.ArgumentNullException("array");
			// arrayIndex may equal array.Length. That passes only when Count is 0, because the
			// next check then needs no free room.
			if (arrayIndex < 0 || arrayIndex > array.Length) throw new System.ArgumentOutOfRangeException("arrayIndex");
			// Example: for a 10-byte array and arrayIndex 7 there is room for 3 bytes. Count 3
			// passes and fills indices 7, 8 and 9, while Count 4 throws.
			if (((array.Length - arrayIndex) < Count)) throw new System.ArgumentOutOfRangeException("arrayIndex");
			// Count is read again here, which is a second native call after the one in the check
			// above.
			var count = Count;
			for (var i = 0; i < count; ++i)
			{
				// Each element is fetched with its own GetItem call, so copying n bytes costs n
				// native calls.
				array[arrayIndex + i] = GetItem(i);
			}
		}

		/// <summary>
		/// GetEnumerator
		/// </summary>
		public override IEnumerator<System.Byte> GetEnumerator()
		{
			// As an iterator, this body does not run until the first MoveNext, so the count is
			// taken when enumeration starts. Items added later are not reached, because the loop
			// bound is already fixed.
			var count = Count;
			for (var i = 0; i < count; ++i)
			{
				// Each step makes one native GetItem call; there is no bulk read.
				yield return GetItem(i);
			}
		}

		/// <summary>
		/// indexer
		/// </summary>
		public override System.Byte this [System.Int32 index]
		{
			get { return GetItem(index); }
			set { setItem(index, value); }
		}

		/// <summary>
		/// AddRange
		/// </summary>
		public void AddRange(IEnumerable<System.Byte> items)
		{
			// AddRange is not an iterator, so a null argument throws at once, before any Add. If
			// enumerating items throws partway, the bytes already added stay in the collection.
			if (items == null) throw new System.ArgumentNullException("items");
			// Passing the collection itself works because the enumerator fixes its count first.
			// For example, [1, 2] becomes [1, 2, 1, 2] after two Add calls.
			foreach (var item in items) Add(item);
		}

		#endregion

		#region SDV
		/// <summary>
		/// The proxy shape for debuggers: it holds the collection as a plain IEnumerable and
		/// exposes a snapshot array of its bytes.
		/// </summary>
		internal class DebugView
		{
			/// <summary>
			/// Only the constructor sets this field; null is allowed and is handled in Items.
			/// </summary>
			IEnumerable<System.Byte> _target;
			public DebugView(IEnumerable<System.Byte> t) { _target = t; }

			/// <summary>
			/// RootHidden makes a debugger show the array elements directly rather than under an
			/// Items node.
			/// </summary>
			[DebuggerBrowsable(CollectionDebugViewType.RootHidden)]
			public System.Byte[] Items
			{
				get
				{
					// ToArray enumerates the target, which for this collection means one native
					// call per element. A null target gives an empty array.
					return _target != null ? _target.ToArray() : new System.Byte[]{};
				}
			}
		}
		#endregion

		/// <summary>
		/// Holds every native entry point and the event handler classes. It is private, so only
		/// this wrapper calls the native functions directly.
		/// </summary>
		private class InteropSupport
		{
			#region SDV

			/// <summary>
			/// These delegate signatures are marshalled as function pointers for native callbacks,
			/// so their parameter types and order must match what the native side calls.
			/// </summary>
			public delegate void UInt8CollectionChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			/// <summary>
			/// Clearing and Cleared callbacks carry only the sender, which is why their handlers
			/// raise EventArgs.Empty.
			/// </summary>
			public delegate void UInt8CollectionClearingEventCallback(InstanceData sender);
			public delegate void UInt8CollectionClearedEventCallback(InstanceData sender);
			/// <summary>
			/// The int and byte are passed in the same order to the CollectionInsertEventArgs
			/// constructor.
			/// </summary>
			public delegate void UInt8CollectionInsertingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] byte arg1);
			public delegate void UInt8CollectionInsertedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] byte arg1);
			/// <summary>
			/// Both parameters are ints, matching the two-int CollectionMoveEventArgs constructor.
			/// </summary>
			public delegate void UInt8CollectionMovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
			public delegate void UInt8CollectionMovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] int arg1);
			public delegate void UInt8CollectionRemovingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] byte arg1);
			public delegate void UInt8CollectionRemovedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] byte arg1);
			/// <summary>
			/// The replace callbacks add a second byte, and all three values are handed on in order
			/// to CollectionReplaceEventArgs.
			/// </summary>
			public delegate void UInt8CollectionReplacingItemEventCallback(InstanceData sender, [Out] int arg0, [Out] byte arg1, [Out] byte arg2);
			public delegate void UInt8CollectionReplacedItemEventCallback(InstanceData sender, [Out] int arg0, [Out] byte arg1, [Out] byte arg2);

			#endregion

			#region Extern functions

			#region Construction functions

			/// <summary>
			/// Every function here returns InstanceData as the status that callers pass to
			/// ThrowIfError, and returns any result through an out parameter.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Construct_([Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Construct_0_int64_t(Int64 minimumCapacity, [Out] out InstanceData _OutResult_);

			#endregion

			#region Properties functions

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Get_Count(IntPtr instance, [Out] out Int32 _OutResult_);

			/// <summary>
			/// Without MarshalAs I1 a bool would be marshalled as four bytes by default. The
			/// attribute makes the out value be read as a single byte.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Get_IsReadOnly(IntPtr instance, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Get_Capacity(IntPtr instance, [Out] out Int64 _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Get_ChangedEventSuspended(IntPtr instance, [Out] out Int32 _OutResult_);

			#endregion

			#region Methods

			/// <summary>
			/// Used by GetItem; the index is an Int32, like Count.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Item_0_int32_tconst_(IntPtr instance, Int32 index, [Out] out byte _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Add_0_const_uint8_t_ref_(IntPtr instance, byte value);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Clear_(IntPtr instance);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Contains_0_const_uint8_t_ref_const_(IntPtr instance, byte item, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_IndexOf_0_const_uint8_t_ref_const_(IntPtr instance, byte item, [Out] out Int32 _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Insert_0_int32_t_1_const_uint8_t_ref_(IntPtr instance, Int32 index, byte value);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_setItem_0_int32_t_1_const_uint8_t_ref_(IntPtr instance, Int32 index, byte value);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Move_0_int32_t_1_int32_t(IntPtr instance, Int32 fromIndex, Int32 toIndex);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Remove_0_const_uint8_t_ref_(IntPtr instance, byte value, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_RemoveAt_0_int32_t(IntPtr instance, Int32 index);

			/// <summary>
			/// Takes the same Int64 that the managed Reserve receives.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Reserve_0_int64_t(IntPtr instance, Int64 index);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_ResumeAndRaiseChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_SuspendChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);

			/// <summary>
			/// Returns an IntPtr to text rather than a string, which ToString converts with
			/// Conversion.GetString.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);

			#endregion

			#region Static class member

			/// <summary>
			/// Unlike the functions above, these take no instance pointer and return an Int64
			/// directly.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Member_Get_SfItem([Out] out Int64 _OutResult_);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_Member_Get_SfCount([Out] out Int64 _OutResult_);

			#endregion

			#region Event subscription/unsubscription

			#region ChangedEvent

			/// <summary>
			/// Subscribe takes the instance, a subscriber id, the callback delegate and the
			/// releaseGCHandle pointer. Unsubscribe gets only the instance and the id, so the id is
			/// what ties the two calls together.
			/// </summary>
			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt8CollectionChangedEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			#endregion
			#region ClearingEvent

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_ClearingEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt8CollectionClearingEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_ClearingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			#endregion
			#region ClearedEvent

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_ClearedEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt8CollectionClearedEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_ClearedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			#endregion
			#region InsertingItemEvent

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_InsertingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt8CollectionInsertingItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_InsertingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			#endregion
			#region InsertedItemEvent

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_InsertedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt8CollectionInsertedItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_InsertedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			#endregion
			#region MovingItemEvent

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_MovingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt8CollectionMovingItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_MovingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			#endregion
			#region MovedItemEvent

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_MovedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt8CollectionMovedItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_MovedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			#endregion
			#region RemovingItemEvent

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_RemovingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt8CollectionRemovingItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_RemovingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			#endregion
			#region RemovedItemEvent

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_RemovedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt8CollectionRemovedItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_RemovedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			#endregion
			#region ReplacingItemEvent

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_ReplacingItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt8CollectionReplacingItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_ReplacingItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			#endregion
			#region ReplacedItemEvent

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_ReplacedItemEvent_Subscribe(IntPtr instance, Int64 subscriberId, UInt8CollectionReplacedItemEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Core.ffi.dll")]
			public static extern InstanceData MivaNix_UInt8Collection_ReplacedItemEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			#endregion

			#endregion

			#endregion

			#region EventHandlers

			#region ChangedEventHandler
			/// <summary>
			/// The constructor builds the callback once and keeps it in a readonly field. Native
			/// code holds only a function pointer, so the field keeps the delegate reachable for as
			/// long as this handler object lives.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<global::MivaNix.ChangedEventArgs>
			{
				private readonly UInt8CollectionChangedEventCallback callback;
				public ChangedEvent()
				{
					callback = (InstanceData sender, InstanceData arg0) => 
					{
						// Both native values are converted with Conversion.GetObject: the sender
						// to a plain object and arg0 to ChangedEventArgs. Raise from the base
						// class is then called with them.
						Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<global::MivaNix.ChangedEventArgs>(arg0));
					};
				}
				/// <summary>
				/// eventSource, subscriberId and releaseGCHandleFP are forwarded unchanged. The
				/// stored callback is the delegate handed to native code.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instData.ThrowIfError();
				}
				/// <summary>
				/// Only the owner and the subscriber id are needed to end a subscription; the
				/// callback is not passed again.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
					instData.ThrowIfError();
				}
			}
			#endregion
			#region ClearingEventHandler
			public class ClearingEvent : InteropEventHandler<System.EventArgs>
			{
				private readonly UInt8CollectionClearingEventCallback callback;
				public ClearingEvent()
				{
					// The lambda ignores everything but the sender, because the native Clearing
					// callback supplies nothing else.
					callback = (InstanceData sender) => 
					{
						Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
					};
				}
				/// <summary>
				/// Status from the native subscribe call is checked at once, so a failed
				/// subscription throws from inside the event's add accessor.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_ClearingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instData.ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_ClearingEvent_Unsubscribe(eventOwner, subscriberId);
					instData.ThrowIfError();
				}
			}
			#endregion
			#region ClearedEventHandler
			public class ClearedEvent : InteropEventHandler<System.EventArgs>
			{
				private readonly UInt8CollectionClearedEventCallback callback;
				public ClearedEvent()
				{
					// Same shape as ClearingEvent; only the delegate type and the native subscribe
					// and unsubscribe functions differ.
					callback = (InstanceData sender) => 
					{
						Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
					};
				}
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_ClearedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instData.ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_ClearedEvent_Unsubscribe(eventOwner, subscriberId);
					instData.ThrowIfError();
				}
			}
			#endregion
			#region InsertingItemEventHandler
			public class InsertingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<System.Byte>>
			{
				private readonly UInt8CollectionInsertingItemEventCallback callback;
				public InsertingItemEvent()
				{
					// A new CollectionInsertEventArgs is created for each callback, so subscribers
					// never share an instance between notifications.
					callback = (InstanceData sender, int arg0, byte arg1) => 
					{
						Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<System.Byte>(arg0, arg1));
					};
				}
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_InsertingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instData.ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_InsertingItemEvent_Unsubscribe(eventOwner, subscriberId);
					instData.ThrowIfError();
				}
			}
			#endregion
			#region InsertedItemEventHandler
			public class InsertedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionInsertEventArgs<System.Byte>>
			{
				private readonly UInt8CollectionInsertedItemEventCallback callback;
				public InsertedItemEvent()
				{
					// Same conversion as InsertingItemEvent, wired to the InsertedItem native
					// functions.
					callback = (InstanceData sender, int arg0, byte arg1) => 
					{
						Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionInsertEventArgs<System.Byte>(arg0, arg1));
					};
				}
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_InsertedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instData.ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_InsertedItemEvent_Unsubscribe(eventOwner, subscriberId);
					instData.ThrowIfError();
				}
			}
			#endregion
			#region MovingItemEventHandler
			public class MovingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
			{
				private readonly UInt8CollectionMovingItemEventCallback callback;
				public MovingItemEvent()
				{
					// The two ints are copied in the order they arrive into the move arguments.
					callback = (InstanceData sender, int arg0, int arg1) => 
					{
						Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
					};
				}
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_MovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instData.ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_MovingItemEvent_Unsubscribe(eventOwner, subscriberId);
					instData.ThrowIfError();
				}
			}
			#endregion
			#region MovedItemEventHandler
			public class MovedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionMoveEventArgs>
			{
				private readonly UInt8CollectionMovedItemEventCallback callback;
				public MovedItemEvent()
				{
					// Same two-int conversion as MovingItemEvent, wired to the MovedItem native
					// functions.
					callback = (InstanceData sender, int arg0, int arg1) => 
					{
						Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionMoveEventArgs(arg0, arg1));
					};
				}
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_MovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instData.ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_MovedItemEvent_Unsubscribe(eventOwner, subscriberId);
					instData.ThrowIfError();
				}
			}
			#endregion
			#region RemovingItemEventHandler
			public class RemovingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<System.Byte>>
			{
				private readonly UInt8CollectionRemovingItemEventCallback callback;
				public RemovingItemEvent()
				{
					// The int and byte become a new CollectionRemoveEventArgs on each
					// notification.
					callback = (InstanceData sender, int arg0, byte arg1) => 
					{
						Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<System.Byte>(arg0, arg1));
					};
				}
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_RemovingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instData.ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_RemovingItemEvent_Unsubscribe(eventOwner, subscriberId);
					instData.ThrowIfError();
				}
			}
			#endregion
			#region RemovedItemEventHandler
			public class RemovedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<System.Byte>>
			{
				private readonly UInt8CollectionRemovedItemEventCallback callback;
				public RemovedItemEvent()
				{
					// Same conversion as RemovingItemEvent, wired to the RemovedItem native
					// functions.
					callback = (InstanceData sender, int arg0, byte arg1) => 
					{
						Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionRemoveEventArgs<System.Byte>(arg0, arg1));
					};
				}
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_RemovedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instData.ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_RemovedItemEvent_Unsubscribe(eventOwner, subscriberId);
					instData.ThrowIfError();
				}
			}
			#endregion
			#region ReplacingItemEventHandler
			public class ReplacingItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<System.Byte>>
			{
				private readonly UInt8CollectionReplacingItemEventCallback callback;
				public ReplacingItemEvent()
				{
					// The int and both bytes are passed in order, so swapping arg1 and arg2 here
					// would swap the two byte values subscribers receive.
					callback = (InstanceData sender, int arg0, byte arg1, byte arg2) => 
					{
						Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<System.Byte>(arg0, arg1, arg2));
					};
				}
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_ReplacingItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instData.ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_ReplacingItemEvent_Unsubscribe(eventOwner, subscriberId);
					instData.ThrowIfError();
				}
			}
			#endregion
			#region ReplacedItemEventHandler
			public class ReplacedItemEvent : InteropEventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<System.Byte>>
			{
				private readonly UInt8CollectionReplacedItemEventCallback callback;
				public ReplacedItemEvent()
				{
					// Same three-value conversion as ReplacingItemEvent, wired to the ReplacedItem
					// native functions.
					callback = (InstanceData sender, int arg0, byte arg1, byte arg2) => 
					{
						Raise(Conversion.GetObject<object>(sender), new Cognex.Rbbt.CollectionReplaceEventArgs<System.Byte>(arg0, arg1, arg2));
					};
				}
				protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
				{
					// As in every handler here, ThrowIfError runs right after the native subscribe
					// call.
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_ReplacedItemEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instData.ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					// Unsubscribe mirrors Subscribe but does not pass the callback or the release
					// pointer again.
					InstanceData instData = InteropSupport.MivaNix_UInt8Collection_ReplacedItemEvent_Unsubscribe(eventOwner, subscriberId);
					instData.ThrowIfError();
				}
			}
			#endregion

			#endregion
		}
	}
}
