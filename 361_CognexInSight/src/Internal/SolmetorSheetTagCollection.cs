/*
 * An enumerable list of sheet tags backed by a TelvarenHashArray, with lookup by sheet index. The
 * copy constructor duplicates each tag through SolmetorSheetTag's copy constructor, so two
 * collections never share tag objects.
 */
using System;
using System.Collections;

using Cognex.Telvaren.Data.Implementation;

namespace Cognex.InSight.Internal
{
	[Serializable]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class SolmetorSheetTagCollection : IEnumerable
	{
		private readonly TelvarenHashArray mArray;
		
		public SolmetorSheetTagCollection ()
		{
			mArray = new TelvarenHashArray ();
		}

		public SolmetorSheetTagCollection (SolmetorSheetTagCollection other)
		{
			mArray = new TelvarenHashArray ();
			foreach (SolmetorSheetTag tag in other)
			{
				mArray.Add (new SolmetorSheetTag (tag));
			}
		}

		public int Count
		{
			get
			{
				return mArray.Count;
			}
		}

		public SolmetorSheetTag this [int index]
		{
			get
			{
				return (SolmetorSheetTag) mArray[index];
			}
		}

		public SolmetorSheetTag GetTag (int sheetIndex)
		{
			// A linear scan that returns the first tag whose sheet index matches, or null when
			// none does; Add does not stop two tags existing for one sheet.
			for (int i = 0; i < mArray.Count; i ++)
			{
				SolmetorSheetTag st = (SolmetorSheetTag) mArray[i];
				if (st.Sheet.Index == sheetIndex)
				{
					return st;
				}
			}
			return null;
		}
		
		public void Add (SolmetorSheetTag tag)
		{
			mArray.Add (tag);
		}

		public void Clear ()
		{
			mArray.Clear ();
		}

		public void Remove (SolmetorSheetTag tag)
		{
			mArray.Remove (tag);
		}

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return mArray.GetEnumerator();
		}

		#endregion
	}
}
