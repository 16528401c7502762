namespace Cognex.VisionPro.ColorExtractor
{
    using System;
    using System.Collections;
    using System.Runtime;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.Xml.Serialization;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Display;
    using Cognex.VisionPro.Implementation.Resources;

    /// <summary>
    /// Read-only, fixed-size collection of per-group results; items can only be added through the
    /// internal Add method.
    /// </summary>
    [Serializable()]
    public class CogColorExtractorGroupResultCollection : CogSerializableObjectBase, ICollection, IDisposable
    {
        #region Private Data Members

        [NonSerialized()]
        private bool mIsDisposed;
        private ArrayList mResults;

        #endregion Private Data Members

        #region Constructors

        /// <summary>
        /// Starts empty; results are appended later with Add.
        /// </summary>
        internal CogColorExtractorGroupResultCollection()
        {
            this.mIsDisposed = false;

            this.mResults = new ArrayList();
        }   // end of constructor

        /// <param name="info">See base class.</param>
        /// <param name="ctxt">See base class.</param>
        protected CogColorExtractorGroupResultCollection(
            SerializationInfo info,
            StreamingContext ctxt)
            : base(info,
                     ctxt)
        {
        }   // end of constructor

        /// <summary>
        /// Deep copy: each group result is duplicated through its copy constructor, so the new
        /// collection shares no result objects or images with the source.
        /// </summary>
        public CogColorExtractorGroupResultCollection(
            CogColorExtractorGroupResultCollection Other)
        {
            int numResults;
            int i;

            if (Other == null)
            {
                throw new System.ArgumentNullException("Other");
            }
            if (Other.mIsDisposed)
            {
                throw new System.ArgumentException("Other");
            }

            this.mIsDisposed = false;

            this.mResults = new ArrayList();

            numResults = Other.mResults.Count;
            for (i = 0; i < numResults; i++)
            {
                // The cast yields null for an entry that is not a group result, and the copy
                // constructor then throws ArgumentNullException; the shown Add only ever stores
                // group results.
                object item = new CogColorExtractorGroupResult(Other.mResults[i] as CogColorExtractorGroupResult);

                this.mResults.Add(item);
            }   // end of for loop
        }   // end of constructor

        #endregion Constructors

        #region Private Methods

        [HandleProcessCorruptedStateExceptions]
        private void DisposeDangerous()
        {
            DisposeNoncritical();
        }   // end of method

        private void DisposeNoncritical()
        {
            if (!this.mIsDisposed)
            {
                System.IDisposable disposable;

                // An ArrayList does not implement IDisposable, so this cast gives null and the
                // contained results are not disposed here; only the list reference is dropped.
                disposable = this.mResults as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }

                this.mResults = null;
            }   // end of if
            this.mIsDisposed = true;
        }   // end of method

        #endregion Private Methods

        #region Public Methods

        // implementation of GetEnumerator method of ICollection interface
        // Returns an enumerator that can iterate through the array.
        public virtual IEnumerator GetEnumerator()
        {
            // Enumerates the live list, so items added through Add during enumeration make the
            // enumerator throw.
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("GetEnumerator");
            }

            return this.mResults.GetEnumerator();
        }   // end of method

        #endregion Public Methods

        #region Public Properties

        // Gets the number of group results in the collection.
        // This implements the Count propery of the ICollection interface.
        [CogFilterThreshold(CogFilterThresholdConstants.UserLevelEnd + 1)]
        public virtual int Count
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Count");
                }

                return this.mResults.Count;
            }
        }   // end of property

        // Specifies whether the SyncRoot structure is synchronized.
        // Synchronization is not supported, so this is always false.
        // This implements the IsSynchronized propery of the ICollection interface.
        public virtual bool IsSynchronized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("IsSynchronized");
                }

                return false;
            }
        }   // end of property

        // implementation of SyncRoot method of ICollection interface
        public virtual System.Object SyncRoot
        {
            // Returns the collection itself as the lock object, since no separate synchronization
            // object is kept.
            get
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("SyncRoot");
                }

                return this;
            }
        }   // end of method

        // implementation of CopyTo method of ICollection interface
        // Copies the entire list of group results to a compatible 1-dimensional 
        // array, starting at the specified index of the target array.
        public virtual void CopyTo(
            System.Array array,
            System.Int32 index)
        {
            int numInArray;
            int numToProcess;
            string arrayText;
            string indexText;

            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("CopyTo");
            }

            if (array == null)
            {
                throw new System.ArgumentNullException("array",
                                                       string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgNull_1),
                                                                     "array"));
            }

            if (index < 0)
            {
                throw new System.ArgumentOutOfRangeException("index",
                                                             string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2),
                                                                           "index",
                                                                           0));
            }

            // Checks run in a fixed order: disposed, null, negative index, rank, lower bound,
            // total length, room after index, element type.
            if (array.Rank != 1)
            {
                string arrayParam = "array";

                throw new System.ArgumentException(
                    string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgArrayDim1_1),
                                  arrayParam),
                    arrayParam);
            }   // end of if

            numInArray = array.Length;

            numToProcess = this.mResults.Count;

            // Arrays with a nonzero lower bound are refused because the copy below writes at index
            // plus i from zero.
            if (array.GetLowerBound(0) != 0)
            {
                arrayText = "array";

                throw new System.ArgumentException(
                    string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgArrayBounds_3), 
                        arrayText, 0, (numToProcess - 1)), arrayText);
            }   // end of if

            if (numInArray < numToProcess)
            {
                arrayText = "array";

                throw new System.ArgumentException(
                    string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgArrayBounds_3), 
                        arrayText, 0, (numToProcess - 1)), arrayText);
            }   // end of if

            // Example: an array of length 5 with 3 results allows index 0 to 2; index 3 leaves 2
            // slots and throws, and the message reports 2 as the largest allowed index.
            if ((numInArray - index) < numToProcess)
            {
                indexText = "index";

                throw new System.ArgumentOutOfRangeException(indexText,
                                                             string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3), 
                                                                indexText, 0, numInArray - numToProcess));
            }   // end of if

            // The element type must match the group result type exactly; an array of a base type
            // or object is rejected, though the message names the base result type.
            if (array.GetType().GetElementType() != typeof(CogColorExtractorGroupResult))
            {
                throw new System.ArgumentException(
                    string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgArrayType_2), 
                        "array", typeof(CogColorExtractorResult)));
            }   // end of if

            for (int i = 0; i < numToProcess; i++)
            {
                array.SetValue(this.mResults[i], i + index);
            }   // end of for loop
        }   // end of method

        #endregion Public Methods

        #region Public Properties

        // Indexed property to get an item from the collection
        [CogFilterThreshold(CogFilterThresholdConstants.UserLevelEnd + 1)]
        public CogColorExtractorGroupResult this[int index]
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("Item");
                }

                // The name numColumns holds the result count; valid indexes run from 0 to count
                // minus 1, and an empty collection rejects every index.
                int numColumns = this.mResults.Count;

                if (0 <= index && index < numColumns)
                {
                    return this.mResults[index] as CogColorExtractorGroupResult;
                }
                else
                {
                    throw new System.ArgumentOutOfRangeException("index",
                                                                 string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3), 
                                                                    "index", 0, (numColumns - 1)));
                }
            }
        }   // end of property

        #endregion Public Methods

        #region Public Methods

        // Determines whether an item is in the collection
        // Implementation of the IList.Contains method
        // Determines whether the IList contains a specific value
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Contains(
            CogColorExtractorGroupResult value)
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("Contains");
            }

            // Matching uses the item's Equals; these classes do not override it, so a copied
            // result is not found, only the same instance.
            return this.mResults.Contains(value);
        }   // end of method

        // Determines the index of a specific item in the IList
        // Returns the index of the value parameter, 
        // or -1 if the value parameter is not found in the collection.
        public virtual int IndexOf(
            CogColorExtractorGroupResult value)
        {
            if (this.mIsDisposed)
            {
                throw new System.ObjectDisposedException("IndexOf");
            }

            return this.mResults.IndexOf(value);
        }   // end of method

        #endregion Public Methods

        #region Public Properties

        // Gets a value indicating whether the IList has a fixed size. 
        // Returns true always for the CogColorExtractor collection
        public virtual bool IsFixedSize
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("IsFixedSize");
                }

                return true;
            }
        }   // end of property

        // whether the collection is read only
        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (this.mIsDisposed)
                {
                    throw new System.ObjectDisposedException("IsReadOnly");
                }

                return true;
            }
        }   // end of property

        #endregion Public Properties

        #region ToolBlock-Private Methods

        // Adds an ColorExtractorResult to the collection
        // Returns the index of the object add to the collection
        internal int Add(
            CogColorExtractorGroupResult groupResult)
        {
            if (groupResult == null)
            {
                throw new System.ArgumentNullException("groupResult");
            }

            return this.mResults.Add(groupResult);
        }   // end of method

        #endregion ToolBlock-Private Methods

        #region IDisposable Members, Destructor, and Private Method

        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                // dispose managed resources
                DisposeDangerous();
            }
            else
            {
                DisposeNoncritical();
            }
        }

        /// <summary>
        /// Sealed so subclasses extend cleanup through Dispose(bool); the finalizer is suppressed
        /// after cleanup.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Members, Destructor, and Private Method
    }
}
