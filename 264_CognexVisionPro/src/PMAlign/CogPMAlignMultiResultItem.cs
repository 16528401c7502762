/*
 * Holds a per-pattern tally: a name, an integer id and a count of found instances. Public code can
 * read these values and copy the item. Only code in the same assembly can assign them, through the
 * internal setters and IncrementNumFound. Dispose clears the name and sets a flag, after which
 * every property getter and setter throws ObjectDisposedException. The flag is not serialized, so
 * the serialization constructor resets it to false and a deserialized item is readable again.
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
	/// The PMAlignMultiResultItem class.  This class holds the number of results found for a pattern.  The execute method in CogPMAlignMulti will construct the object and will fill the content using internal setters.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The PMAlignMultiResultItem class. This class holds the number of results found for a pattern. The execute method in CogPMAlignMulti will construct the object and will fill the content using internal setters. ")]
	[Serializable()]

	public class CogPMAlignMultiResultItem : Cognex.VisionPro.Implementation.CogSerializableChangedEventBase, System.IDisposable
	{
		/// <exclude/>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Serialization constructor for CogPMAlignCompositeDataItem object. ")]
		[Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("Info", "The standard SerializationInfo argument.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("Ctxt", "The standard StreamingContext argument.")]

		protected CogPMAlignMultiResultItem(SerializationInfo info, StreamingContext ctxt) : 
				base(info, ctxt)
		{
			// mIsDisposed is NonSerialized, so it is set here explicitly; a deserialized item
			// starts out not disposed, whatever state it had when it was saved.
			mIsDisposed = false;
		}

		/// <summary>
		/// Becomes true in ReleaseResources and is checked by each accessor of Name, UniqueID and
		/// NumFound.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;
		private string mName;
		/// <summary>
		/// Starts at -1 in a default-constructed item; GetItemByID in the collection class matches
		/// on this value.
		/// </summary>
		private int mUniqueID;
		private int mNumFound;

		/// <exclude/>
		[Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("other", "The CogPMAlignMultiResultItem object to be copied. May not be null.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Construct a deep copy of the supplied CogPMAlignMultiResultItem object.")]
		[Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("T:System.ArgumentNullException", "If the supplied argument is null or the argument is disposed.")]

		public CogPMAlignMultiResultItem(CogPMAlignMultiResultItem other)
		{
			// A null source and a disposed source both raise ArgumentNullException, so the copy
			// never reads fields from a released item.
			if (other is null) 
			{
				throw new System.ArgumentNullException("other");
			}
			else 
			{
				if (other.mIsDisposed) 
				{
					throw new System.ArgumentNullException("other");
				}
				else 
				{
					// The copy takes all three fields and also reports the same HasChanged state
					// as the source.
					this.mIsDisposed = false;
					this.mUniqueID = other.mUniqueID;
					this.mName = other.mName;
					this.mNumFound = other.mNumFound;
					this.HasChanged = other.HasChanged;
				}
			}
		}

        
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Construct a default CogPMAlignMultiResultItem object.")]
		/// <exclude/>
			public CogPMAlignMultiResultItem()
		{
			// Default state: no name, id -1 and a count of 0, matching the documented defaults on
			// the properties.
			mIsDisposed = false;
			mName = null;
			mUniqueID = -1;
			mNumFound = 0;
		}

		/// <summary>
		/// Only the name is cleared. UniqueID and NumFound keep their values but can no longer be
		/// read, because their getters check the flag first.
		/// </summary>
		private void ReleaseResources()
		{
			this.mName = null;
			this.mIsDisposed = true;
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("The default is null")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns the name of the pattern.")]
		/// <exclude/>
		public string Name
		{
			get
			{
				// Check disposed condition
				if (this.mIsDisposed) 
				{
					throw new ObjectDisposedException("Name");
				}
				else 
				{
					return this.mName;
				}
			}
			// Internal, so only code in the same assembly can rename an item; a disposed item
			// rejects the assignment.
			internal set
			{
				if (this.mIsDisposed) 
				{
					throw new ObjectDisposedException("Name");
				}
				else 
				{
					this.mName = value;
				}
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("The default is -1")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns the unique id of the pattern.")]
		/// <exclude/>
		public int UniqueID
		{
			get
			{
				// Check disposed condition
				if (this.mIsDisposed) 
				{
					throw new ObjectDisposedException("UniqueID");
				}
				else 
				{
					return this.mUniqueID;
				}
			}
			internal set
			{
				if (this.mIsDisposed) 
				{
					throw new ObjectDisposedException("UniqueID");
				}
				else 
				{
					this.mUniqueID = value;
				}
			}
		}

		[Cognex.VisionPro.Implementation.Internal.CogDocValueAttribute("The default is 0")]
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns the number of results returned for a pattern.")]
		/// <exclude/>
		public int NumFound
		{
			get
			{
				// Check disposed condition
				if (this.mIsDisposed) 
				{
					throw new ObjectDisposedException("NumFound");
				}
				else 
				{
					return this.mNumFound;
				}
			}
			internal set
			{
				if (this.mIsDisposed) 
				{
					throw new ObjectDisposedException("NumFound");
				}
				else 
				{
					this.mNumFound = value;
				}
			}
		}

		/// <summary>
		/// Adds one per call; for example, three calls on a default item take NumFound from 0 to 3.
		/// </summary>
		internal void IncrementNumFound()
		{
			this.mNumFound += 1;
		}
		/// <exclude/>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
				
			// Resources are released only when A_0 is true; with false this method does nothing.
			if (A_0) 
			{
				ReleaseResources();
			}
		}
			
		/// <exclude/>
		public override sealed void Dispose()
		{
			// Calling Dispose a second time simply repeats ReleaseResources, so it does not throw.
			// Finalization is then suppressed because cleanup has already run.
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
#pragma warning restore 1591
