/*
 * Wraps a native collection of Boolean values in a managed class, and most members forward to an
 * extern entry point declared in the nested InteropSupport class, passing the native pointer taken
 * from the held handle. Each forwarding member first checks that a handle is held, then makes the
 * native call, then checks the returned status with ThrowIfError before any out value is read or
 * converted. Eleven events are bridged through EventManager, each under its own fixed number, and
 * nested handler classes turn native callbacks back into managed event arguments. CopyTo, the
 * enumerator, the indexer and AddRange are built on Count, GetItem, setItem and Add, so each
 * element costs one native call. Equality and hashing go by the native address, so two wrappers
 * over one native object compare equal.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Implementation;

namespace MivaNix
{
	/// <summary>
	/// Provides a coarse-grained collection of Boolean values.
	/// </summary>
	/// <since version="1.0.0" />
	public sealed class BoolCollection : CollectionOfbool, IObject
	{
		#region Properties

		/// <summary>
		/// The only state this wrapper keeps; it is set once, in a constructor, and every native
		/// call derives its instance pointer from it. When it is null, every member that guards on
		/// it throws ObjectDisposedException("Handle") before touching native code.
		/// </summary>
		private InteropHandle _interopHandle;


		/// <summary>
		/// 
		/// <para><b>Object</b>.<b>Handle</b> Property __get__:</para>
		///		<para><img alt="Thread Safety" src="thread_safe_no_oval.png" style="margin: 0.1in 0in -0.1in 0in" /></para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Objects with the same <b>Handle</b> property value are interoperable.</b>
		override public IInteropHandle Handle
		{
			// Returns the field as is, with no null check, so callers such as GetHashCode must
			// test the result themselves.
			get { return _interopHandle; }
		}

		// Construct
		public BoolCollection()
		{
			// Native code creates the collection and hands back its instance data through the out
			// parameter. The status is checked before the handle is built, so a failed
			// construction throws out of the constructor and no wrapper with a half-made handle
			// ever exists.
			var result_ = InteropSupport.MivaNix_BoolCollection_Construct_(out var _OutResult_);
			result_.ThrowIfError();
			_interopHandle = new InteropHandle(_OutResult_);
		}

		// Construct
		public BoolCollection(long minimumCapacity)
		{
			// Same sequence as the default constructor, but the requested capacity is passed to
			// native code as a 64-bit value; whatever happens with zero or negative values is
			// decided by native code, since no managed range check is made here.
			var result_ = InteropSupport.MivaNix_BoolCollection_Construct_0_int64_t(minimumCapacity, out var _OutResult_);
			result_.ThrowIfError();
			_interopHandle = new InteropHandle(_OutResult_);
		}

		// For internal use only.
		internal BoolCollection(InteropHandle handle)
		{
			// Adopts an existing handle without any native call. Nothing stops a null handle here,
			// and a wrapper built that way throws ObjectDisposedException from every guarded
			// member.
			_interopHandle = handle;
		}

		#endregion Properties

		#region Events
		/// <summary>
		/// Changed is registered under the number 0. The add and remove accessors must pass the
		/// same number, and no other event in this class may reuse it, or subscriptions for two
		/// events could be confused.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				// Guarding on the field rather than calling Handle keeps the check free of the
				// virtual property and rejects a wrapper that holds no handle before EventManager
				// is involved.
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				// The second type argument names the nested handler class that bridges the native
				// callback for this event, so EventManager can create it when a subscription is
				// made.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				// Removal passes only the event-args type, the handle and the same number 0 that
				// add used; the handler class is not named again.
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}



		/// <summary>
		/// Clearing carries no payload, so its managed arguments are plain EventArgs and it is
		/// registered under number 1.
		/// </summary>
		public override event EventHandler<System.EventArgs> Clearing
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				// ClearingEvent is the bridge for this event; its native callback supplies only
				// the sender, so EventArgs.Empty is raised.
				EventManager.Subscribe<System.EventArgs, InteropSupport.ClearingEvent>(Handle, 1, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
			}
		}



		/// <summary>
		/// Cleared is registered under number 2 and, like Clearing, raises EventArgs.Empty through
		/// ClearedEvent.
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
		/// InsertingItem uses number 3 and receives CollectionInsertEventArgs built from the
		/// integer and Boolean the native callback passes.
		/// </summary>
		public override event EventHandler<CollectionInsertEventArgs<bool>> InsertingItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Subscribe<CollectionInsertEventArgs<bool>, InteropSupport.InsertingItemEvent>(Handle, 3, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Unsubscribe<CollectionInsertEventArgs<bool>>(Handle, 3, value);
			}
		}



		/// <summary>
		/// InsertedItem uses number 4 and shares its argument type with InsertingItem, so only the
		/// number and the handler class tell the two apart.
		/// </summary>
		public override event EventHandler<CollectionInsertEventArgs<bool>> InsertedItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Subscribe<CollectionInsertEventArgs<bool>, InteropSupport.InsertedItemEvent>(Handle, 4, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Unsubscribe<CollectionInsertEventArgs<bool>>(Handle, 4, value);
			}
		}



		/// <summary>
		/// MovingItem uses number 5; its arguments are built from the two integers the native move
		/// callback supplies.
		/// </summary>
		public override event EventHandler<CollectionMoveEventArgs> MovingItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovingItemEvent>(Handle, 5, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 5, value);
			}
		}



		/// <summary>
		/// MovedItem uses number 6 and the same argument type as MovingItem, bridged by
		/// MovedItemEvent.
		/// </summary>
		public override event EventHandler<CollectionMoveEventArgs> MovedItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Subscribe<CollectionMoveEventArgs, InteropSupport.MovedItemEvent>(Handle, 6, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Unsubscribe<CollectionMoveEventArgs>(Handle, 6, value);
			}
		}



		/// <summary>
		/// RemovingItem uses number 7 and carries CollectionRemoveEventArgs built from an integer
		/// and a Boolean.
		/// </summary>
		public override event EventHandler<CollectionRemoveEventArgs<bool>> RemovingItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Subscribe<CollectionRemoveEventArgs<bool>, InteropSupport.RemovingItemEvent>(Handle, 7, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Unsubscribe<CollectionRemoveEventArgs<bool>>(Handle, 7, value);
			}
		}



		/// <summary>
		/// RemovedItem uses number 8, with the same argument shape as RemovingItem.
		/// </summary>
		public override event EventHandler<CollectionRemoveEventArgs<bool>> RemovedItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Subscribe<CollectionRemoveEventArgs<bool>, InteropSupport.RemovedItemEvent>(Handle, 8, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Unsubscribe<CollectionRemoveEventArgs<bool>>(Handle, 8, value);
			}
		}



		/// <summary>
		/// ReplacingItem uses number 9; its arguments are built from one integer and two Booleans,
		/// the widest callback shape in this class.
		/// </summary>
		public override event EventHandler<CollectionReplaceEventArgs<bool>> ReplacingItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Subscribe<CollectionReplaceEventArgs<bool>, InteropSupport.ReplacingItemEvent>(Handle, 9, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Unsubscribe<CollectionReplaceEventArgs<bool>>(Handle, 9, value);
			}
		}



		/// <summary>
		/// ReplacedItem uses number 10, the last of the eleven numbers 0 to 10 used by this class.
		/// </summary>
		public override event EventHandler<CollectionReplaceEventArgs<bool>> ReplacedItem
		{
			add
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Subscribe<CollectionReplaceEventArgs<bool>, InteropSupport.ReplacedItemEvent>(Handle, 10, value);
			}
			remove
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				EventManager.Unsubscribe<CollectionReplaceEventArgs<bool>>(Handle, 10, value);
			}
		}



		#endregion Events

		#region Methods

		/// <summary>
		/// 
		/// <para><b>Collection.Count</b> Property __get__:</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		///		<para><img alt="Thread Safety" src="thread_safe_no_oval.png" style="margin: 0.1in 0in -0.1in 0in" /></para>
		override public int Count
		{
			// The count is fetched from native code on each read and never cached, so two reads
			// can differ if the collection changes in between; CopyTo and the enumerator depend on
			// this.
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				// Conversion.ToHandle(this) turns this wrapper into the raw pointer the extern
				// functions take as their instance argument.
				var result_ = InteropSupport.MivaNix_BoolCollection_Get_Count(Conversion.ToHandle(this), out var _OutResult_);
				result_.ThrowIfError();

				return _OutResult_;
			}
		}


		/// <summary>
		/// 
		/// <para><b>INotifyHelper Interface.IsReadOnly</b> Property :</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		///		<para><img alt="Thread Safety" src="thread_safe_no_oval.png" style="margin: 0.1in 0in -0.1in 0in" /></para>
		override public bool IsReadOnly
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				// The native Boolean comes back through a one-byte marshalled out parameter,
				// matching the I1 attribute on the import.
				var result_ = InteropSupport.MivaNix_BoolCollection_Get_IsReadOnly(Conversion.ToHandle(this), out var _OutResult_);
				result_.ThrowIfError();

				return _OutResult_;
			}
		}


		/// <summary>
		/// Gets how many items can be contained in the collection without triggering an internal reallocation of the list that holds the collection's items.
		/// <para><b>Collection.Capacity</b> Property __get__:</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		///		<para><img alt="Thread Safety" src="thread_safe_no_oval.png" style="margin: 0.1in 0in -0.1in 0in" /></para>
		override public long Capacity
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				// Capacity is a 64-bit value while Count is 32-bit, so the two cannot be compared
				// without widening.
				var result_ = InteropSupport.MivaNix_BoolCollection_Get_Capacity(Conversion.ToHandle(this), out var _OutResult_);
				result_.ThrowIfError();

				return _OutResult_;
			}
		}


		/// <summary>
		/// Gets whether the Changed event is being suspended. Returns a nonzero value if it is, or zero if it is not.
		/// This property is read-only.
		/// <para><b>INotifyHelper Interface.ChangedEventSuspended</b> Property :</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		///		<para><img alt="Thread Safety" src="thread_safe_no_oval.png" style="margin: 0.1in 0in -0.1in 0in" /></para>
		override public int ChangedEventSuspended
		{
			get
			{
				if (_interopHandle == null) throw new ObjectDisposedException("Handle");

				// The suspension state is returned as an integer, where nonzero means suspended;
				// it is not converted to bool here.
				var result_ = InteropSupport.MivaNix_BoolCollection_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _OutResult_);
				result_.ThrowIfError();

				return _OutResult_;
			}
		}






		/// <summary>
		/// 
		/// <para><b>Collection.Item[Int32]</b> Property __get__:</para>
		///	
		/// </summary>
		/// <param name="index">
		///		<para>Zero-based index</para>
		///	</param>
		/// <returns>Value for specified element.</returns>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		///		<para><img alt="Thread Safety" src="thread_safe_no_oval.png" style="margin: 0.1in 0in -0.1in 0in" /></para>
		override public bool GetItem(int index)
		{
			// No managed bounds check is made on index; any out-of-range index is reported by
			// native code through the returned status, which ThrowIfError raises.
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// The element value arrives through a one-byte marshalled out bool, and it is only
			// read after the status check passes.
			var result_ = InteropSupport.MivaNix_BoolCollection_Item_0_int32_tconst_(Conversion.ToHandle(this), index, out var _OutResult_);
			result_.ThrowIfError();

			return _OutResult_;
		}








		/// <summary>
		/// 
		/// <para><b>Collection.Add(Value)</b> Method :</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public void Add(bool value)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// Appends by value; there is no out result, so success is signalled only by
			// ThrowIfError not throwing.
			var result_ = InteropSupport.MivaNix_BoolCollection_Add_0_const_bool_ref_(Conversion.ToHandle(this), value);
			result_.ThrowIfError();
		}


		/// <summary>
		/// 
		/// <para><b>Collection.Clear</b> Method :</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public void Clear()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// Only the status is returned; any Clearing or Cleared notifications come from native
			// code, not from this method.
			var result_ = InteropSupport.MivaNix_BoolCollection_Clear_(Conversion.ToHandle(this));
			result_.ThrowIfError();
		}


		/// <summary>
		/// 
		/// <para><b>Collection.Contains(Item)</b> Method :</para>
		///	
		/// </summary>
		/// <exception cref="InteropException">
		///		<para>Exceptions from native code are wrapped in an <see cref="InteropException"/>.</para>
		/// </exception>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public bool Contains(bool item)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// The search is done by native code, and the result is returned only after the status
			// check.
			var result_ = InteropSupport.MivaNix_BoolCollection_Contains_0_const_bool_ref_const_(Conversion.ToHandle(this), item, out var _OutResult_);
			result_.ThrowIfError();

			return _OutResult_;
		}


		/// <summary>
		/// 
		/// <para><b>Collection.IndexOf(Item)</b> Method :</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public int IndexOf(bool item)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// The position is computed by native code; the value returned for an absent item is
			// whatever native code writes to the out parameter.
			var result_ = InteropSupport.MivaNix_BoolCollection_IndexOf_0_const_bool_ref_const_(Conversion.ToHandle(this), item, out var _OutResult_);
			result_.ThrowIfError();

			return _OutResult_;
		}


		/// <summary>
		/// 
		/// <para><b>Collection.Insert(Int32, Boolean)</b> Method :</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public void Insert(int index, bool value)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// Index and value go to native code unchanged; valid index ranges are enforced there,
			// not in managed code.
			var result_ = InteropSupport.MivaNix_BoolCollection_Insert_0_int32_t_1_const_bool_ref_(Conversion.ToHandle(this), index, value);
			result_.ThrowIfError();
		}






		/// <summary>
		/// 
		/// <para><b>Collection.Item[Int32]</b> Property __set__:</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public void setItem(int index, bool value)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// Writes one element by index. The indexer setter forwards here, so element assignment
			// through this[...] goes through this same native call.
			var result_ = InteropSupport.MivaNix_BoolCollection_setItem_0_int32_t_1_const_bool_ref_(Conversion.ToHandle(this), index, value);
			result_.ThrowIfError();
		}


		/// <summary>
		/// 
		/// <para><b>Collection.Move(FromIndex, ToIndex)</b> Method :</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public void Move(int fromIndex, int toIndex)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// Both indexes are passed as is; native code decides how out-of-range or equal indexes
			// are handled.
			var result_ = InteropSupport.MivaNix_BoolCollection_Move_0_int32_t_1_int32_t(Conversion.ToHandle(this), fromIndex, toIndex);
			result_.ThrowIfError();
		}


		/// <summary>
		/// 
		/// <para><b>Collection.Remove(Value)</b> Method :</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public bool Remove(bool value)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// The returned Boolean is the native out value and is only read once the call has
			// reported success.
			var result_ = InteropSupport.MivaNix_BoolCollection_Remove_0_const_bool_ref_(Conversion.ToHandle(this), value, out var _OutResult_);
			result_.ThrowIfError();

			return _OutResult_;
		}


		/// <summary>
		/// 
		/// <para><b>Collection.RemoveAt(Int32)</b> Method :</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public void RemoveAt(int index)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// Removes by position rather than by value; range checking is left to native code.
			var result_ = InteropSupport.MivaNix_BoolCollection_RemoveAt_0_int32_t(Conversion.ToHandle(this), index);
			result_.ThrowIfError();
		}


		/// <summary>
		/// 
		/// <para><b>Collection.Reserve(Index)</b> Method :</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public void Reserve(long index)
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// Passes the requested amount as a 64-bit value, matching the type of Capacity.
			var result_ = InteropSupport.MivaNix_BoolCollection_Reserve_0_int64_t(Conversion.ToHandle(this), index);
			result_.ThrowIfError();
		}






		/// <summary>
		/// 
		/// <para><b>INotifyHelper Interface.ResumeAndRaiseChangedEvent</b> Method :</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// Pairs with SuspendChangedEvent; ChangedEventSuspended reads the state that these two
			// calls change.
			var result_ = InteropSupport.MivaNix_BoolCollection_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
			result_.ThrowIfError();
		}


		/// <summary>
		/// 
		/// <para><b>INotifyHelper Interface.SuspendChangedEvent</b> Method :</para>
		///	
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public void SuspendChangedEvent()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// Native call that changes the state reported by ChangedEventSuspended;
			// ResumeAndRaiseChangedEvent is the matching call.
			var result_ = InteropSupport.MivaNix_BoolCollection_SuspendChangedEvent_(Conversion.ToHandle(this));
			result_.ThrowIfError();
		}


		/// <summary>
		/// 
		/// <para><b>Object.GetTypeMeta()</b> Method :</para>
		///	
		/// </summary>
		/// <returns>Metadata instance for the type of <i>this</i>.</returns>
		/// <since version="2.1.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		override public MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// Native code returns the type metadata as instance data, which is only converted
			// after the status check.
			var result_ = InteropSupport.MivaNix_BoolCollection_GetTypeMeta_const_(Conversion.ToHandle(this), out var _OutResult_);
			result_.ThrowIfError();

			// Conversion.GetObject wraps the returned instance data as a managed TypeMeta object.
			return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
		}


		/// <summary>
		/// 
		/// <para><b>Object.ToString()</b> Method :</para>
		///	
		/// </summary>
		/// <returns>Returns the <see cref="System.String"/> form of <i>this</i>.</returns>
		/// <since version="2.1.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Object</b>.<b>Handle</b> Property is <see langword="null"/></description></item>
		/// </list>
		///		<para>(<see cref="System.ObjectDisposedException"/>)</para>
		public override string ToString()
		{
			if (_interopHandle == null) throw new ObjectDisposedException("Handle");

			// The text comes back as a raw pointer rather than a managed string.
			var result_ = InteropSupport.MivaNix_BoolCollection_ToString_(Conversion.ToHandle(this), out var _OutResult_);
			result_.ThrowIfError();

			// Conversion.GetString converts the returned pointer into a managed string.
			return Conversion.GetString(_OutResult_);
		}

		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Handle</b> is <see langword="null"/></description></item>
		/// </list>
		public override int GetHashCode()
		{
			// Unlike the other guards, this one reads the Handle property, so a missing handle
			// throws here and also inside Equals.
			if (Handle == null) throw new ObjectDisposedException("Handle");

			// The hash is taken from the native address, not from this wrapper's reference, so
			// every wrapper over one native object hashes alike.
			return Handle.Address.GetHashCode();
		}

		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>Handle</b> is <see langword="null"/></description></item>
		/// </list>
		public override bool Equals(object obj)
		{
			// Any object that is not a BoolCollection, including null, yields false before any
			// handle is touched.
			if (!(obj is BoolCollection other))
				return false;

			// Hash codes are compared first as a cheap filter, then the addresses decide. Because
			// GetHashCode is called on both sides, either wrapper having no handle throws
			// ObjectDisposedException instead of returning false.
			return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
		}

		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>A.Handle</b> or <b>B.Handle</b> is <see langword="null"/></description></item>
		/// </list>
		public static bool operator ==(BoolCollection a, BoolCollection b)
		{
			// Two null references are equal and a null left side never equals a non-null right
			// side; otherwise Equals decides, and it returns false when b is null.
			if (Object.ReferenceEquals(a, null)) return (Object.ReferenceEquals(b, null));
			return a.Equals(b);
		}

		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ObjectDisposedException"/></term><description><b>A.Handle</b> or <b>B.Handle</b> is <see langword="null"/></description></item>
		/// </list>
		public static bool operator !=(BoolCollection a, BoolCollection b)
		{
			// Defined through == so the null rules and the address comparison stay in one place.
			return !(a == b);
		}

		#endregion Methods

		/// <summary>
		/// 
		/// <para><b>Collection.CopyTo(Array, ArrayIndex)</b> Method :</para>
		/// <para><img alt="Thread Safety" src="thread_safe.png" style="margin: 0.1in 0in -0.1in 0in" /></para>
		/// </summary>
		/// <since version="1.0.0" />
		/// <b>Exceptions:</b>
		/// <list type="table">
		///		<listheader><term>Exception</term><description>Condition</description></listheader>
		///		<item><term><see cref="ArgumentNullException"/></term><description><i>array</i> is <see langword="null"/>.</description></item>
		///		<item><term><see cref="ArgumentOutOfRangeException"/></term><description><i>arrayIndex</i> is less than zero.</description></item>
		///		<item><term><see cref="ArgumentOutOfRangeException"/></term><description><i>arrayIndex</i> is greater than the length of <i>array</i>.</description></item>
		///		<item><term><see cref="ArgumentOutOfRangeException"/></term><description>The number of elements in the source collection is greater than the available space from <i>arrayIndex</i> to the end of the destination <i>array</i>.</description></item>
		/// </list>
		public override void CopyTo(bool[] array, int arrayIndex)
		{
			// Argument checks come first, so a bad call throws before any native read.
			if (array == null)
			{
				throw new System.ArgumentNullException(nameof(array));
			}
			// arrayIndex equal to array.Length is allowed; it passes the next check only when the
			// collection is empty.
			if (arrayIndex < 0 || arrayIndex > array.Length)
			{
				throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
			}
			// Rejects a copy that would run past the end. Example: Length 5, arrayIndex 2, Count 3
			// gives 5 - 2 = 3, which is not less than 3, so it passes and fills slots 2, 3 and 4;
			// with Count 4 it throws.
			if (array.Length - arrayIndex < Count)
			{
				throw new System.ArgumentOutOfRangeException(nameof(arrayIndex));
			}

			// Count is read a second time here, in a separate native call, and this value bounds
			// the loop.
			var count = Count;

			// Each element is fetched by its own GetItem call, so copying n items makes n native
			// calls.
			for (var i = 0; i < count; i++)
			{
				array[arrayIndex + i] = GetItem(i);
			}
		}

		/// <summary>
		/// 
		/// <para><b>Collection.GetEnumerator()</b> Method :</para>
		///	<para><img alt="Thread Safety" src="thread_safe.png" style="margin: 0.1in 0in -0.1in 0in" /></para>
		/// </summary>
		/// <since version="1.0.2" />
		/// <b>Collection Type Mutation:</b>
		/// <para>The enumerator is a snapshot of the collection at the time it is created. If
		/// the underlying collection is modified after the enumerator is created, then the enumerator will
		/// not see those changes.</para>
		public override System.Collections.Generic.IEnumerator<bool> GetEnumerator()
		{
			// Because this is an iterator, nothing runs until the first MoveNext; Count is read
			// then, once, and each element is fetched from native code only when the loop reaches
			// it.
			var count = Count;
			for (var i = 0; i < count; i++)
			{
				yield return GetItem(i);
			}
		}

		/// <since version="1.0.0" />
		public override bool this[int index]
		{
			// Both accessors forward directly, so the indexer follows the same handle guard and
			// native bounds checking as GetItem and setItem.
			get => GetItem(index);
			set => setItem(index, value);
		}

		/// <summary>
		/// Adds items one at a time through Add, so each item costs one native call, and an
		/// exception part way through leaves the earlier items already added.
		/// </summary>
		public void AddRange(System.Collections.Generic.IEnumerable<bool> items)
		{
			// A null sequence is rejected before any item is added.
			if (items == null)
			{
				throw new System.ArgumentNullException(nameof(items));
			}
			
			foreach (var item in items)
			{
				this.Add(item);
			}
		}

		/// <summary>
		/// Exposes a collection's contents as an array for display in a debugger.
		/// </summary>
		internal class DebugView
		{
			private System.Collections.Generic.IEnumerable<bool> _target;

			/// <summary>
			/// Keeps the sequence it is given as is; null is allowed and handled when Items is
			/// read.
			/// </summary>
			public DebugView(System.Collections.Generic.IEnumerable<bool> t)
			{
				_target = t;
			}

			/// <summary>
			/// RootHidden makes a debugger show the array elements directly instead of an Items
			/// node. Each read builds a new array by enumerating the whole target, and a null
			/// target shows as an empty array.
			/// </summary>
			[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
			public bool[] Items => _target == null ? new bool[0] : System.Linq.Enumerable.ToArray(_target);
		}

		#region Interop Support
		/// <summary>
		/// Holds the extern declarations, the event bridge classes and the callback delegate types;
		/// it is private, so only this wrapper can call the native entry points.
		/// </summary>
		private class InteropSupport
		{
			#region Interop Method Imports
			/// <summary>
			/// Every import returns instance data as its status, which callers check with
			/// ThrowIfError; real results come back through out parameters.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Construct_(out InstanceData _OutResult_);


			/// <summary>
			/// The long parameter matches the 64-bit capacity used by the constructor that calls
			/// it.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Construct_0_int64_t(/* in */ long minimumCapacity, out InstanceData _OutResult_);


			/// <summary>
			/// Count comes back as a 32-bit int, while Capacity further down comes back as a long.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Get_Count(System.IntPtr instance, out int _OutResult_);


			/// <summary>
			/// UnmanagedType.I1 marshals the bool as one byte instead of the default four-byte
			/// Windows BOOL, so the out value is read at the width native code writes.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Get_IsReadOnly(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Get_Capacity(System.IntPtr instance, out long _OutResult_);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);


			/// <summary>
			/// Takes the index by value and returns the element through a one-byte out bool.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Item_0_int32_tconst_(System.IntPtr instance, /* in */ int index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);


			/// <summary>
			/// The value is marshalled in as a single byte, matching the other Boolean parameters
			/// in this class.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Add_0_const_bool_ref_(System.IntPtr instance, /* in */ [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Clear_(System.IntPtr instance);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Contains_0_const_bool_ref_const_(System.IntPtr instance, /* in */ [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_IndexOf_0_const_bool_ref_const_(System.IntPtr instance, /* in */ [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool item, out int _OutResult_);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Insert_0_int32_t_1_const_bool_ref_(System.IntPtr instance, /* in */ int index, /* in */ [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);


			/// <summary>
			/// Used by setItem and so by the indexer setter; index and value are both passed by
			/// value.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_setItem_0_int32_t_1_const_bool_ref_(System.IntPtr instance, /* in */ int index, /* in */ [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Move_0_int32_t_1_int32_t(System.IntPtr instance, /* in */ int fromIndex, /* in */ int toIndex);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Remove_0_const_bool_ref_(System.IntPtr instance, /* in */ [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_RemoveAt_0_int32_t(System.IntPtr instance, /* in */ int index);


			/// <summary>
			/// The requested size is a 64-bit value here, as in the capacity constructor.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Reserve_0_int64_t(System.IntPtr instance, /* in */ long index);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_ResumeAndRaiseChangedEvent_(System.IntPtr instance);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_SuspendChangedEvent_(System.IntPtr instance);


			/// <summary>
			/// The metadata is returned as instance data that the caller converts with
			/// Conversion.GetObject.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);


			/// <summary>
			/// The string result is a raw pointer that the caller converts with
			/// Conversion.GetString.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Member_Get_SfItem(out long _OutResult_);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_Member_Get_SfCount(out long _OutResult_);


			/// <summary>
			/// Each event has a subscribe and unsubscribe pair: subscribe takes the event source, a
			/// subscriber id, the callback delegate and a release function pointer, while
			/// unsubscribe identifies the subscription by the subscriber id alone.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_ChangedEvent_Subscribe(System.IntPtr instance, /* in */ long subscriberId, BoolCollectionChangedEventCallback callback, /* in */ System.IntPtr releaseGCHandle);


			/// <summary>
			/// Only the instance and subscriber id are needed, so the id must match the one used
			/// when subscribing.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_ChangedEvent_Unsubscribe(System.IntPtr instance, /* in */ long subscriberId);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_ClearingEvent_Subscribe(System.IntPtr instance, /* in */ long subscriberId, BoolCollectionClearingEventCallback callback, /* in */ System.IntPtr releaseGCHandle);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_ClearingEvent_Unsubscribe(System.IntPtr instance, /* in */ long subscriberId);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_ClearedEvent_Subscribe(System.IntPtr instance, /* in */ long subscriberId, BoolCollectionClearedEventCallback callback, /* in */ System.IntPtr releaseGCHandle);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_ClearedEvent_Unsubscribe(System.IntPtr instance, /* in */ long subscriberId);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_InsertingItemEvent_Subscribe(System.IntPtr instance, /* in */ long subscriberId, BoolCollectionInsertingItemEventCallback callback, /* in */ System.IntPtr releaseGCHandle);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_InsertingItemEvent_Unsubscribe(System.IntPtr instance, /* in */ long subscriberId);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_InsertedItemEvent_Subscribe(System.IntPtr instance, /* in */ long subscriberId, BoolCollectionInsertedItemEventCallback callback, /* in */ System.IntPtr releaseGCHandle);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_InsertedItemEvent_Unsubscribe(System.IntPtr instance, /* in */ long subscriberId);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_MovingItemEvent_Subscribe(System.IntPtr instance, /* in */ long subscriberId, BoolCollectionMovingItemEventCallback callback, /* in */ System.IntPtr releaseGCHandle);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_MovingItemEvent_Unsubscribe(System.IntPtr instance, /* in */ long subscriberId);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_MovedItemEvent_Subscribe(System.IntPtr instance, /* in */ long subscriberId, BoolCollectionMovedItemEventCallback callback, /* in */ System.IntPtr releaseGCHandle);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_MovedItemEvent_Unsubscribe(System.IntPtr instance, /* in */ long subscriberId);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_RemovingItemEvent_Subscribe(System.IntPtr instance, /* in */ long subscriberId, BoolCollectionRemovingItemEventCallback callback, /* in */ System.IntPtr releaseGCHandle);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_RemovingItemEvent_Unsubscribe(System.IntPtr instance, /* in */ long subscriberId);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_RemovedItemEvent_Subscribe(System.IntPtr instance, /* in */ long subscriberId, BoolCollectionRemovedItemEventCallback callback, /* in */ System.IntPtr releaseGCHandle);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_RemovedItemEvent_Unsubscribe(System.IntPtr instance, /* in */ long subscriberId);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_ReplacingItemEvent_Subscribe(System.IntPtr instance, /* in */ long subscriberId, BoolCollectionReplacingItemEventCallback callback, /* in */ System.IntPtr releaseGCHandle);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_ReplacingItemEvent_Unsubscribe(System.IntPtr instance, /* in */ long subscriberId);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_ReplacedItemEvent_Subscribe(System.IntPtr instance, /* in */ long subscriberId, BoolCollectionReplacedItemEventCallback callback, /* in */ System.IntPtr releaseGCHandle);


			[System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
			public static extern
				InstanceData MivaNix_BoolCollection_ReplacedItemEvent_Unsubscribe(System.IntPtr instance, /* in */ long subscriberId);
			#endregion Interop Method Imports
			#region Event Related

			/// <summary>
			/// Bridges the native Changed callback to managed handlers: the constructor builds the
			/// delegate, Subscribe registers it with native code and Unsubscribe removes it by
			/// subscriber id.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Held in a field so the delegate handed to native code stays reachable for as
				/// long as this handler object does; a delegate collected while native code still
				/// holds its pointer would fail on the next callback.
				/// </summary>
				private BoolCollectionChangedEventCallback callback;

				public ChangedEvent()
					: base()
				{
					// Built once per handler object, so the same delegate instance is passed to
					// every Subscribe call this object makes.
					callback = (sender, arg0) =>
					{
						// The sender and event data arrive as native instance data and are
						// converted to managed objects before Raise passes them to handlers.
						Raise(
							Conversion.GetObject<object>(sender), 
							Conversion.GetObject<ChangedEventArgs>(arg0));
					};
				}

				/// <summary>
				/// Passes the event source, subscriber id and release pointer straight through,
				/// together with the stored delegate.
				/// </summary>
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_ChangedEvent_Subscribe(
						eventSource, subscriberId, callback, releaseGCHandleFP);
					result_.ThrowIfError();
				}

				/// <summary>
				/// Removes the subscription by id only, then checks the status like every other
				/// native call.
				/// </summary>
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_ChangedEvent_Unsubscribe(
						eventOwner, subscriberId);
					result_.ThrowIfError();
				}
			}

			/// <summary>
			/// Same bridge pattern for Clearing; the native callback supplies only the sender, so
			/// EventArgs.Empty stands in for event data.
			/// </summary>
			public class ClearingEvent : InteropEventHandler<System.EventArgs>
			{
				private BoolCollectionClearingEventCallback callback;

				public ClearingEvent()
					: base()
				{
					// Takes one parameter, matching BoolCollectionClearingEventCallback.
					callback = (sender) =>
					{
						Raise(
							Conversion.GetObject<object>(sender), 
							System.EventArgs.Empty);
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_ClearingEvent_Subscribe(
						eventSource, subscriberId, callback, releaseGCHandleFP);
					result_.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_ClearingEvent_Unsubscribe(
						eventOwner, subscriberId);
					result_.ThrowIfError();
				}
			}

			/// <summary>
			/// Identical in shape to ClearingEvent but bound to the Cleared subscribe and
			/// unsubscribe imports.
			/// </summary>
			public class ClearedEvent : InteropEventHandler<System.EventArgs>
			{
				private BoolCollectionClearedEventCallback callback;

				public ClearedEvent()
					: base()
				{
					callback = (sender) =>
					{
						Raise(
							Conversion.GetObject<object>(sender), 
							System.EventArgs.Empty);
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_ClearedEvent_Subscribe(
						eventSource, subscriberId, callback, releaseGCHandleFP);
					result_.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_ClearedEvent_Unsubscribe(
						eventOwner, subscriberId);
					result_.ThrowIfError();
				}
			}

			/// <summary>
			/// Bridges InsertingItem; the integer and Boolean from native code are passed in order
			/// to CollectionInsertEventArgs.
			/// </summary>
			public class InsertingItemEvent : InteropEventHandler<CollectionInsertEventArgs<bool>>
			{
				private BoolCollectionInsertingItemEventCallback callback;

				public InsertingItemEvent()
					: base()
				{
					// Each callback builds a new event-args object from the values native code
					// supplies.
					callback = (sender, arg0, arg1) =>
					{
						Raise(
							Conversion.GetObject<object>(sender), 
							new CollectionInsertEventArgs<bool>(arg0, arg1));
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_InsertingItemEvent_Subscribe(
						eventSource, subscriberId, callback, releaseGCHandleFP);
					result_.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_InsertingItemEvent_Unsubscribe(
						eventOwner, subscriberId);
					result_.ThrowIfError();
				}
			}

			/// <summary>
			/// Same shape as InsertingItemEvent, bound to the InsertedItem imports.
			/// </summary>
			public class InsertedItemEvent : InteropEventHandler<CollectionInsertEventArgs<bool>>
			{
				private BoolCollectionInsertedItemEventCallback callback;

				public InsertedItemEvent()
					: base()
				{
					callback = (sender, arg0, arg1) =>
					{
						Raise(
							Conversion.GetObject<object>(sender), 
							new CollectionInsertEventArgs<bool>(arg0, arg1));
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_InsertedItemEvent_Subscribe(
						eventSource, subscriberId, callback, releaseGCHandleFP);
					result_.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_InsertedItemEvent_Unsubscribe(
						eventOwner, subscriberId);
					result_.ThrowIfError();
				}
			}

			/// <summary>
			/// Bridges MovingItem; the two integers from native code become CollectionMoveEventArgs
			/// in the order received.
			/// </summary>
			public class MovingItemEvent : InteropEventHandler<CollectionMoveEventArgs>
			{
				private BoolCollectionMovingItemEventCallback callback;

				public MovingItemEvent()
					: base()
				{
					callback = (sender, arg0, arg1) =>
					{
						Raise(
							Conversion.GetObject<object>(sender), 
							new CollectionMoveEventArgs(arg0, arg1));
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_MovingItemEvent_Subscribe(
						eventSource, subscriberId, callback, releaseGCHandleFP);
					result_.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_MovingItemEvent_Unsubscribe(
						eventOwner, subscriberId);
					result_.ThrowIfError();
				}
			}

			/// <summary>
			/// Same shape as MovingItemEvent, bound to the MovedItem imports.
			/// </summary>
			public class MovedItemEvent : InteropEventHandler<CollectionMoveEventArgs>
			{
				private BoolCollectionMovedItemEventCallback callback;

				public MovedItemEvent()
					: base()
				{
					callback = (sender, arg0, arg1) =>
					{
						Raise(
							Conversion.GetObject<object>(sender), 
							new CollectionMoveEventArgs(arg0, arg1));
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_MovedItemEvent_Subscribe(
						eventSource, subscriberId, callback, releaseGCHandleFP);
					result_.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_MovedItemEvent_Unsubscribe(
						eventOwner, subscriberId);
					result_.ThrowIfError();
				}
			}

			/// <summary>
			/// Bridges RemovingItem; the integer and Boolean are passed in order to
			/// CollectionRemoveEventArgs.
			/// </summary>
			public class RemovingItemEvent : InteropEventHandler<CollectionRemoveEventArgs<bool>>
			{
				private BoolCollectionRemovingItemEventCallback callback;

				public RemovingItemEvent()
					: base()
				{
					callback = (sender, arg0, arg1) =>
					{
						Raise(
							Conversion.GetObject<object>(sender), 
							new CollectionRemoveEventArgs<bool>(arg0, arg1));
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_RemovingItemEvent_Subscribe(
						eventSource, subscriberId, callback, releaseGCHandleFP);
					result_.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_RemovingItemEvent_Unsubscribe(
						eventOwner, subscriberId);
					result_.ThrowIfError();
				}
			}

			/// <summary>
			/// Same shape as RemovingItemEvent, bound to the RemovedItem imports.
			/// </summary>
			public class RemovedItemEvent : InteropEventHandler<CollectionRemoveEventArgs<bool>>
			{
				private BoolCollectionRemovedItemEventCallback callback;

				public RemovedItemEvent()
					: base()
				{
					callback = (sender, arg0, arg1) =>
					{
						Raise(
							Conversion.GetObject<object>(sender), 
							new CollectionRemoveEventArgs<bool>(arg0, arg1));
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_RemovedItemEvent_Subscribe(
						eventSource, subscriberId, callback, releaseGCHandleFP);
					result_.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_RemovedItemEvent_Unsubscribe(
						eventOwner, subscriberId);
					result_.ThrowIfError();
				}
			}

			/// <summary>
			/// Bridges ReplacingItem; the integer and the two Booleans are passed in order to
			/// CollectionReplaceEventArgs.
			/// </summary>
			public class ReplacingItemEvent : InteropEventHandler<CollectionReplaceEventArgs<bool>>
			{
				private BoolCollectionReplacingItemEventCallback callback;

				public ReplacingItemEvent()
					: base()
				{
					callback = (sender, arg0, arg1, arg2) =>
					{
						Raise(
							Conversion.GetObject<object>(sender), 
							new CollectionReplaceEventArgs<bool>(arg0, arg1, arg2));
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_ReplacingItemEvent_Subscribe(
						eventSource, subscriberId, callback, releaseGCHandleFP);
					result_.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_ReplacingItemEvent_Unsubscribe(
						eventOwner, subscriberId);
					result_.ThrowIfError();
				}
			}

			/// <summary>
			/// Same shape as ReplacingItemEvent, bound to the ReplacedItem imports.
			/// </summary>
			public class ReplacedItemEvent : InteropEventHandler<CollectionReplaceEventArgs<bool>>
			{
				private BoolCollectionReplacedItemEventCallback callback;

				public ReplacedItemEvent()
					: base()
				{
					callback = (sender, arg0, arg1, arg2) =>
					{
						Raise(
							Conversion.GetObject<object>(sender), 
							new CollectionReplaceEventArgs<bool>(arg0, arg1, arg2));
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_ReplacedItemEvent_Subscribe(
						eventSource, subscriberId, callback, releaseGCHandleFP);
					result_.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					var result_ = InteropSupport.MivaNix_BoolCollection_ReplacedItemEvent_Unsubscribe(
						eventOwner, subscriberId);
					result_.ThrowIfError();
				}
			}

			#endregion Event Related

			#region Interop Callback Definitions
			/// <summary>
			/// These delegate types fix the signatures native code calls back with; each must match
			/// the order and width of the values native code pushes, or the arguments read by the
			/// lambdas would be wrong.
			/// </summary>
			public delegate void BoolCollectionChangedEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] InstanceData arg0);

			public delegate void BoolCollectionClearingEventCallback(InstanceData sender);

			public delegate void BoolCollectionClearedEventCallback(InstanceData sender);

			/// <summary>
			/// The Boolean argument is marshalled as one byte, the same width used for the Boolean
			/// parameters of the imports.
			/// </summary>
			public delegate void BoolCollectionInsertingItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool arg1);

			public delegate void BoolCollectionInsertedItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool arg1);

			/// <summary>
			/// Both move arguments are 32-bit integers.
			/// </summary>
			public delegate void BoolCollectionMovingItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] int arg1);

			public delegate void BoolCollectionMovedItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out] int arg1);

			public delegate void BoolCollectionRemovingItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool arg1);

			public delegate void BoolCollectionRemovedItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool arg1);

			/// <summary>
			/// The widest callback shape here: sender, one integer and two one-byte Booleans, in
			/// the order that CollectionReplaceEventArgs receives them.
			/// </summary>
			public delegate void BoolCollectionReplacingItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool arg1, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool arg2);

			public delegate void BoolCollectionReplacedItemEventCallback(InstanceData sender, [System.Runtime.InteropServices.Out] int arg0, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool arg1, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool arg2);
			#endregion Interop Callback Definitions
		}
		#endregion Interop Support
	}
}
