/*
 * Keeps an ordered list of components in an ArrayList and routes each insertion and removal,
 * except Move, through InternalInsert and InternalRemoveAt. Those two methods check the read-only
 * flag, raise a before event and an after event, and manage reference counts: an item that
 * implements ITelvarenReferenceCount gains a reference when it is added and is disposed when it is
 * removed. Add, Insert, the index setter, the Items setter, AddRange, Clear and Remove are all
 * built on them. BeginUpdate and EndUpdate wrap each batch and nest freely. Move reorders items
 * with no events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/**
	 * @brief A strongly typed list of ITelvarenComponent objects.
	 * 
	 * @remarks
	 * This type is not thread safe.
	 * 
	 * This type is a collection designed to reduce the amount of boilerplate coding
	 * neccessary to provide a typed list of TELVAREN components.
	 * 
	 * In addition to providing a strongly typed abstraction around IList, this type
	 * also provides a Select() method to retrieve a sub-tree of the component list based
	 * on its browse path.
	 */
	[ComVisible(false)]
	[TelvarenSerializable]
	public class TelvarenComponentList : ITelvarenComponentList
	{
		//---------------------------------------
		private readonly ArrayList _list = new ArrayList();
		/// <summary>Use this list internally to avoid generating needless copies.</summary>
		public ArrayList InternalList { get { return _list; } }

		/// <summary>
		/// Inserting and Removing fire before the list changes, and Inserted and Removed fire after
		/// it, each with the index and the component; a handler that throws in Inserting or
		/// Removing stops that change.
		/// </summary>
		public event TelvarenComponentListEventHandler Inserting;
		public event TelvarenComponentListEventHandler Inserted;
		public event TelvarenComponentListEventHandler Removing;
		public event TelvarenComponentListEventHandler Removed;

		/// <summary>
		/// Kept out of serialization; while true, inserting, removing and Move throw
		/// InvalidOperationException.
		/// </summary>
		[TelvarenNonSerialized]
		public bool IsReadOnly
		{
			set { _isReadOnly = value; }
			get { return _isReadOnly; }
		}

		//#########################################
		#region IEnumerable Members

		public IEnumerator<ITelvarenComponent> GetEnumerator()
		{
			// This enumerator reads items by index from the live list, so changes made during a
			// foreach are seen rather than rejected.
			return new Enumerator( this );
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Non-generic enumeration uses the ArrayList enumerator instead, which throws if the
			// list changes during enumeration.
			return _list.GetEnumerator();
		}

		#endregion
		//#########################################
		#region ICollection Members

		public int Count
		{
			get { return _list.Count; }
		}
		
		private ITelvarenComponent[] Items
		{
			// Returns a new typed array, so changing it does not change the list.
			get { return (ITelvarenComponent[])_list.ToArray( typeof( ITelvarenComponent ) ); }
			set 
			{
				// Replaces the whole contents as one batch: Clear disposes reference-counted old
				// items, and AddRange adds the new ones while dropping nulls.
				BeginUpdate();
				try
				{
					Clear();
					AddRange( value );
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		#endregion
		//#########################################
		#region IList Members

		public ITelvarenComponent this[ int index ]
		{
			get { return (ITelvarenComponent)_list[index]; }
			set 
			{
				// Removes and then inserts at the same index, so both event pairs fire and the old
				// item is released before the new one is referenced; the index must already exist.
				BeginUpdate();
				try
				{
					RemoveAt( index );
					Insert( index, value );
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		#endregion
		//#########################################
		#region ITelvarenComponentList Members

		public ITelvarenComponent this[ string browseName ]
		{
			get
			{
				// Linear search that returns the first item whose BrowseName matches exactly,
				// using ordinal and case-sensitive comparison, or null.
				for ( int i = 0; i < _list.Count; i++ )
				{
					ITelvarenComponent item = this[ i ];

					if ( item.BrowseName == browseName )
						return item;
				}

				return null;
			}
		}

		/// <summary>
		/// Empty hooks for subclasses; calls nest (Clear, then RemoveAt, then InternalRemoveAt), so
		/// an override must handle nested pairs.
		/// </summary>
		protected virtual void BeginUpdate() { }
		protected virtual void EndUpdate() { }

		protected virtual void InternalInsert( int index, ITelvarenComponent item )
		{
			// The read-only check runs before the null check, so a read-only list reports
			// InvalidOperationException even for a null item.
			if ( _isReadOnly )
				throw new InvalidOperationException( "The component list is read-only." );

			if ( item == null )
				throw new ArgumentNullException( "component" );

			BeginUpdate();
			try
			{
				OnInserting( index, item );
				// The reference is taken after Inserting succeeds and before the item enters the
				// list; InternalRemoveAt's Dispose matches it.
				if ( item is ITelvarenReferenceCount )
				{
					ITelvarenReferenceCount countedItem = (ITelvarenReferenceCount)item;
					countedItem.AddReference();
					_numberReferenceCounted++;
				}
				_list.Insert( index, item );
				OnInserted( index, item );
			}
			finally
			{
				EndUpdate();
			}
		}

		protected virtual void InternalRemoveAt( int index )
		{
			if ( _isReadOnly )
				throw new InvalidOperationException( "The component list is read-only." );

			BeginUpdate();
			try
			{
				// Reading the item first means a bad index throws here before any event fires, and
				// the Removing handlers receive the item.
				ITelvarenComponent item = this[ index ];

				OnRemoving( index, item );
				_list.RemoveAt( index );
				// Dispose runs after the item leaves the list but before Removed, so Removed
				// handlers receive an already disposed item.
				if ( item is ITelvarenReferenceCount)
				{
					_numberReferenceCounted--;
					((ITelvarenReferenceCount)item).Dispose();

				}
				OnRemoved( index, item );
			}
			finally
			{
				EndUpdate();
			}
		}

		protected virtual void OnInserting( int index, ITelvarenComponent item )
		{
			if ( Inserting != null )
				Inserting( this, new TelvarenComponentListEventArgs( index, item ) );
		}

		protected virtual void OnInserted( int index, ITelvarenComponent item )
		{
			if ( Inserted != null )
				Inserted( this, new TelvarenComponentListEventArgs( index, item ) );
		}

		protected virtual void OnRemoving( int index, ITelvarenComponent item )
		{
			if ( Removing != null )
				Removing( this, new TelvarenComponentListEventArgs( index, item ) );
		}

		protected virtual void OnRemoved( int index, ITelvarenComponent item )
		{
			if ( Removed != null )
				Removed( this, new TelvarenComponentListEventArgs( index, item ) );
		}

		public ITelvarenComponentList Select( string browsePath, Type componentType )
		{
			return TelvarenComponentBase.SelectComponents( this, browsePath, componentType );
		}
		
		#endregion
		#region Public methods

		public virtual void Add( ITelvarenComponent item )
		{
			// Passing Count appends at the end.
			InternalInsert( _list.Count, item );
		}

		public virtual void Insert( int index, ITelvarenComponent item )
		{
			InternalInsert( index, item );
		}
		
		public void AddRange( IEnumerable<ITelvarenComponent> list )
		{
			BeginUpdate();
			try
			{
				// Nulls are skipped silently, whereas Add would throw ArgumentNullException.
				foreach ( ITelvarenComponent item in list )
				{
					// this check allows us to keep list type compatibility...
					// there must be no nulls
					if ( item != null )
						Add( item );
				}
			}
			finally
			{
				EndUpdate();
			}
		}
		
		public virtual void Clear()
		{
			BeginUpdate();
			try
			{
				// Removing from the end keeps the remaining indices valid; each removal goes
				// through RemoveAt, so events fire and items are disposed.
				for ( int i = _list.Count - 1; i >= 0; i-- )
					RemoveAt( i );
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// A shared list that is read-only from construction, so any attempt to add to it throws.
		/// </summary>
		public static readonly ITelvarenComponentList Empty = new EmptyList();

		private class EmptyList : TelvarenComponentList
		{
			public EmptyList()
			{
				this.IsReadOnly = true;
			}
		}

		public virtual void Move( int fromIndex, int toIndex )
		{
			if ( _isReadOnly )
				throw new InvalidOperationException( "The component list is read-only." );

			// Both indices must point at existing items.
			if ( fromIndex < 0 || fromIndex >= _list.Count || toIndex < 0 || toIndex >= _list.Count )
				throw new IndexOutOfRangeException();

			if ( fromIndex != toIndex )
			{
				BeginUpdate();
				// The insert index refers to the shortened list: for [A,B,C], moving 0 to 2 gives
				// [B,C] then [B,C,A], and moving 2 to 0 gives [A,B] then [C,A,B]. No events fire
				// and reference counts are unchanged.
				ITelvarenComponent component = (ITelvarenComponent)_list[fromIndex];
				_list.RemoveAt( fromIndex );
				_list.Insert( toIndex, component );
				EndUpdate();
			}
		}

		public virtual int IndexOf( ITelvarenComponent item )
		{
			// ArrayList.IndexOf compares with Equals and returns the first match or -1.
			return _list.IndexOf( item );
		}

		public virtual int IndexOf( object item )
		{
			return _list.IndexOf( item );
		}

		public bool Contains( ITelvarenComponent item )
		{
			return IndexOf( item ) >= 0;
		}

		public void RemoveAt( int index )
		{
			InternalRemoveAt( index );
		}
		
		/// <summary>
		/// Removes only the first match; an absent item returns false with no events.
		/// </summary>
		public bool Remove( ITelvarenComponent item )
		{
			int index = IndexOf( item );
			
			if ( index >= 0 )
			{
				InternalRemoveAt( index );
				return true;
			}

			return false;
		}
		
		public void CopyTo( ITelvarenComponent[] array, int arrayIndex )
		{
			_list.CopyTo( array, arrayIndex );
		}
		#endregion
		#region Enumerator implementation

		public class Enumerator : IEnumerator<ITelvarenComponent>
		{
			/// <summary>
			/// _index starts at -1, before the first item, and MoveNext compares it with the list's
			/// current Count.
			/// </summary>
			private ITelvarenComponentList _list;
			private int _index;

			public Enumerator( ITelvarenComponentList list )
			{
				_list = list;
				_index = -1;
			}

			public ITelvarenComponent Current
			{
				get
				{
					if ( _list == null )
						throw new ObjectDisposedException( this.GetType().FullName );

					if ( _index < 0 || _index >= _list.Count )
						throw new InvalidOperationException();

					return _list[ _index ];
				}
			}

			public void Dispose()
			{
				// Clears the reference so that any later Current, MoveNext or Reset throws
				// ObjectDisposedException.
				_list = null;
			}

			object IEnumerator.Current { get { return Current; } }

			public bool MoveNext()
			{
				if ( _list == null )
					throw new ObjectDisposedException( this.GetType().FullName );

				_index++;
				return _index < _list.Count;
			}

			public void Reset()
			{
				if ( _list == null )
					throw new ObjectDisposedException( this.GetType().FullName );

				_index = -1;
			}
		}

		#endregion    
		/// <summary>
		/// Number of reference-counted items the list currently holds.
		/// </summary>
		private int _numberReferenceCounted;
		private bool _isReadOnly;
	}
}
