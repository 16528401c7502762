using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// This is a list that maintains reference counting on
	/// the <see cref="ITelvarenComponent"/>s automatically. Callers
	/// may choose to declare and instantiate this type directly with C#.
	/// </summary>
	[TelvarenSerializable]
	[ComVisible( false )]
	public class TelvarenComponentList : ITelvarenComponentList
	{
		#region IList<ITelvarenComponent, IDisposable> Members

		/// <summary>
		/// Gets the enumerator for ITelvarenComponent objects in the list.
		/// </summary>
		/// <returns></returns>
		public IEnumerator<ITelvarenComponent> GetEnumerator ()
		{
			return new Enumerator( this );
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return _list.GetEnumerator();
		}

		#endregion

		#region ITelvarenComponentList Members

		/// <summary>
		/// This ITelvarenComponentList implementation is just a simple wrapper around a .NET ArrayList.
		/// </summary>
		public ArrayList InternalList
		{
			get
			{
				return _list;
			}
		}

		/// <summary>
		/// Gets the number of ITelvarenComponents in the list.
		/// </summary>
		public int Count
		{
			get
			{
				return _list.Count;
			}
		}

		private ITelvarenComponent[] Items
		{
			get
			{
				return (ITelvarenComponent[]) _list.ToArray( typeof( ITelvarenComponent ) );
			}
			set
			{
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

		/// <summary>
		/// Gets or sets the element at the specified index. Note that in ITelvarenComponentList, when setting
		/// the value, a component is removed and another is inserted in its same position so that locks are
		/// maintained as close together as possible.
		/// </summary>
		/// <value>The element at the specified index.</value>
		public ITelvarenComponent this[ int index ]
		{
			get
			{
				return (ITelvarenComponent) _list[ index ];
			}
			set
			{
				ITelvarenReferenceCount held = value as ITelvarenReferenceCount;
				if( held != null )
				{
					held.AddReference();
				}
				BeginUpdate();
				try
				{
					RemoveAt( index );
					Insert( index, value );
				}
				finally
				{
					EndUpdate();
					if( held != null )
					{
						held.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Gets a component with the matching BrowseName, null if not found.
		/// </summary>
		/// <value>The component.</value>
		public ITelvarenComponent this[ string browseName ]
		{
			get
			{
				for( int i = 0; i < _list.Count; i++ )
				{
					ITelvarenComponent c = this[ i ];
					if( ((ITelvarenNamedItem) c).BrowseName == browseName )
					{
						return c;
					}
				}

				return null;

			}
		}

		/// <summary>
		/// Occurs when [inserting].
		/// </summary>
		public event TelvarenComponentListEventHandler Inserting;

		/// <summary>
		/// Occurs when [inserted].
		/// </summary>
		public event TelvarenComponentListEventHandler Inserted;

		/// <summary>
		/// Occurs when [removing].
		/// </summary>
		public event TelvarenComponentListEventHandler Removing;

		/// <summary>
		/// Occurs when [removed].
		/// </summary>
		public event TelvarenComponentListEventHandler Removed;


		/// <summary>
		/// Called on begin update.
		/// </summary>
		protected virtual void BeginUpdate()
		{
		}


		/// <summary>
		/// Called on end update.
		/// </summary>
		protected virtual void EndUpdate()
		{
		}
		/// <summary>
		/// Inserts an item, firing the inserting and inserted events.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="item">The item.</param>
		protected virtual void InternalInsert( int index, ITelvarenComponent item )
		{
			if( _isReadOnly )
			{
				throw new InvalidOperationException( "The component list is read-only." );
			}

			if( item == null )
			{
				throw new ArgumentNullException( "component" );
			}

			BeginUpdate();
			try
			{
				OnInserting( index, item );
				if( item is ITelvarenReferenceCount )
				{
					((ITelvarenReferenceCount) item).AddReference();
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

		/// <summary>
		/// Removes the element at the specified position in the ITelvarenComponentList and releases
		/// the reference held on it.
		/// </summary>
		/// <param name="index">The index.</param>
		protected virtual void InternalRemoveAt( int index )
		{
			if( _isReadOnly )
			{
				throw new InvalidOperationException( "The component list is read-only." );
			}

			BeginUpdate();
			try
			{
				ITelvarenComponent item = this[ index ];
				OnRemoving( index, item );

				_list.RemoveAt( index );

				if( item is ITelvarenReferenceCount )
				{
					_numberReferenceCounted--;
					((ITelvarenReferenceCount) item).Dispose();
				}
				OnRemoved( index, item );
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Fires the inserting event.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="item">The item.</param>
		protected virtual void OnInserting( int index, ITelvarenComponent item )
		{
			if( Inserting != null )
			{
				Inserting( this, new TelvarenComponentListEventArgs( index, item ) );
			}
		}

		/// <summary>
		/// Fires the inserted event.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="item">The item.</param>
		protected virtual void OnInserted( int index, ITelvarenComponent item )
		{
			if( Inserted != null )
			{
				Inserted( this, new TelvarenComponentListEventArgs( index, item ) );
			}
		}

		/// <summary>
		/// Fires the removing event.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="item">The item.</param>
		protected virtual void OnRemoving( int index, ITelvarenComponent item )
		{
			if( Removing != null )
			{
				Removing( this, new TelvarenComponentListEventArgs( index, item ) );
			}
		}

		/// <summary>
		/// Fires the removed event.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="item">The item.</param>
		protected virtual void OnRemoved( int index, ITelvarenComponent item )
		{
			if( Removed != null )
			{
				Removed( this, new TelvarenComponentListEventArgs( index, item ) );
			}
		}

		/// <summary>
		/// Selects the list of child components based on a browse path and (optionally) a type.
		/// </summary>
		/// <param name="browsePath">A browse path that is interpreted as extention of the component.</param>
		/// <param name="componentType">Type of the component.</param>
		/// <returns></returns>
		public ITelvarenComponentList Select( string browsePath, Type componentType )
		{
			return TelvarenComponentBase.SelectComponents( this, browsePath, componentType );
		}

		/// <summary>
		/// Adds an item to the end of the list.
		/// </summary>
		/// <param name="item">The item.</param>
		public virtual void Add( ITelvarenComponent item )
		{
			InternalInsert( _list.Count, item );
		}

		/// <summary>
		/// Inserts an item at the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="item">The item.</param>
		public virtual void Insert( int index, ITelvarenComponent item )
		{
			InternalInsert( index, item );
		}

		/// <summary>
		/// Adds all non-null components of the given sequence.
		/// </summary>
		/// <param name="list">The components to add.</param>
		public void AddRange( IEnumerable<ITelvarenComponent> list )
		{
			BeginUpdate();
			try
			{
				foreach( ITelvarenComponent item in list )
				{
					if( item != null )
					{
						Add( item );
					}
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Removes all components from the list, last first.
		/// </summary>
		public virtual void Clear()
		{
			BeginUpdate();
			try
			{
				for( int i = _list.Count - 1; i >= 0; i-- )
				{
					RemoveAt( i );
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Moves a component from one position to another.
		/// </summary>
		/// <param name="fromIndex">The current index of the component.</param>
		/// <param name="toIndex">The new index of the component.</param>
		public virtual void Move( int fromIndex, int toIndex )
		{
			if( _isReadOnly )
			{
				throw new InvalidOperationException( "The component list is read-only." );
			}

			if( fromIndex < 0 || fromIndex >= _list.Count || toIndex < 0 || toIndex >= _list.Count )
			{
				throw new IndexOutOfRangeException();
			}

			if( fromIndex != toIndex )
			{
				BeginUpdate();
				ITelvarenComponent item = (ITelvarenComponent) _list[ fromIndex ];
				_list.RemoveAt( fromIndex );
				_list.Insert( toIndex, item );
				EndUpdate();
			}
		}

		/// <summary>
		/// Gets the index of the component, -1 if not found.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns></returns>
		public virtual int IndexOf( ITelvarenComponent item )
		{
			return _list.IndexOf( item );
		}

		/// <summary>
		/// Gets the index of the object, -1 if not found.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns></returns>
		public virtual int IndexOf( object item )
		{
			return _list.IndexOf( item );
		}

		/// <summary>
		/// Determines whether the list contains the component.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns></returns>
		public bool Contains( ITelvarenComponent item )
		{
			return IndexOf( item ) >= 0;
		}

		/// <summary>
		/// Removes the component at the specified index.
		/// </summary>
		/// <param name="index">The index.</param>
		public void RemoveAt( int index )
		{
			InternalRemoveAt( index );
		}

		/// <summary>
		/// Removes the component from the list.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns><c>true</c> if the component was found and removed; otherwise, <c>false</c>.</returns>
		public bool Remove( ITelvarenComponent item )
		{
			int index = IndexOf( item );
			if( index >= 0 )
			{
				InternalRemoveAt( index );
				return true;
			}
			return false;
		}

		/// <summary>
		/// Copies the components to an array.
		/// </summary>
		/// <param name="array">The target array.</param>
		/// <param name="arrayIndex">The start index in the target array.</param>
		public void CopyTo( ITelvarenComponent[] array, int arrayIndex )
		{
			_list.CopyTo( array, arrayIndex );
		}

		#endregion

		#region TelvarenComponentList Members

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ITelvarenComponentList"/> is read-only.
		/// When true, no mutator methods can be called on the TelvarenComponentList.
		/// </summary>
		/// <value><c>true</c> if read-only; otherwise, <c>false</c>.</value>
		[TelvarenNonSerialized]
		public bool IsReadOnly
		{
			get
			{
				return _isReadOnly;
			}
			set
			{
				_isReadOnly = value;
			}
		}

		/// <summary>
		/// Static Empty ITelvarenComponentList. This list implementation is read only, so this 
		/// instance may be shared by clients.
		/// </summary>
		public static readonly ITelvarenComponentList Empty = new EmptyList();

		private int _numberReferenceCounted;
		private readonly ArrayList _list = new ArrayList();
		private bool _isReadOnly;

		#region Nested class Enumerator

		/// <summary>
		/// The enumerator for the <see cref="ITelvarenComponentList"/>.
		/// </summary>
		public class Enumerator : IEnumerator<ITelvarenComponent>
		{
			private ITelvarenComponentList _list;
			private int _index;

			#region IEnumerator<ITelvarenComponent,IDisposable> Members

			/// <summary>
			/// Creates a new enumerator.
			/// </summary>
			/// <param name="list">The list for which to create the enumerator.</param>
			public Enumerator ( ITelvarenComponentList list )
			{
				_list = list;
				_index = -1;
			}

			/// <summary>
			/// The current ITelvarenComponent in the list.
			/// </summary>
			/// <value>The current ITelvarenComponent.</value>
			public ITelvarenComponent Current
			{
				get
				{
					if( _list == null )
					{
						throw new ObjectDisposedException( GetType().FullName );
					}
					if( _index < 0 || _index >= _list.Count )
					{
						throw new InvalidOperationException();
					}
					return _list[ _index ];
				}
			}

			#endregion

			#region IDisposable Members

			/// <summary>
			/// Performs application-defined tasks associated with
			/// freeing, releasing, or resetting resources.
			/// </summary>
			/// <remarks>This method drops the reference to the list
			/// that it enumerates.</remarks>
			public void Dispose ()
			{
				_list = null;
			}

			object IEnumerator.Current
			{
				get
				{
					return Current;
				}
			}

			#endregion

			#region IEnumerator Members

			/// <summary>
			/// Advances the enumerator to the next element of the collection.
			/// </summary>
			/// <returns>
			/// true if the enumerator was successfully advanced to the next
			/// element; false if the enumerator has passed the end of the collection.
			/// </returns>
			/// <exception cref="ObjectDisposedException">The enumerator was disposed.</exception>
			public bool MoveNext ()
			{
				if( _list == null )
				{
					throw new ObjectDisposedException( GetType().FullName );
				}
				_index++;
				return (_index < _list.Count);
			}

			/// <summary>
			/// Resets the enumerator to its initial position.
			/// </summary>
			public void Reset ()
			{
				if( _list == null )
				{
					throw new ObjectDisposedException( GetType().FullName );
				}
				_index = -1;
			}


			#endregion
		}

		#endregion

		#region Nested class EmptyList

		private class EmptyList : TelvarenComponentList
		{
			/// <summary>
			/// Creates an instance of the EmptyList.
			/// </summary>
			public EmptyList ()
			{
				IsReadOnly = true;
			}
		}

		#endregion

		#endregion
	}

}
