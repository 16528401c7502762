using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.SearchMax.Implementation;

namespace Cognex.VisionPro.SearchMax
{
	/// <summary>
	/// Holds a collection of <see cref="CogSearchMaxResult"/> objects.
	/// An instance of this class is returned by the 
	/// <see cref="CogSearchMaxTool.Results"/> 
	/// property. 
	/// </summary>
	/// <remarks>
	/// <para>The indexer returns the <see cref="CogSearchMaxResult"/> located at a given index.</para>
	/// <para>The indices are integers between zero and one less than the collection's Count.</para>
	/// </remarks>
	/// <seealso cref="CogSearchMaxResult"/>
	/// <seealso cref="CogSearchMaxTool.Results"/>
	/// <seealso cref="CogSearchMaxTool"/>
	[Serializable()]
	public class CogSearchMaxResults : CogSerializableCollectionBase
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		private CogSearchMaxResults()
			: base()
		{
		}
		/// <summary>
		/// Handles serialization.
		/// </summary>
		protected CogSearchMaxResults(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{}


		/// <summary>
		/// Constructs a CogSearchMaxResults from another CogSearchMaxResults.  It makes a deep copy of each CogSearchMaxResult.
		/// </summary>
		/// <param name="other">The CogSearchMaxResults to copy</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="other"/> is null.</exception>
		/// <exception cref="System.InvalidOperationException">A result's train region is not null and does not implement <see cref="System.ICloneable"/>.</exception>
		public CogSearchMaxResults(CogSearchMaxResults other)
			: base()
		{
			// Each result is copied through CogSearchMaxResult's copy constructor. That
			// constructor throws if a train region cannot be cloned, so the whole copy fails and
			// can leave the collection partly filled.
			if (other == null)
				throw new ArgumentNullException("other");
			if (other.Count > 0)
			{
				for (int i = 0; i < other.Count; ++i)
				{
					CogSearchMaxResult Result = new CogSearchMaxResult( other[i] );
					Add(Result);
				}
			}
		}

		/// <summary>
		/// Returns the index with the specified value.
		/// </summary>
		/// <param name="value">The value belonging to the index to return.</param>
		/// <returns>The index of the item.</returns>
		public int IndexOf(CogSearchMaxResult value)
		{
			return ((IList)this).IndexOf(value);
		}

		/// <summary>
		/// Returns a bool if the collection contains <c>value</c>
		/// </summary>
		/// <param name="value">The value to test for.</param>
		/// <returns>The <see cref="bool"/> that represents if the value exist.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool Contains(CogSearchMaxResult value)
		{
			return ((IList)this).Contains(value);
		}

		/// <summary>
		/// Gets the <see cref="CogSearchMaxResult"/> at the specified position.
		/// </summary>
		[CogFilterThreshold(CogFilterThresholdConstants.Score)]
		public CogSearchMaxResult this[int index]
		{
			get
			{
				// Returns null, not an exception, when the item stored at the index is not a
				// CogSearchMaxResult. An index that is out of range is left to the base list to
				// handle.
				return ((IList)this)[index] as CogSearchMaxResult;
			}
		}

		/// <summary>
		/// Add and Insert are internal, so code outside this assembly can read the collection but
		/// cannot change it.
		/// </summary>
		internal void Add(CogSearchMaxResult value)
		{
			((IList)this).Add(value);
		}
		
		internal void Insert(int index, CogSearchMaxResult value)
		{
			((IList)this).Insert(index, value);
		}

		/// <summary>
		/// Builds one composite shape per result, in collection order, using the same flags for
		/// every result. The record's content is then replaced with the new collection. An empty
		/// collection gives an empty graphic collection.
		/// </summary>
		internal void ConstructRecordContent(ICogRecord record, CogSearchMaxResultGraphicConstants flags)
		{
			int i;
			CogGraphicCollection ResultCollection = new CogGraphicCollection();
			for (i = 0; i < Count; ++i)
			{
				CogCompositeShape ResultGraphics;
				ResultGraphics = this[i].CreateResultGraphics( flags );
				ResultCollection.Add(ResultGraphics);
			}

			record.Content = ResultCollection;
		}
		/// <summary>
		/// Creates an exact copy of the CogSearchMaxResults object
		/// </summary>
		/// <returns>The resulting copy</returns>
		protected override object Clone()
		{
			// The clone is a deep copy of every result, made through the copy constructor.
			return new CogSearchMaxResults(this);
		}

		/// <summary>
		/// Does nothing; results are not removed from this collection.
		/// </summary>
		/// <param name="index">The location of the item.</param>
		protected virtual void RemoveAt(int index)
		{
		}

		/// <summary>
		/// Does nothing; results are not moved within this collection.
		/// </summary>
		private void Move(int fromIndex, int toIndex)
		{
		}
	}
}
