/*
 * Three data holders record an iterator's position at paragraph, line or character depth, together
 * with a weak reference to that iterator. Each has a constructor that stores the given positions,
 * rejects a null iterator with ArgumentNullException, and wraps the iterator in a WeakReference,
 * so holding the data does not keep the iterator from being collected. A parameterless constructor
 * gives zero positions and a null reference. All fields are public, so callers read and change
 * them directly.
 */
using System;
using System.Text;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.OCVMax.Resources;

namespace Cognex.VisionPro.OCVMax.Implementation.Internal
{
	/// <summary>
	/// Summary description for CogOCVMaxCharacterIteratorData.
	/// </summary>
	internal class CogOCVMaxCharacterIteratorData
	{
		/// <summary>
		/// Its Target becomes null once the iterator has been garbage-collected, so check Target
		/// before use.
		/// </summary>
		public WeakReference pWeakReference;
		public int ParagraphPosition;
		public int LinePosition;
		public int CharacterPosition;

		public CogOCVMaxCharacterIteratorData(CogOCVMaxCharacterIterator pIter, int ParagraphPos, int LinePos, int CharPos)
		{
			this.pWeakReference = null;
			this.ParagraphPosition = ParagraphPos;
			this.LinePosition = LinePos;
			this.CharacterPosition = CharPos;

			// Runs after the positions are stored, but a null iterator still ends construction
			// with an exception, so no instance is returned.
			if (pIter == null)
			{
				throw new ArgumentNullException("pIter");
			}

			WeakReference pWeakReference = new WeakReference(pIter);
			this.pWeakReference = pWeakReference;
			if (pWeakReference == null)
			{
				throw new OutOfMemoryException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkCouldNotAllocateCogOCVMaxCharacterIteratorData));
			}
		}

		/// <summary>
		/// Gives position zero at every level and no iterator; pWeakReference stays null until a
		/// caller assigns it.
		/// </summary>
		public CogOCVMaxCharacterIteratorData()
		{
			this.pWeakReference = null;
			this.ParagraphPosition = 0;
			this.LinePosition = 0;
			this.CharacterPosition = 0;
		}
	}

	/// <summary>
	/// Summary description for CogOCVMaxLineIteratorData.
	/// </summary>
	internal class CogOCVMaxLineIteratorData
	{
		public WeakReference pWeakReference;
		public int ParagraphPosition;
		public int LinePosition;

		/// <summary>
		/// Same pattern as the character data, with positions down to line depth only.
		/// </summary>
		public CogOCVMaxLineIteratorData(CogOCVMaxLineIterator pIter, int ParagraphPos, int LinePos)
		{
			this.pWeakReference = null;
			this.ParagraphPosition = ParagraphPos;
			this.LinePosition = LinePos;

			if (pIter == null)
			{
				throw new ArgumentNullException("pIter");
			}

			WeakReference pWeakReference = new WeakReference(pIter);
			this.pWeakReference = pWeakReference;
			if (pWeakReference == null)
			{
				throw new OutOfMemoryException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkCouldNotAllocateCogOCVMaxCharacterIteratorData));
			}
		}

		public CogOCVMaxLineIteratorData()
		{
			this.pWeakReference = null;
			this.ParagraphPosition = 0;
			this.LinePosition = 0;
		}
	}

	/// <summary>
	/// Summary description for CogOCVMaxParagraphIteratorData.
	/// </summary>
	internal class CogOCVMaxParagraphIteratorData
	{
		public WeakReference pWeakReference;
		public int ParagraphPosition;

		/// <summary>
		/// Same pattern again, holding only the paragraph position.
		/// </summary>
		public CogOCVMaxParagraphIteratorData(CogOCVMaxParagraphIterator pIter, int ParagraphPos)
		{
			this.pWeakReference = null;
			this.ParagraphPosition = ParagraphPos;

			if (pIter == null)
			{
				throw new ArgumentNullException("pIter");
			}

			WeakReference pWeakReference = new WeakReference(pIter);
			this.pWeakReference = pWeakReference;
			if (pWeakReference == null)
			{
				throw new OutOfMemoryException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkCouldNotAllocateCogOCVMaxCharacterIteratorData));
			}
		}

		public CogOCVMaxParagraphIteratorData()
		{
			this.pWeakReference = null;
			this.ParagraphPosition = 0;
		}
	}
}
