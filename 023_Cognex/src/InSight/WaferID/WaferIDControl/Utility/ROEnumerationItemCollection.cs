using System;
using System.Collections;
using System.Text;

namespace Cognex.InSight.WaferID.WaferIDControl.Utility
{
	/// <summary>
	/// Summary description for ROEnumerationItemCollection.
	/// </summary>
	public class ROEnumerationItemCollection : ICollection
	{
		/// <summary>
		/// Cached result of HumanReadableValuesDescription, built on first use; the items never
		/// change after construction.
		/// </summary>
		private string humanReadableValueRange;
		private readonly ArrayList InnerList = new ArrayList();
		
		public ROEnumerationItemCollection( IList enumerationItems )
		{
			// Items are copied in, so later changes to the source list do not reach this
			// collection.
			InnerList.AddRange(enumerationItems);
			Validate();
		}

		public EnumerationItem this[int index]
		{
			get { return (EnumerationItem)InnerList[index]; }
		}

		/// <summary>
		/// Returns the first index that has a corresponding value
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int IndexOf( int value )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				EnumerationItem item = this[i];
				if ( value == item.Value )
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the first index that has a corresponding human readable name
		/// </summary>
		/// <param name="humanReadableName">Human readable name of an item in the collection</param>
		/// <returns></returns>
		public int IndexOf( string humanReadableName )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				EnumerationItem item = this[i];
				if ( humanReadableName == item.HumanReadableName )
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Gets an array of human readable names
		/// </summary>
		/// <returns></returns>
		public string[] GetHumanReadableNames()
		{
			string[] names = new string[this.Count];

			for ( int i=0; i < names.Length; i++ )
			{
				names[i] = this[i].HumanReadableName;
			}
			return names;
		}

		/// <summary>
		/// Gets a description of the values in the collection
		/// </summary>
		public string HumanReadableValuesDescription
		{
			get
			{
				if ( humanReadableValueRange != null && humanReadableValueRange.Length > 0 )
				{
					return humanReadableValueRange;
				}
						
				// Start values are crossed by the first item; with no items the loop below runs
				// nothing and the text is empty.
				int minValue = Int32.MaxValue;
				int maxValue = Int32.MinValue;
				
				for ( int i=0; i < this.Count; i++ )
				{
					minValue = Math.Min( this[i].Value, minValue );
					maxValue = Math.Max( this[i].Value, maxValue );
				}

				if ( this.Count > 0 && IsRangeContinuous( minValue, maxValue ) )
				{
					// For example values 1, 2, 3 give "1 - 3"; values 1, 3, 4 give "1, 3, 4" in
					// list order.
					humanReadableValueRange = minValue + " - " + maxValue;
				}
				else
				{
					StringBuilder valueDescription = new StringBuilder();
					for ( int i=0; i < this.Count; i++ )
					{
						if ( i != 0 )
						{
							valueDescription.Append( ", " );
						}
						valueDescription.Append( this[i].Value );
					}
					humanReadableValueRange = valueDescription.ToString();
				}
				return humanReadableValueRange;
			}
		}

		/// <summary>
		/// Returns true if the collection is a continuous range from minValue to maxValue
		/// </summary>
		/// <param name="minValue"></param>
		/// <param name="maxValue"></param>
		/// <returns></returns>
		private bool IsRangeContinuous( int minValue, int maxValue )
		{
			// Probes every integer from min to max, each with a linear scan, so a wide sparse span
			// costs span times count.
			for ( int j = minValue ; j <= maxValue; j++ )
			{
				if ( !ContainsValue( j ) )
				{
					return false; // range not continuous
				}
			}
			return true;
		}

		/// <summary>
		/// Returns true if the collection contains an item with
		/// the value specified
		/// </summary>
		/// <param name="value">Value to look for in the collection</param>
		/// <returns>Returns true if the collection contains an item with
		/// the value specified</returns>
		private bool ContainsValue( int value )
		{
			for ( int j=0; j < this.Count; j++ )
			{
				if ( this[j].Value == value )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Copies the items in this collection into the specified array
		/// starting at the specified index
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo( EnumerationItem[] array, int index )
		{
			if ( array == null )
			{
				return;
			}
			
			// Writes from the given index onward; the target array must have room for Count items
			// past it.
			for ( int i=0, j=index; i < this.Count; i++, j++ )
			{
				array.SetValue( this[i], j );
			}
		}

		private void Validate()
		{
		}
		#region ICollection Members

		public void CopyTo(System.Array array, int index)
		{
			InnerList.CopyTo( array, index );
		}

		public int Count
		{
			get { return InnerList.Count; }
		}

		public bool IsSynchronized
		{
			get { return false;}
		}

		public object SyncRoot
		{
			// The collection offers no sync root; reading this throws.
			get { throw new Exception("The method or operation is not implemented."); }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return InnerList.GetEnumerator();
		}

		#endregion
	}
}
