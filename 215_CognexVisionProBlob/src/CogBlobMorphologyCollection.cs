namespace Cognex.VisionPro.Blob
{
	[System.Serializable]
	public class CogBlobMorphologyCollection : Cognex.VisionPro.Implementation.CogSerializableCollectionBase, System.IDisposable
	{
		/// <summary>
		/// Not serialized, so a deserialized collection starts undisposed regardless of the source.
		/// </summary>
		[System.NonSerialized]
		private bool mIsDisposed;

		#region Constructor

		/// <summary>
		/// Helper used by the serializer to create a CogBlobMorphologyCollection object 
		/// </summary>
		protected CogBlobMorphologyCollection (System.Runtime.Serialization.SerializationInfo Info, 
			System.Runtime.Serialization.StreamingContext Ctxt): base(Info, Ctxt)
		{
			mIsDisposed = false;
			// The "Item0" probe tells a stream written with per-item keys apart from one without;
			// lacking it, the collection stays empty. Items are read as "Item0".."Item{n-1}" in
			// order.
			if (MemberExists(Info, "Item0"))
			{
				// MemberCount counts every entry in Info, so each entry is assumed to be an
				// "ItemN" value; any other entry makes GetInt32 fail on a missing key.
				int count = Info.MemberCount;
				for (int i = ((int)0); i < count; ++i)
				{
					string ckey = System.String.Format("Item{0}", i);
					// Values are restored through IList.Add, not Add, so the 0..11 range check is
					// not applied to stored data.
					CogBlobMorphologyConstants newVal = (CogBlobMorphologyConstants)Info.GetInt32(ckey);
					((System.Collections.IList)this).Add(newVal);
				}
			}
		}

		/// <summary>
		/// Linear scan of the entries, used because GetInt32 throws rather than reporting a missing
		/// name.
		/// </summary>
		private static bool MemberExists(System.Runtime.Serialization.SerializationInfo info, string name)
		{
			foreach (System.Runtime.Serialization.SerializationEntry entry in info)
			{
				if (entry.Name == name) return true;
			}
			return false;
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="Other">The thing to copy</param>
		public CogBlobMorphologyCollection (CogBlobMorphologyCollection Other): base(Other)
		{
			mIsDisposed = false;
			if (Other == null)
			{
				throw new System.ArgumentException(System.String.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgNull_1), "\"Other\""));
			}
			
		}
		
		/// <summary>
		///  Generic constructor for CogBlobMorphologyCollection
		/// </summary>
		public CogBlobMorphologyCollection ()
		{
			mIsDisposed = false;
		}

		#endregion
		#region Destructor / Finalizer

		private void zzPerformFinalize ()
		{
			zzCommonDispose();
		}
		
		private void zzCommonDispose ()
		{
			mIsDisposed = true;
		}

		#endregion
		#region Clone

		/// <summary>
		/// Returns a deep copy of this CogBlobMorphologyCollection
		/// </summary>
		protected override object Clone()
		{
		  // The disposed check comes first so a disposed collection is never copied.
		  if (mIsDisposed) throw new System.ObjectDisposedException("Clone");
			return new CogBlobMorphologyCollection(this);
		}

		#endregion
		#region Public Methods

		/// <summary>
		/// Indexer sets or gets the value at the specified index.
		/// </summary>
		public CogBlobMorphologyConstants this[int index] 
		{
			get
			{
				if (mIsDisposed) throw new System.ObjectDisposedException("Item");
				return (CogBlobMorphologyConstants)base.List[index];	
			}
			set 
			{ 
				if (mIsDisposed) throw new System.ObjectDisposedException("Item");
				base.List[index] = value;
			}	
		}		

		/// <summary>
		/// Gets a value indicating whether the CogBlobMorphologyCollection is synchronized.
		/// </summary>
		public bool IsSynchronized
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				if (mIsDisposed) throw new System.ObjectDisposedException("IsSynchronized");
				return ((System.Collections.ICollection)this).IsSynchronized;
			}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the CogBlobMorphologyCollection.
		/// </summary>
		public object SyncRoot
		{
			get 
			{
				if (mIsDisposed) throw new System.ObjectDisposedException("SyncRoot");
				return ((System.Collections.ICollection)this).SyncRoot;
			}
		}

		/// <summary>
		/// Adds a CogBlobMorphologyConstants to the end of the collection
		/// </summary>
		public void Add(CogBlobMorphologyConstants value) 
		{
			if (mIsDisposed) throw new System.ObjectDisposedException("Add");
			// Only numeric values 0 through 11 are accepted; anything outside, such as a cast of
			// 12 or -1, throws ArgumentException and leaves the list unchanged.
			if (((int)value >= 0 && (int)value <= 11))
			{
				((System.Collections.IList)this).Add(value);
			}
			else
			{
				throw new System.ArgumentException(System.String.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "\"Item\""));
			}
		}

		/// <summary>
		/// Insert a CogBlobMorphologyConstants at the specified index
		/// </summary>
		public void Insert(CogBlobMorphologyConstants value, int index) 
		{
			// Unlike Add, Insert applies no range check to value.
			if (mIsDisposed) throw new System.ObjectDisposedException("Insert");
			((System.Collections.IList)this).Insert(index, value);
		}
		
		/// <summary>
		/// Searches for the specified CogBlobMorphologyConstants and returns the zero-based index of the first occurrence within the
		/// entire CogBlobMorphologyCollection.
		/// </summary>
		public int IndexOf(CogBlobMorphologyConstants value) 
		{
			if (mIsDisposed) throw new System.ObjectDisposedException("IndexOf");
			return ((System.Collections.IList)this).IndexOf(value);
		}

		#endregion

	  #region disposing stuff

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
		{
			// Both branches end in zzCommonDispose, which only sets the disposed flag; after that
			// every guarded member throws ObjectDisposedException.
			if (A_0)
			{
				zzPerformFinalize();
			}
			else
			{
				zzCommonDispose();
			}
		}

		public sealed override void Dispose()
		{
		   this.Dispose(true);
		   // Disposal is already done here, so the finalizer does not need to run.
		   System.GC.SuppressFinalize(this);
		}

		#endregion
	}
}
