using System;
using System.Collections.Generic;
using System.Text;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Editable list of custom properties built from the FIFO's saved string; WriteToFifo writes it
	/// back in the same format.
	/// </summary>
	internal class CogCustomPropertyCollection : IList<CogCustomProperty>, ICollection<CogCustomProperty>, ICogCollectionEvents, System.Collections.ICollection
    {
		/// <summary>
		/// Requires a supported access object; a null custom property string throws here.
		/// </summary>
		public CogCustomPropertyCollection(CogCustomPropertyAccess access)
		{
			mAccess =  access;
			string propString = access.CustomPropsAsString;
			// Splitting on both '\r' and '\n' and dropping empty entries absorbs the "\n\r" line
			// ends written by ToString.
			string[] propStrings = propString.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			this.internalList = new List<CogCustomProperty>();
			foreach (String propString2 in propStrings)
			{
				CogCustomProperty newProperty = null;
				// The first field ("Write" or "Command") is ignored; the field count alone decides
				// the kind. "Write\tGain\t5" gives three parts: name "Gain", value "5".
				String[] parts = propString2.Split("\t".ToCharArray());
				CogCustomPropertyTypeConstants type;
				// A line with no tab fails at parts[1] inside this try, is recorded as Unknown,
				// and then fails the field-count check below.
				try
				{
					type = access.GetFeatureType(parts[1]);
				}
				catch (Exception)
				{
					//Not recognized featyre type. Create other
					type = CogCustomPropertyTypeConstants.Unknown;
				}
				// Two fields always make a Command, whatever type the device reports.
				if (parts.Length == 2)
				{
					
					newProperty = new CogCustomProperty(CogCustomPropertyTypeConstants.Command, parts[1], "");
				}
				else if (parts.Length == 3)
				{
					if (type == CogCustomPropertyTypeConstants.Enumeration)
					{
                        // Valid enum values come from the device, while the value itself comes
                        // from the saved line.
                        CogStringCollection temp = access.GetValidEnumValues(parts[1]);
						String[] validValueArray = new string[temp.Count];
						temp.CopyTo(validValueArray, 0);
						newProperty = new CogCustomProperty(parts[1], new List<string>(validValueArray), parts[2]);
					}
					else
					{
						newProperty = new CogCustomProperty(type, parts[1], parts[2]);
					}

				}
				else
				{
					// A tab inside a value gives more than three fields and stops the whole load;
					// a value containing '\r' or '\n' splits into extra lines.
					throw new ArgumentException("Error parsing CustomProperty input string");
				}
				this.internalList.Add(newProperty);
			}

		}



		/// <summary>
		/// Occurs when the <see cref="Clear"/> method of the collection is called.
		/// </summary>
		public event EventHandler Clearing;

		/// <summary>
		/// Raises the <see cref="Clearing"/> event.
		/// </summary>
		public void OnClearing()
		{
			// Copying the handler first means an unsubscribe between the check and the call cannot
			// cause a null call.
			EventHandler handler = Clearing;
			if (handler != null)
				handler(this, new EventArgs());
		}

		/// <summary>
		/// Occurs when the <see cref="Clear"/> method of the collection has completed.
		/// </summary>
		public event EventHandler Cleared;

		/// <summary>
		/// Raises the <see cref="Cleared"/> event.
		/// </summary>
		public void OnCleared()
		{
			EventHandler handler = Cleared;
			if (handler != null)
				handler(this, new EventArgs());
		}





		/// <summary>
		/// Occurs when the <see cref="Insert"/> method of the collection is called.
		/// </summary>
		public event CogCollectionInsertEventHandler InsertingItem;

		/// <summary>
		/// Raises the <see cref="InsertingItem"/> event.
		/// </summary>
		/// <param name="index">The zero-bias index at which the new value will be inserted.</param>
		/// <param name="value">The value to be inserted.</param>
		public void OnInsertingItem(int index, object value)
		{
			if (InsertingItem != null)
				InsertingItem(this, new CogCollectionInsertEventArgs(index, value));
		}

		/// <summary>
		/// Occurs when an item has been inserted in the collection.
		/// </summary>
		public event CogCollectionInsertEventHandler InsertedItem;

		/// <summary>
		/// Raises the <see cref="InsertedItem"/> event.
		/// </summary>
		/// <param name="index">The zero-bias index at which the new value has been inserted.</param>
		/// <param name="value">The value that has been inserted.</param>
		public void OnInsertedItem(int index, object value)
		{
			if (InsertedItem != null)
				InsertedItem(this, new CogCollectionInsertEventArgs(index, value));
		}





		/// <summary>
		/// Occurs when an item is about to be removed from the collection.
		/// </summary>
		public event CogCollectionRemoveEventHandler RemovingItem;

		/// <summary>
		/// Raises the <see cref="RemovingItem"/> event.
		/// </summary>
		/// <param name="index">The zero-bias index of the item that is about to be removed.</param>
		/// <param name="value">The item to be removed.</param>
		public void OnRemovingItem(int index, object value)
		{
			if (RemovingItem != null)
				RemovingItem(this, new CogCollectionRemoveEventArgs(index, value));
		}

		/// <summary>
		/// Occurs when an item has been removed from the collection.
		/// </summary>
		public event CogCollectionRemoveEventHandler RemovedItem;

		/// <summary>
		/// Raises the <see cref="RemovedItem"/> event.
		/// </summary>
		/// <param name="index">The zero-bias index of the item that has been removed.</param>
		/// <param name="value">The item that has been removed.</param>
		public void OnRemovedItem(int index, object value)
		{
			if (RemovedItem != null)
				RemovedItem(this, new CogCollectionRemoveEventArgs(index, value));
		}





		/// <summary>
		/// Occurs when the value of an item is about to be replaced.
		/// </summary>
		public event CogCollectionReplaceEventHandler ReplacingItem;

		/// <summary>
		/// Raises the <see cref="ReplacingItem"/> event.
		/// </summary>
		/// <param name="index">The zero-bias index location of the item whose value is to be replaced.</param>
		/// <param name="oldValue">The current value at the given index.</param>
		/// <param name="newValue">The value that will be placed at the given value.</param>
		public void OnReplacingItem(int index, object oldValue, object newValue)
		{
			if (ReplacingItem != null)
				ReplacingItem(this, new CogCollectionReplaceEventArgs(index, oldValue, newValue));
		}

		/// <summary>
		/// Occurs when the value of an item has been replaced.
		/// </summary>
		public event CogCollectionReplaceEventHandler ReplacedItem;

		/// <summary>
		/// Raises the <see cref="ReplacedItem"/> event.
		/// </summary>
		/// <param name="index">The zero-bias index location of the item whose valus has been replaced.</param>
		/// <param name="oldValue">The value that was at the given index before the replacement occurred</param>
		/// <param name="newValue">The value that has been placed at the given index.</param>
		public void OnReplacedItem(int index, object oldValue, object newValue)
		{
			if (ReplacedItem != null)
				ReplacedItem(this, new CogCollectionReplaceEventArgs(index, oldValue, newValue));
		}


		#region ICogCollectionEvents Members

		/// <summary>
		/// Occurs when the value of an item is about to be moved.
		/// </summary>
		public event CogCollectionMoveEventHandler MovingItem;


		/// <summary>
		/// Raises the <see cref="MovingItem"/> event.
		/// </summary>
		/// <param name="fromIndex">The zero-bias index location of the item whose value is to be moved.</param>
		/// <param name="toIndex">The value that will be placed at the given index.</param>
		public void OnMovingItem(int fromIndex, int toIndex)
		{
			if (MovingItem != null)
				MovingItem(this, new CogCollectionMoveEventArgs(fromIndex, toIndex));
		}

		/// <summary>
		/// Occurs when the value of an item has been moved.
		/// </summary>
		public event CogCollectionMoveEventHandler MovedItem;


		/// <summary>
		/// Raises the <see cref="MovedItem"/> event.
		/// </summary>
		/// <param name="fromIndex">The zero-bias index location of the item whose value is moved.</param>
		/// <param name="toIndex">The value that has been placed at the given index.</param>
		public void OnMovedItem(int fromIndex, int toIndex)
		{
			if (MovedItem != null)
				MovedItem(this, new CogCollectionMoveEventArgs(fromIndex, toIndex));
		}


		#endregion




		#region IList<CogCustomProperty> Members

		public int IndexOf(CogCustomProperty item)
		{
			return internalList.IndexOf(item);
		}

		/// <summary>
		/// Inserting and inserted events bracket the list change, so handlers see the list before
		/// and after.
		/// </summary>
		public void Insert(int index, CogCustomProperty item)
		{
			this.OnInsertingItem(index, item);
			internalList.Insert(index, item);
			this.OnInsertedItem(index, item);
		}

		public void RemoveAt(int index)
		{
			object item = this.internalList[index];
			this.OnRemovingItem(index, item);
			this.internalList.RemoveAt(index);
			this.OnRemovedItem(index, item);
		}

		public CogCustomProperty this[int index]
		{
			get
			{
				return this.internalList[index];
			}
			set
			{
				CogCustomProperty oldValue = this.internalList[index];
				this.OnReplacingItem(index, oldValue, value);
				this.internalList[index] = value;
				this.OnReplacedItem(index, oldValue, value);
			}
		}

		#endregion

		#region ICollection<CogCustomProperty> Members

		public void Add(CogCustomProperty item)
		{

			// The index passed to both events is the new item's position; for example, adding to 3
			// items reports index 3 before and after.
			this.OnInsertingItem(this.internalList.Count, item);
			internalList.Add(item);
			this.OnInsertedItem(this.internalList.Count - 1, item);
		}

		/// <summary>
		/// Clear raises only Clearing and Cleared, never a removal event per item.
		/// </summary>
		public void Clear()
		{
			this.OnClearing();
			internalList.Clear();
			this.OnCleared();


		}

		public bool Contains(CogCustomProperty item)
		{
			return internalList.Contains(item);
		}

		public void CopyTo(CogCustomProperty[] array, int arrayIndex)
		{
			internalList.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get { return internalList.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(CogCustomProperty item)
		{
			bool result = false;
			int index = this.internalList.IndexOf(item);
			if (index < 0)
				return result;
			this.OnRemovingItem(index, item);
			result = internalList.Remove(item);
			this.OnRemovedItem(index, item);

			return result;
		}

		#endregion

		#region IEnumerable<CogCustomProperty> Members

		public IEnumerator<CogCustomProperty> GetEnumerator()
		{
			return internalList.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return internalList.GetEnumerator();
		}
		

		#endregion

		private List<CogCustomProperty> internalList;
		/// <summary>
		/// Concatenates each property's line; the result is the format the constructor parses.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			foreach (CogCustomProperty property in this.internalList)
			{
				builder.Append(property.ToString());
			}
			return builder.ToString();
		}

		private CogCustomPropertyAccess mAccess;

		/// <summary>
		/// Replaces the FIFO's whole custom property string with the current list contents.
		/// </summary>
		public void WriteToFifo()
		{
			this.mAccess.CustomPropsAsString = ToString();
		}

		#region ICollection Members

		public void CopyTo(Array array, int index)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool IsSynchronized
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		public object SyncRoot
		{
			get { throw new Exception("The method or operation is not implemented."); }
		}

		#endregion
		/// <summary>
		/// toIndex is applied after the item is removed; for example, [A,B,C] with Move(0,2) gives
		/// [B,C,A].
		/// </summary>
		public void Move(int fromIndex, int toIndex)
		{
			this.OnMovingItem(fromIndex, toIndex);
			CogCustomProperty temp = internalList[fromIndex];
			this.internalList.RemoveAt(fromIndex);
			this.internalList.Insert(toIndex, temp);
			this.OnMovedItem(fromIndex, toIndex);
		}
	}
}
