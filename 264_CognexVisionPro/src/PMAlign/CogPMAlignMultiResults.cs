/*
 * Bundles a CogPMAlignResults object with a CogPMAlignMultiResultItemCollection and exposes both
 * through read-only properties. The internal constructor stores both references as given, without
 * copying. The public copy constructor deep-copies whichever of the two is non-null. Dispose drops
 * both references and sets a disposed flag, after which either property throws
 * ObjectDisposedException. That flag is not serialized, so the serialization constructor resets it
 * and a deserialized object is readable again.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.InteropServices;
using Cognex.VisionPro.PMAlign;

#pragma warning disable 1591

namespace Cognex.VisionPro.PMAlign
{
	/// <exclude/>
	/// <summary>
	/// The CogPMAlignMultiResults class.  The class holds the results for the multi-model tool.  The object is constructed at runtime.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The CogPMAlignMultiResults class. The class holds the results for the multi-model tool. The object is constructed at runtime.")]
	[Serializable()]

	public class CogPMAlignMultiResults : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
	{
		/// <exclude/>
		[Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("Ctxt", "The standard StreamingContext argument.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("Info", "The standard SerializationInfo argument.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Serialization constructor for CogPMAlignMutliResults object.")]

		protected CogPMAlignMultiResults(SerializationInfo Info, StreamingContext Ctxt) : 
				base(Info, Ctxt)
		{
			// mIsDisposed is NonSerialized, so it must be reset explicitly; otherwise a
			// deserialized object would start out marked as disposed.
			mIsDisposed = false;
		}

		/// <summary>
		/// Stores the caller's objects by reference, so later changes to them show through
		/// PMAlignResults and ResultItemCollection. Either argument may be null, and the matching
		/// property then returns null.
		/// </summary>
		internal CogPMAlignMultiResults(CogPMAlignResults pmResults, CogPMAlignMultiResultItemCollection resultCollection)
		{
			mIsDisposed = false;
			mPMAlignResults = pmResults;
			mResultCollection = resultCollection;
		}

		[NonSerialized]
		private bool mIsDisposed;
		private CogPMAlignResults mPMAlignResults;
		private CogPMAlignMultiResultItemCollection mResultCollection;

		/// <exclude/>
		[Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("other", "The CogPMAlignMultiResults object to be copied. May not be null.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a deep copy of the supplied CogPMAlignMultiResults object.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("T:System.ArgumentNullException", "If the supplied argument is null or if the supplied object has been disposed.")]

		public CogPMAlignMultiResults(CogPMAlignMultiResults Other)
		{
			mIsDisposed = false;
			if (Other is null) 
			{
				throw new System.ArgumentNullException("other");
			}
			else 
			{
				// A disposed source also raises ArgumentNullException; by this point its
				// references were already cleared by ReleaseResources.
				if (Other.mIsDisposed) 
				{
					throw new System.ArgumentNullException("other");
				}
				else 
				{
					CogPMAlignResults pmPMAlignResults;
					CogPMAlignMultiResultItemCollection multiResultItems;
					
					pmPMAlignResults = Other.mPMAlignResults;
					// A null part stays null in the copy instead of throwing; for example, copying
					// a default-constructed object gives one with both properties null.
					if (!(pmPMAlignResults is null))
						this.mPMAlignResults = new CogPMAlignResults(pmPMAlignResults);
					
					// The collection copy constructor copies every item in turn, so the new object
					// shares no items with the source.
					multiResultItems = Other.mResultCollection;
					if (!(multiResultItems is null))
						this.mResultCollection = new CogPMAlignMultiResultItemCollection(multiResultItems);
					
				}
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a default CogPMAlignMultiResults object.")]
		/// <exclude/>
			public CogPMAlignMultiResults()
		{
			// Both parts start null; apart from copying and deserialization, only the internal
			// constructor fills them.
			mIsDisposed = false;
			mPMAlignResults = null;
			mResultCollection = null;
		}

		/// <summary>
		/// This only drops the references and does not dispose the results or the item collection,
		/// so anyone else holding them still has usable objects.
		/// </summary>
		private void ReleaseResources()
		{
			this.mPMAlignResults = null;
			this.mResultCollection = null;
			this.mIsDisposed = true;
		}
		
		[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute((Cognex.VisionPro.Implementation.CogFilterThresholdConstants)(100))]
		[Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("The default value is null.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns the CogPMAlignResults object. This object contains the scores and positions for all found patterns, sorted by score. This object is a collection of CogPMAlignResult objects. The CogPMAlignResult class grew 2 read-only properties: ModelID and ModelName. The ModelID is the internal unique id of the pattern. The ModelName is the name associated with the pattern item and allows the user to figure out which result belongs to which pattern.  ")]
		/// <exclude/>
		public CogPMAlignResults PMAlignResults
		{
			get
			{
				if (this.mIsDisposed) 
				{
					throw new System.ObjectDisposedException("PMAlignResults");
				}
				else 
				{
					// Returns the stored reference itself rather than a copy, so changes made
					// through it alter this object's contents.
					return this.mPMAlignResults;
				}
			}
		}

		[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute((Cognex.VisionPro.Implementation.CogFilterThresholdConstants)(100))]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns the CogPMAlignMultiResultItemCollection object. This object contains the number of found pattern instances for each reported pattern.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("The default value is null.")]
		public CogPMAlignMultiResultItemCollection ResultItemCollection
		{
			get
			{
				if (this.mIsDisposed) 
				{
					throw new System.ObjectDisposedException("ResultItemCollection");
				}
				else 
				{
					// The same shared reference as the one passed in or copied at construction; it
					// is null for a default-constructed object.
					return this.mResultCollection;
				}
			}
		}
		/// <exclude/>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
				
			// ReleaseResources runs only when A_0 is true; with false this method does nothing.
			if (A_0) 
			{
				ReleaseResources();
			}
		}
			
		/// <exclude/>
		public override sealed void Dispose()
		{
			// A repeated Dispose just reruns ReleaseResources and does not throw. Finalization is
			// suppressed because cleanup has already happened.
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
#pragma warning restore 1591
