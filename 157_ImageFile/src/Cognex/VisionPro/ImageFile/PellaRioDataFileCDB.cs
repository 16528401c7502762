using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ImageFile
{
    /// <summary>
    ///   This is the .NET interface to a MivaNix Data Database file (or CDB). A CDB file contains 
    ///   a set of <see cref="Cognex.VisionPro.PellaRioData"/> values as well as a comment string for each
    ///   one. 
    /// </summary>
    [Serializable]
    public partial class PellaRioDataFileCDB : CogSerializableChangedEventBase,
        IPellaRioDataFileProvider, IDisposable
    {
        #region Private data members

        /// <summary>
        /// This ensures that we do not try to Dispose more than once
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed;

        /// <summary>
        /// Native handle, created by Open and freed in InjectedFinalizer; null while nothing is
        /// open.
        /// </summary>
        [NonSerialized]
        private unsafe ccCDBFile* mCDBFile;

        /// <summary>
        /// Record ids in file order; Count, CopyTo and Clear all read from this list.
        /// </summary>
        [NonSerialized]
        private List<int> mVDRecords;

        /// <summary>
        /// Only mode and file name are serialized; the handle and record list are rebuilt on
        /// deserialization.
        /// </summary>
        private CogImageFileModeConstants mOpenMode;
        private String mFileName;

        #endregion Private data members

        #region State flag constants

        private const long Sf0 = 1L;

        /// <summary>
        ///   This bit will be set in the EventArgs of a Changed event every time the value
        ///   returned by Count may have changed
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Count may have changed")]
        public const long SfCount = 1L;

        /// <summary>
        ///   This bit will be set in the EventArgs of a Changed event every time the value
        ///   returned by FileName may have changed
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FileName may have changed")]
        public const long SfFileName = 2L;

        /// <summary>
        ///   This bit will be set in the EventArgs of a Changed event every time the value
        ///   returned by OpenMode may have changed
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OpenMode may have changed")]
        public const long SfOpenMode = 4L;

        /// <summary>
        /// The index of the first available state flag value that may be used 
        /// by a derived class. For example, a derived class may define its first 
        /// state flag constant as follows:
        /// <code>
        ///  public const long SfMyFirstConstant = PellaRioDataFileCDB.SfNextSf;
        /// </code>
        /// </summary>
        protected new const long SfNextSf = 8L;

        #endregion State flag constants

        #region Private functions

        #region Constructors

        /// <summary>
        /// Copying is not supported; this constructor always throws after the native call.
        /// </summary>
        private PellaRioDataFileCDB(PellaRioDataFileCDB other)
        {
            Module1.bzy();
            throw new NotSupportedException();
        }

        /// <summary>
        ///   Serialization constructor for PellaRioDataFileCDB object. This will read the FileName and the
        ///   OpenMode from the archive, and attempt to open a file with the same name and open mode.
        /// </summary>
        /// <param name="Info">The standard SerializationInfo argument.</param>
        /// <param name="Ctxt">The standard StreamingContext argument.</param>
        [CogDocSummary("Serialization constructor for PellaRioDataFileCDB object. This will read the FileName and the OpenMode from the archive, and attempt to open a file with the same name and open mode.")]
        [CogDocParam("Info", "The standard SerializationInfo argument.")]
        [CogDocParam("Ctxt", "The standard StreamingContext argument.")]
        protected unsafe PellaRioDataFileCDB(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
            mIsDisposed = false;
            mCDBFile = null;
            mVDRecords = new List<int>();
            {
                String tempString;
                // The deserialized mode and name are saved locally and the fields reset to Closed
                // and empty first, so Open sees a closed object and sets the fields itself when it
                // succeeds.
                CogImageFileModeConstants tempConstant = mOpenMode;
                if ((tempConstant != CogImageFileModeConstants.Closed))
                {
                    tempString = mFileName;
                    mFileName = String.Empty;
                    mOpenMode = CogImageFileModeConstants.Closed;
                    // If the file cannot be reopened the exception escapes the constructor and
                    // deserialization fails.
                    Open(tempString, tempConstant);
                }
            }
        }

        #endregion Constructors

        #region Destructors

        /// <summary>
        ///   Destruct this PellaRioDataFileCDB.
        /// </summary>
        [CogDocSummary("Destruct this PellaRioDataFileCDB.")]
        private void InjectorFinalizer()
        {
            InjectedFinalizer();
        }

        /// <summary>
        ///   Finalize this PellaRioDataFileCDB.
        /// </summary>
        [CogDocSummary("Finalize this PellaRioDataFileCDB.")]
        private unsafe void InjectedFinalizer()
        {
            // The flag makes a second call, from Dispose then the finalizer, a no-op, so the
            // native object is never freed twice.
            if (mIsDisposed == false)
            {
                ccCDBFile* cdbFile = mCDBFile;
                if ((IntPtr)cdbFile != IntPtr.Zero)
                {
                    Module1.bxn(cdbFile);
                    // The size passed must match the native allocation size of the file object.
                    Module1.delete((void*)cdbFile, 24UL);
                }

            }/** else: Do nothing if the object was disposed **/
            // Set even when there was no handle, so every later member throws
            // ObjectDisposedException.
            mIsDisposed = true;
        }
        #endregion Destructors

        //=========================================== Public ================================================


        #endregion Private functions


        #region Constructors

        /// <summary>
        ///   Constructs a new instance of this class.
        /// </summary>
        [CogDocSummary("Constructs a new instance of this class.")]
        public unsafe PellaRioDataFileCDB()
        {
            mIsDisposed = false;
            mCDBFile = null;
            mVDRecords = new List<int>();
            mOpenMode = CogImageFileModeConstants.Closed;
            mFileName = String.Empty;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        ///   Gets a value that indicates if this collection is read only.
        /// </summary>
        /// <value>True if the OpenMode is either Closed or Read, false if the OpenMode is Write or Update.</value>
        [CogDocSummary("Gets a value that indicates if this collection is read only.")]
        [CogDocValue("True if the OpenMode is either Closed or Read, false if the OpenMode is Write or Update.")]
        [CogDocException("T:System.ObjectDisposedException", "This CDB file has been disposed.")]
        public virtual bool IsReadOnly
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("IsReadOnly");
                }
                // Closed counts as read-only too, so IsReadOnly is false only for Write or Update.
                return ((mOpenMode == CogImageFileModeConstants.Closed) || (mOpenMode == CogImageFileModeConstants.Read));
            }
        }

        /// <summary>
        ///   Gets the number of records in the CDB file
        /// </summary>
        [CogDocSummary("Gets the number of records in the CDB file")]
        [CogDocValue("The number of records in the CDB file. If the file is closed, then this value is 0")]
        [CogDocException("T:System.ObjectDisposedException", "This CDB file has been disposed.")]
        public virtual int Count
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Count");
                }
                // A closed file always reports 0, whatever the record list still holds.
                if (mOpenMode == CogImageFileModeConstants.Closed)
                {
                    return 0;
                }
                else
                {
                    return mVDRecords.Count;
                }
            }
        }

        /// <summary>
        ///    Gets a value indicating whether access to the ICollection
        ///   is synchronized (thread safe).  
        /// </summary>
        /// <value> False, since this object is not synchronized.</value>
        [CogDocSummary(" Gets a value indicating whether access to the ICollection issynchronized (thread safe).")]
        [CogDocValue(" False, since this object is not synchronized.")]
        [CogDocException("T:System.ObjectDisposedException", "This CDB file has been disposed.")]
        public virtual bool IsSynchronized
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("IsSynchronized");
                }
                return false;
            }
        }

        /// <summary>
        ///    Gets an object that can be used to synchronize access to
        ///   the ICollection.
        /// </summary>
        /// <value>Returns a reference to this object.</value>
        [CogDocSummary(" Gets an object that can be used to synchronize access to the ICollection.")]
        [CogDocValue("Returns a reference to this object.")]
        [CogDocException("T:System.ObjectDisposedException", "This CDB file has been disposed.")]
        public virtual object SyncRoot
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SyncRoot");
                }
                // Returns this object, but nothing in the class locks on it.
                return (this);
            }
        }

        /// <summary>
        ///   Name of the last opened file.
        /// </summary>
        /// <value>Name of the last opened file. Returns  if no file has been opened.</value>
        [CogDocSummary("Name of the last opened file.")]
        [CogDocValue("Name of the last opened file. Returns  if no file has been opened.")]
        [CogDocException("T:System.ObjectDisposedException", "This CDB file has been disposed.")]
        public virtual String FileName
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("FileName");
                }
                return mFileName;
            }
        }

        /// <summary>
        ///   Mode in which the file was opened (or Closed if no file open).
        /// </summary>
        /// <value>Mode in which the file was opened (or Closed if no file open).</value>
        [CogDocSummary("Mode in which the file was opened (or Closed if no file open).")]
        [CogDocValue("Mode in which the file was opened (or Closed if no file open).")]
        [CogDocException("T:System.ObjectDisposedException", "This CDB file has been disposed.")]
        public virtual CogImageFileModeConstants OpenMode
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("OpenMode");
                }
                return mOpenMode;
            }
        }

        /// <summary>
        ///   Semicolon separated list of file types that this provider can read or write.
        /// </summary>
        /// <value>Returns the string "idb;cdb", as these are the file types supported by this file provider.</value>
        [CogDocSummary("Semicolon separated list of file types that this provider can read or write.")]
        [CogDocValue("Returns the string \"idb;cdb\", as these are the file types supported by this file provider.")]
        [CogDocException("T:System.ObjectDisposedException", "This CDB file has been disposed.")]
        public virtual string FileTypes
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("FileTypes");
                }
                return "idb;cdb";
            }
        }

        /// <summary>
        ///   Description of this file type to be used in a Common File Dialog.
        /// </summary>
        /// <value>Returns "MivaNix Data Database File"</value>
        [CogDocSummary("Description of this file type to be used in a Common File Dialog.")]
        [CogDocValue("Returns \"MivaNix Data Database File\"")]
        [CogDocException("T:System.ObjectDisposedException", "This CDB file has been disposed.")]
        public virtual string Description
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Description");
                }
                return "MivaNix Data Database File";
            }
        }

        #endregion Properties

        #region Public Methods

        #region Collection Interface
        /// <summary>
        ///    Copies the elements of the ICollection&lt;T&gt; to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the CDB file. The Array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        [CogDocSummary("Copies the elements of the ICollection<T> to an Array, starting at a particular Array index.")]
        [CogDocParam("array", "The one-dimensional Array that is the destination of the elements copied from the CDB file. The Array must have zero-based indexing.")]
        [CogDocParam("index", "The zero-based index in array at which copying begins.")]
        [CogDocException("T:System.ObjectDisposedException", "This CDB file has been disposed.")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "<paramref name=\"index\" /> is out of range.")]
        [CogDocException("T:System.ArgumentException", "The number of records in the CDB file is greater than the available space from <paramref name=\"index\", to the end of <paramref name=\"array\"/>.")]
        [CogDocException("T:System.ArgumentNullException", "<paramref name=\"array\"/> is NULL.")]
        [CogDocException("T:Cognex.VisionPro.Exceptions.CogNoFileOpenException>", "The file is not open.")]
        public virtual void CopyTo(IPellaRioData[] array, int index)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("CopyTo");
            }
            if (array == null)
            {
                throw new System.ArgumentNullException("array");
            }
            // Argument null is checked before the open state, so a null array on a closed file
            // gives ArgumentNullException.
            if (mOpenMode == CogImageFileModeConstants.Closed)
            {
                throw new CogNoFileOpenException();
            }
            if (index < 0)
            {
                throw new System.ArgumentOutOfRangeException("index");
            }
            // Multi-dimensional and non-zero-based arrays are refused because SetValue below
            // writes with a single zero-based index.
            if (array.Rank != 1)
            {
                throw new ArgumentException("array");
            }
            int There_are_more_efficient_ways_to_do_this;
            int ArrayLength = array.Length;
            int CountCache = mVDRecords.Count;
            if (array.GetLowerBound(0) != 0)
            {
                throw new System.ArgumentException("array");
            }
            // The whole array must hold every record even before the offset is applied; the next
            // check then covers the offset.
            if (ArrayLength < CountCache)
            {
                throw new System.ArgumentException("array");
            }
            // Example: Length 10, 4 records, index 7 leaves 3 slots and throws; index 6 fits
            // exactly.
            if ((ArrayLength - index) < CountCache)
            {
                throw new System.ArgumentOutOfRangeException("index");
            }
            for (There_are_more_efficient_ways_to_do_this = 0; (There_are_more_efficient_ways_to_do_this
                < CountCache); There_are_more_efficient_ways_to_do_this
                ++)
            {
                // Each record is fetched through the indexer one at a time, so every element is
                // read from the file separately.
                array.SetValue(this[There_are_more_efficient_ways_to_do_this], (There_are_more_efficient_ways_to_do_this
                    + index));
            }
        }

        /// <summary>
        ///    Append the vision data to the end of an open file.
        ///   
        /// </summary>
        /// <param name="newData">The vision data to append to the file.</param>
        [CogDocSummary("Append the vision data to the end of an open file.")]
        [CogDocParam("newData", "The vision data to append to the file.")]
        [CogDocException("T:System.ObjectDisposedException", "This CDB file has been disposed.")]
        [CogDocException("T:Cognex.VisionPro.Exceptions.CogBadFileModeException>", "The <see cref=\"P:Cognex.VisionPro.ImageFile.PellaRioDataFileCDB.Mode\">mode</see> is Read, so the CDB file cannot be written to.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "<para>Fires when the value of this property changes.</para><para>The following state flag may be affected:</para><list type=\"bullet\",<item><see cref=\"F:Cognex.VisionPro.ImageFile.PellaRioDataFileCDB.SfCount\"/></item></list>")]
        [CogDocException("T:System.ArgumentNullException", "<paramref name=\"newData\"/> is NULL.")]
        [CogDocException("T:Cognex.VisionPro.Exceptions.CogNoFileOpenException>", "The file is not open.")]
        public virtual void Append(IPellaRioData newData)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Append");
            }
            // Passing null as the comment stores the record with no comment; validation happens in
            // the shared helper.
            AppendVisionDataAndComment(newData, null);
        }

        /// <summary>
        ///    Append the vision data to the end of an open file.
        ///   
        /// </summary>
        /// <param name="newData">The vision data to append to the file.</param>
        [CogDocSummary("Append the vision data to the end of an open file.")]
        [CogDocParam("newData", "The vision data to append to the file.")]
        [CogDocException("T:System.ObjectDisposedException", "This CDB file has been disposed.")]
        [CogDocException("T:Cognex.VisionPro.Exceptions.CogBadFileModeException>", "The <see cref=\"P:Cognex.VisionPro.ImageFile.PellaRioDataFileCDB.Mode\">mode</see> is Read, so the CDB file cannot be written to.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "<para>Fires when the value of this property changes.</para><para>The following state flag may be affected:</para><list type=\"bullet\",<item><see cref=\"F:Cognex.VisionPro.ImageFile.PellaRioDataFileCDB.SfCount\"/></item></list>")]
        [CogDocException("T:System.ArgumentNullException", "<paramref name=\"newData\"/> is NULL.")]
        [CogDocException("T:Cognex.VisionPro.Exceptions.CogNoFileOpenException>", "The file is not open.")]
        public virtual void Add(IPellaRioData newData)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Add");
            }
            // Same as Append, kept so the type satisfies the collection Add contract.
            AppendVisionDataAndComment(newData, null);
        }

        /// <summary>
        ///    Removes all records from this CDB file.
        ///   
        /// </summary>
        [CogDocSummary("Removes all records from this CDB file.")]
        [CogDocException("T:System.ObjectDisposedException", "This CDB file has been disposed.")]
        [CogDocException("T:Cognex.VisionPro.Exceptions.CogBadFileModeException>", "The <see cref=\"P:Cognex.VisionPro.ImageFile.PellaRioDataFileCDB.Mode\">mode</see> is Read, so the CDB file cannot be written to.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "<para>Fires when the value of this property changes.</para><para>The following state flag may be affected:</para><list type=\"bullet\",<item><see cref=\"F:Cognex.VisionPro.ImageFile.PellaRioDataFileCDB.SfCount\"/></item></list>")]
        [CogDocException("T:Cognex.VisionPro.Exceptions.CogNoFileOpenException>", "The file is not open.")]
        public virtual void Clear()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Clear");
            }
            int There_are_more_efficient_ways_to_do_this;
            // The ids are copied into an array first because Delete changes mVDRecords while it
            // works.
            int[] recordList = new int[mVDRecords.Count];
            for (There_are_more_efficient_ways_to_do_this = 0; (There_are_more_efficient_ways_to_do_this
                < mVDRecords.Count); There_are_more_efficient_ways_to_do_this++)
            {
                recordList[There_are_more_efficient_ways_to_do_this] = mVDRecords[There_are_more_efficient_ways_to_do_this];
            }
            Delete(recordList);
        }

        /// <summary>
        ///   Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An enumerator that can be used to iterate through
        ///      the contents of the CDB file.</returns>
        [CogDocSummary("Returns an enumerator that iterates through the collection.")]
        [CogDocReturns("An enumerator that can be used to iterate through the contents of the CDB file.")]
        [CogDocException("T:Cognex.VisionPro.Exceptions.CogNoFileOpenException>", "The file is not open.")]
        public virtual IEnumerator<IPellaRioData> GetEnumerator()
        {
            // Throws CogNoFileOpenException at once when the file is closed, not on the first
            // MoveNext.
            return new Enumerator(this);
        }

        /// <summary>
        ///  Not implemented
        /// </summary>
        [CogDocSummary("Not implemented")]
        [CogDocRemarks("The problem with this function is object identity. Since the contents of this CDB file are currently persisted to disk, it is not possible to refer to them using standard .NET object identity functions.")]
        [CogDocException("T:System.NotImplementedException", "when called.")]
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Remove(IPellaRioData item)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        ///  Not implemented
        /// </summary>
        [CogDocSummary("Not implemented")]
        [CogDocRemarks("The problem with this function is object identity. Since the contents of this CDB file are currently persisted to disk, it is not possible to refer to them using standard .NET object identity functions.")]
        [CogDocException("T:System.NotImplementedException", "when called.")]
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Contains(IPellaRioData item)
        {
            throw new System.NotImplementedException();
        }
        #endregion Collection Interface

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (GetEnumerator());
        }

        #endregion Public Methods

        #region IDisposable Members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Both branches free the native file the same way; only the call path differs.
                InjectorFinalizer();
            }
            else
            {
                InjectedFinalizer();
            }
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            // The native handle is already released, so finalization is no longer needed.
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Members

        /// <summary>
        /// Enumerates the vision data records of a CDB file.
        /// </summary>
        private class Enumerator : IEnumerator<IPellaRioData>
        {
            #region Constructors

            public Enumerator(PellaRioDataFileCDB cdbFile)
            {
                mIsDisposed = false;
                // The name and mode are captured here so checkIsValid can detect a reopen or close
                // during enumeration.
                mFileName = cdbFile.FileName;
                mCDBFile = cdbFile;
                mOpenMode = cdbFile.OpenMode;
                mPosition = -1;
                if (cdbFile.OpenMode == CogImageFileModeConstants.Closed)
                {
                    throw new CogNoFileOpenException();
                }
            }

            #endregion Constructors
            #region Destructor

            /// <summary>
            ///   Finalize this PellaRioDataFileEnum
            /// </summary>
            private void InjectorFinalizer()
            {
                InjectedFinalizer();
            }

            private void InjectedFinalizer()
            {
                if (mIsDisposed == false)
                {
                    // Drops only the reference; the file object itself is never closed by the
                    // enumerator.
                    mCDBFile = null;
                }
                // forget the pointer if we can
                mIsDisposed = true;
            }

            #endregion Destructor

            #region IEnumerator Members

            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("MoveNext");
                }
                checkIsValid();
                // Clamped at Count so repeated MoveNext calls past the end keep returning false
                // without overflowing.
                mPosition = System.Math.Min((mPosition + 1), mCDBFile.Count);
                return (mPosition < mCDBFile.Count);
            }

            public virtual void Reset()
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Reset");
                }
                checkIsValid();
                mPosition = -1;
            }

            public virtual IPellaRioData Current
            {
                get
                {
                    if (mIsDisposed)
                    {
                        throw new ObjectDisposedException("Current");
                    }

                    checkIsValid();
                    // Before MoveNext the position is -1, and after the end it equals Count; both
                    // go to the indexer unchecked here.
                    return mCDBFile[mPosition];
                }
            }

            private void checkIsValid()
            {
                // Compares identity only by name and mode; appends or deletes in the same open
                // file do not invalidate the enumerator.
                if ((mCDBFile.OpenMode != mOpenMode) ||
                    (mFileName != mCDBFile.FileName))
                {
                    throw new System.InvalidOperationException();
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    if (mIsDisposed)
                    {
                        throw new ObjectDisposedException("CurrentObject");
                    }
                    return Current;
                }
            }

            #endregion IEnumerator Members

            #region Private State
            private bool mIsDisposed;
            private string mFileName;
            private PellaRioDataFileCDB mCDBFile;
            private CogImageFileModeConstants mOpenMode;
            private int mPosition;

            #endregion Private State
            #region Dispose members

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    InjectedFinalizer();
                }
                else
                {
                    InjectedFinalizer();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            #endregion Dispose members
        }
    }
}
