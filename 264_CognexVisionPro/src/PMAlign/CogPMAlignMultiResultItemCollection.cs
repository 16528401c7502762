/*
 * Keeps an ordered collection of per-pattern result items on top of the serializable collection
 * base. It adds a deep-copy constructor and a lookup by unique id. The copy constructor builds a
 * new item from each source item in index order, so the two collections never share item objects.
 * GetItemByID scans from index 0 and returns the first item whose UniqueID equals the value, or
 * null when none match.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.PMAlign;

#pragma warning disable 1591

namespace Cognex.VisionPro.PMAlign
{
	/// <exclude/>
	/// <summary>
	/// Result item collection.  The CogPMAlignMultiResultItem collection is created when the multi-model is run.  A CogPMAlignMultiResultItem object is added for each pattern located.  This is a standard VisionPro collection, the regular collection methods and properties apply.  See CogSerializableCollectionBase for more details.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Result item collection. The CogPMAlignMultiResultItem collection is created when the multi-model is run. A CogPMAlignMultiResultItem object is added for each pattern located. This is a standard VisionPro collection, the regular collection methods and properties apply. See CogSerializableCollectionBase for more details.")]
	[Serializable()]
	[System.Reflection.DefaultMemberAttribute("Item")]

	public class CogPMAlignMultiResultItemCollection : Cognex.VisionPro.Implementation.CogSerializableCollectionBase<CogPMAlignMultiResultItem>
	{
		/// <exclude/>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Serialization constructor for CogPMAlignMultiResultItemCollection object.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("Info", "The standard SerializationInfo argument.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("Ctxt", "The standard StreamingContext argument.")]

		protected CogPMAlignMultiResultItemCollection(SerializationInfo info, StreamingContext ctxt) : 
				base(info, ctxt)
		{
		}

		/// <exclude/>
		[Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("other", "The CogPMAlignMultiResultItemCollection object to be copied. May not be null.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("T:System.ArgumentNullException", "If the supplied argument is null.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Construct a deep copy of the supplied CogPMAlignMultiResultItemCollection object.")]

		public CogPMAlignMultiResultItemCollection(CogPMAlignMultiResultItemCollection other)
		{
			// A null source throws before any item is copied.
			if (other is null) 
			{
				throw new System.ArgumentNullException("other");
			}
			else 
			{
				int nIndex;
				CogPMAlignMultiResultItem newItem;
				
				nIndex = 0;
				// The count test keeps the do-while from reading element 0 of an empty source, so
				// an empty source yields an empty collection.
				if (0 < other.Count)
					do 
					{
						// Each element goes through the item copy constructor, which throws
						// ArgumentNullException if that element is null or disposed, and the whole
						// copy then fails.
						newItem = new CogPMAlignMultiResultItem(other[nIndex]);
						this.Add(newItem);
						nIndex = (nIndex + 1);
					}
					while (nIndex < other.Count);
			}
				
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a default CogPMAlignMultiResultItemCollection object.")]
		/// <exclude/>
			public CogPMAlignMultiResultItemCollection()
		{
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
		/// <exclude/>
		public CogPMAlignMultiResultItem GetItemByID(int value)
		{
			int nIndex;
			CogPMAlignMultiResultItem item;
			
			nIndex = 0;
			// The same guard as in the copy constructor: an empty collection skips the loop and
			// returns null.
			if (0 < this.Count)
				do 
				{
					item = this[nIndex];
					// Reading UniqueID throws ObjectDisposedException if a disposed item is
					// reached before a match. With duplicate ids the lowest index wins; for
					// example, ids [5, 7, 5] searched for 5 return the item at index 0.
					if (value == item.UniqueID)
						return item;
					
					nIndex = (nIndex + 1);
				}
				while (nIndex < this.Count);
			
			// Also reached for an empty collection, so callers must check the result for null.
			return null;
		}
	}
}
#pragma warning restore 1591
