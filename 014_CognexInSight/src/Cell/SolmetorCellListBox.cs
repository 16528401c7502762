using System;
using System.Text;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// Provides information about an output cell containing a list box.
	/// </summary>
	[Serializable, GuidAttribute("464C5B84-6B74-4697-B56C-5E6B6448DF08")]
	public sealed class SolmetorCellListBox : SolmetorCell
	{
		private int mValue;
		private string[] mSelections;

		internal SolmetorCellListBox()
		{
		}

		internal SolmetorCellListBox(SolmetorCellListBox cell) : base(cell)
		{
			mValue = cell.mValue;
			// Shares the array with the source cell, which is safe only because nothing here
			// changes it after Read.
			mSelections = cell.mSelections;
		}

		internal override object InternalClone()
		{
			return new SolmetorCellListBox(this);
		}

		/// <summary>
		/// Returns the index of the current item selected in the drop-down list.
		/// </summary>
		public int Value
		{
			get { return mValue; }
		}

		/// <summary>
		/// Returns the number of items in the drop-down list.
		/// </summary>
		public int NumSelections
		{
			get 
			{
				return mSelections != null ? mSelections.Length : 0;
			}
		}

		/// <summary>
		/// Returns the indexed item in the list.
		/// </summary>
		/// <param name="index">The index of the item to return.</param>
		/// <returns>The string in the selected item.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">The index is less than zero, or greater
        ///     than or equal to the number of selections.</exception>
		public string GetSelection(int index)
		{
			if (index < 0 || index >= NumSelections) 
			{
				throw new ArgumentOutOfRangeException("index");
			}
			return mSelections[index];
		}

		/// <summary>
		/// Returns the text of the value of the cell.
		/// </summary>
		public override string Text
		{
			get 
			{
				// An out-of-range index gives an empty string instead of throwing.
				if (mValue < 0 || mValue >= NumSelections) 
				{
					return "";
				} 
				else 
				{
					return mSelections[mValue];
				}
			}
		}

		/// <summary>
		/// Returns a string representation of this object, the text representation of the value.</summary>
		public override string ToString()
		{
			if (mValue < 0 || mValue >= NumSelections) 
			{
				return "";
			} 
			else 
			{
				return mSelections[mValue];
			}
		}

        public string[] Items
        {
            get { return mSelections; }
        }

        protected override void Read(IspReader br)
        {
            mValue = br.ReadInt32();
			int num = br.ReadInt32();
			int dataSize = br.ReadInt32();
			// Negative counts are rejected before the read, so ReadBytes never gets a negative
			// length.
			if (num < 0 || dataSize < 0)
			{
				throw new FormatException("Invalid list box data.");
			}
			IspEncoding enc = IspEncoding.GetEncoding(br.Language);
			byte[] buffer = br.ReadBytes(dataSize);
			// Every item is terminated by a zero byte, so there cannot be more items than bytes.
			num = Math.Min(num, buffer.Length);
			// Slots for items whose terminator is missing stay null, so NumSelections can count
			// null entries.
			mSelections = new string[num];
			int start = 0;
			int idx = 0;
			for (int i = 0; i < buffer.Length && idx < num; ++i) 
			{
				if (buffer[i] == 0) 
				{
					mSelections[idx] = enc.GetString(buffer, start, i - start);
					start = i + 1;
					++idx;
					if (idx == num) 
					{
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Determines if this cell is a cell to which to write data.
		/// </summary>
		public override bool IsEditCell
		{
			get { return true; }
		}
	
        public override SolmetorCellDataType DataType
        {
            get { return SolmetorCellDataType.Integer; }
        }
    }
}
