using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using Cognex.VisionPro;
using Cognex.VisionPro.Database.Resources;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Database {

/// <summary>
/// CogDatabaseDirectory
/// </summary>
[Serializable]
public class CogDatabaseDirectory : CogSerializableChangedEventBase, ICogDatabase, IEnumerable<ICogRecord>, IDisposable
{
	/// <summary>
	/// Subject dispose flag
	/// </summary>
	[NonSerialized]
	private bool mDisposed;

	/// <summary>
	/// Handle value of Invalid Handle
	/// </summary>
	[NonSerialized]
	private IntPtr mInvalidHandleValue;

	/// <summary>
	/// Lock handle 
	/// </summary>
	[NonSerialized]
	private IntPtr mLock;

	/// <summary>
	/// Cached database keys
	/// </summary>
	[NonSerialized]
	private string[] mCachedKeys;

	#region Attributes

	/// <summary>
	/// CogDatabaseDirectory Name 
	/// </summary>
	private string mName;

	#endregion

	#region Change Flags

	/// <summary>
	/// Change flags passed to OnChanged are distinct bits, so Add and Remove can join them with +:
	/// SfGetKeys+SfGetCount is 0xC, the same as a bitwise OR.
	/// </summary>
	public const long SfName=0x1;
			
	public const long SfConnected=0x2;

	public const long SfGetCount=0x4 ;
			
	public const long SfGetKeys=0x8 ;

	/// <summary>
	/// First free bit for flags defined by derived classes. It must stay above every flag declared
	/// here.
	/// </summary>
	protected const long SfNextSf=0x10;

	#endregion

	#region Create File API

	/// <summary>
	/// API function Create File
	/// </summary>
	[DllImportAttribute("Kernel32", SetLastError=true)]
	private static extern IntPtr CreateFile (
		string fileName,
		uint desiredAccess, 
		uint shareMode,  
		IntPtr securityAttributes, 
		uint creationDisposition,    
		uint flagsAndAttributes,      
		IntPtr templateFile);
	 	
	/// <summary>
	/// API function Write File
	/// </summary>
	[DllImportAttribute("Kernel32", SetLastError=true)]
	private static extern bool WriteFile (
		IntPtr hFile,        
		byte[] lpBuffer,   
		uint nNumberOfBytesToWrite,
		out uint lpNumberOfBytesWritten,  
		[In]ref NativeOverlapped lpOverlapped);

	/// <summary>
	/// API function Flush File Buffers
	/// </summary>
	[DllImportAttribute("Kernel32", SetLastError=true)]
	private static extern bool FlushFileBuffers (IntPtr hFile);

	/// <summary>
	/// API function Close Handle
	/// </summary>
	[DllImport("Kernel32", SetLastError=true)]
	private static extern bool CloseHandle (IntPtr lockHandle);

	#endregion

	#region Delegates

    /// <summary>
    /// Events come in before/after pairs around one disk change. The before event fires after the
    /// argument and existence checks but before the file is touched, so a handler that throws stops
    /// the change.
    /// </summary>
    public event EventHandler Clearing;
	public event EventHandler Cleared;
	public event CogDatabaseAddEventHandler Adding;
	public event CogDatabaseAddEventHandler Added;
	public event CogDatabaseRemoveEventHandler Removing;
	public event CogDatabaseRemoveEventHandler Removed;
	public event CogDatabaseReplaceEventHandler Replacing;
	public event CogDatabaseReplaceEventHandler Replaced;

	#endregion

	/// <summary>
	/// CogDatabaseDirectory,no parameter constructor.
	/// </summary>
	public CogDatabaseDirectory()
	{
		mDisposed=false;
		// -1 is the handle CreateFile returns on failure. While mLock equals it, the store counts
		// as disconnected, and Locked/Unlocked test only this.
		mInvalidHandleValue = new IntPtr(-1);
		mLock = mInvalidHandleValue;
		mName="";
		mCachedKeys=null;
	}

	
	/// <summary>
	/// CogDatabaseDirectory, constructs and connects to the given directory
	/// </summary>
	/// <param name="name">CogDatabaseDirectory Name</param>
	public CogDatabaseDirectory(string name)
	{
		mDisposed=false;
		mInvalidHandleValue = new IntPtr(-1);
		mLock = mInvalidHandleValue;
		mName=name;
		mCachedKeys=null;
		// Connects at once. Throws if the directory is missing or the lock file already exists.
		MakeConnection(mName);
	}
	
	/// <summary>
	/// CogDatabaseDirectory, Copy constructor
	/// </summary>
	/// <param name="other">The object to copy</param>
	public CogDatabaseDirectory (CogDatabaseDirectory other)
	{
		mDisposed=false;
		mInvalidHandleValue = new IntPtr(-1);
		mLock = mInvalidHandleValue;
		// Copies only the name. The copy starts disconnected, so two objects never share one lock
		// handle.
		mName=other.mName;
		mCachedKeys=null;
	}

	/// <summary>
	/// Equivalent to a copy constructor, but takes Serialization Information 
	/// and a streaming context as input parameters. 
	/// </summary>
	/// <param name="info">Serialization Information</param>
	/// <param name="context">Streaming context</param>
	protected CogDatabaseDirectory(SerializationInfo info, StreamingContext context) : base(info, context)
	{
		// The lock and cache fields are NonSerialized and reset here, so a deserialized store
		// always starts disconnected.
		mDisposed=false;
		mInvalidHandleValue = new IntPtr(-1);
		mLock = mInvalidHandleValue;
		mCachedKeys=null;
	}
		
	/// <summary>
	/// Access to the Name of the DatabaseDirectory object.
	/// </summary>
	public string Name
	{
		get { DisposedCk(); return mName; }
		set 
		{
			DisposedCk();

			// Don't allow setting the name while the database is connected
			if (Locked() == true)
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotSetNameWhileConnected));

			if (value == mName)
				return;
			
			mName = value;
			OnChanged(SfName);
		}
	}

	/// <summary>
	/// Access to the Connected status of the DatabaseDirectory object.
	/// </summary>
	public bool Connected
	{
		// True only while this object holds the lock handle. It does not recheck that the
		// directory still exists.
		get { DisposedCk(); return Locked(); }
	}

	/// <summary>
	/// Accessor to the metadata for the DatabaseDirectory object.
	/// </summary>
	public string Metadata
	{
		get 
		{
			DisposedCk(); 
			ConnectedCk();

			// Attempt to read the metadata. If it doesn't exist, return an empty string.
			string metadataName = mName + "\\metadata.txt";

			// A missing metadata file reads as empty rather than failing. Read errors are rethrown
			// with the system message appended.
			if (!File.Exists(metadataName))
				return "";

			string ret="";
			try
			{
				ret = File.ReadAllText(metadataName);
			}
			catch(System.Exception e)
			{
                throw new InvalidOperationException(CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotReadMetadataFile) + Environment.NewLine + e.Message);
			}

			return ret;
		}

		set 
		{
			DisposedCk();
			ConnectedCk();

			// Attempt to write the metadata.
			string metadataName = mName + "\\metadata.txt";

			try
			{
				// Creates the file or overwrites it. Records and the lock file are not affected.
				File.WriteAllText(metadataName, value);
			}
			catch(System.Exception e)
			{
                throw new InvalidOperationException(CogLocalizer.GetString (typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotWriteMetadataFile) + Environment.NewLine + e.Message);
			}
		}
	}

	//==========================================================================
	#region Database API ( Called from UI )
	
	/// <summary>
	/// Called by CogDatabaseDatasource, when the Connect button is clicked.
	/// </summary>
	public void Connect()
	{ 
		DisposedCk();

		// Return if already connected
		if (Locked() == true)
			return;

		// MakeConnection throws before mLock is set if the directory is missing or locked. A
		// failed Connect therefore stays disconnected and raises no change.
		MakeConnection(mName);
		
		// Flag the subject as changed.
		mCachedKeys = null;
		// Raised only on a real state change. The early return above skips it.
		OnChanged(SfConnected);		
	} 

	/// <summary>
	/// Called by CogDatabaseDatasource, when the Disconnect button is clicked.
	/// </summary>
	public void Disconnect()
	{
		DisposedCk();

		// Return if not locked
		if (Unlocked() == true)
			return;

		string lockFileName = mName + "\\lock";
		// Closing the handle is what removes the lock file, because it was opened with
		// FILE_FLAG_DELETE_ON_CLOSE. No explicit delete follows. If the close fails, mLock keeps
		// the handle and the store stays connected.
		if (CloseHandle (mLock)==false)
            throw new InvalidOperationException(CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotDeleteLockFile, lockFileName));

		mLock = mInvalidHandleValue;	// Release the lock
		
		// Flag the subject as changed.
		mCachedKeys = null;
		OnChanged(SfConnected);
	}

	/// <summary>
	/// Returns the current number of records in the DatabaseDirectory
	/// </summary>
	/// <returns>Number of records</returns>
	public int GetCount()
	{
		DisposedCk();
		ConnectedCk();
	
		int count = 0;

		try
		{
			// Counts .rec files on disk directly, not through the key cache.
			count = Directory.GetFiles(this.mName, "*.rec").Length;
		}
		catch(System.Exception e)
		{
            throw new InvalidOperationException(CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotGetFileList, mName) + Environment.NewLine + e.Message);
		}

		return count;
	}
	
	/// <summary>
	/// Return the list of keys in the DatabaseDirectory 
	/// </summary>
	/// <returns>An array of strings (records keys)</returns>
	public string[] GetKeys()
	{
		DisposedCk();
		ConnectedCk();

		// return the cached database keys if they exist
		if (mCachedKeys != null)
			return mCachedKeys;
	
		string[] keys = null;			
	
		// Get an array of filenames with extensions matching our record extension
		try
		{
			// Full paths are kept through the sort because the comparer reads each file's creation
			// time. Extensions are stripped only afterwards.
			keys = Directory.GetFiles(this.mName, "*.rec");
		}
		catch(System.Exception e)
		{
            throw new InvalidOperationException(CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotGetFileList, mName) + Environment.NewLine + e.Message);
		}

		// Sort the keys so that they are in Creation Date order
		IComparer compare = new CogCompareFileByCreationTime();
		// Oldest first. Example: b.rec created 09:00 and a.rec created 10:00 gives b, a. Ties go
		// by name, with digit runs compared by value.
		Array.Sort(keys, compare);

		// Remove the extension from each key
		int keyCount=keys.Length;
		for (int i=0 ; i<keyCount ; ++i)
		{
			string name = Path.GetFileNameWithoutExtension(keys[i]);
			// A key is the file name without ".rec". GetFilenameFromKey reverses this.
			keys[i] = name;
		}
		
		// Cache the keys.
		mCachedKeys = keys;
		// Returns the cached array itself. Callers must not write into it, because later GetKeys
		// calls, index lookups and enumerators read the same array until the next change clears
		// it.
		return keys;
	}	
	/// <summary>
	/// Return the list of keys in the DatabaseDirectory without sorting
	/// </summary>
	/// <returns>An array of strings (records keys)</returns>
	public string[] GetKeysNoSort()
	{
		// Shares mCachedKeys with GetKeys, so whichever fills the cache first decides the order
		// both return. After this runs, indexes follow file-system order rather than creation
		// time.
		DisposedCk();
		ConnectedCk();

		// return the cached database keys if they exist
		if (mCachedKeys != null)
			return mCachedKeys;
	
		string[] keys = null;			
	
		// Get an array of filenames with extensions matching our record extension
		try
		{
			keys = Directory.GetFiles(this.mName, "*.rec");
		}
		catch(System.Exception e)
		{
            throw new InvalidOperationException(CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotGetFileList, mName) + Environment.NewLine + e.Message);
		}

		// Remove the extension from each key
		int keyCount=keys.Length;
		for (int i=0 ; i<keyCount ; ++i)
		{
			string name = Path.GetFileNameWithoutExtension(keys[i]);
			keys[i] = name;
		}
		
		// Cache the keys.
		mCachedKeys = keys;
		return keys;
	}

	#endregion ( Database API ( Called from UI ) )


	//==========================================================================


	#region Database API ( Called from THIS )
	protected virtual void OnAdding(CogDatabaseAddEventArgs args) 
	{
		DisposedCk();
		ConnectedCk();
		// Handlers run on the calling thread and their exceptions propagate. Overrides of these
		// methods must call base or the events are not raised.
		if(Adding!=null) Adding(this,args);
	}
	
	protected virtual void OnAdded(CogDatabaseAddEventArgs args) 
	{
		DisposedCk();
		ConnectedCk();
		if(Added!=null) Added(this,args);
	}
	
	protected virtual void OnReplacing(CogDatabaseReplaceEventArgs args) 
	{
		DisposedCk();
		ConnectedCk();
		if(Replacing!=null) Replacing(this,args);
	}
	
	protected virtual void OnReplaced(CogDatabaseReplaceEventArgs args) 
	{
		DisposedCk();
		ConnectedCk();
		if(Replaced!=null) Replaced(this,args);
	}
	
	protected virtual void OnRemoving(CogDatabaseRemoveEventArgs args) 
	{
		DisposedCk();
		ConnectedCk();
		if(Removing!=null) Removing(this,args);
	}

	protected virtual void OnRemoved(CogDatabaseRemoveEventArgs args) 
	{
		DisposedCk();
		ConnectedCk();
		if(Removed!=null) Removed(this,args);
	}
	
	protected virtual void OnClearing(EventArgs args) 
	{
		DisposedCk();
		ConnectedCk();
        if(Clearing!=null) Clearing(this,args);
	}

	protected virtual void OnCleared(EventArgs args) 
	{
		DisposedCk();
		ConnectedCk();
		if(Cleared!=null) Cleared(this,args);
	}

	public void Add( ICogRecord record ) 
	{ 
		DisposedCk();
		ConnectedCk();

		if (record == null)
			throw new ArgumentNullException ("record");

		string key = record.RecordKey;
		// The key must not be null. A record with no key maps to the file <Name>\.rec.
		string filename = GetFilenameFromKey(key);

		// Duplicates are rejected before Adding fires, so handlers never see a duplicate add.
		if (File.Exists(filename) == true)
            throw new ArgumentException (CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_RecordFileAlreadyExists, filename));
		
		OnAdding(new CogDatabaseAddEventArgs(record));
		
		// If saving fails, Adding has already fired but Added has not, and the cache is left as it
		// was.
		RecordSave (record, filename);

		mCachedKeys = null;		// invalidate the cache
		// Added fires after the cache is cleared, so handlers calling GetKeys see the new key.
		OnAdded(new CogDatabaseAddEventArgs(record));

		// We want to return the subject (database) changed event.
		// We don't want to return any of the event args, 
		// which would return either the PreAdd or the PostAdd events.
		// So I curate the changed event myself.
		OnChanged(SfGetKeys+SfGetCount);

	} 

	public void Remove( string key ) 
	{ 
		DisposedCk();
		ConnectedCk();

		if (key == null)
			throw new ArgumentNullException ("key");

		string filename = GetFilenameFromKey(key);

		// Does the file really exist?  See if we can find it.
		if (File.Exists(filename) == false)
            throw new ArgumentException (CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_RecordFileNotFound, filename));					
		
		// A throwing Removing handler leaves the file and cache untouched.
		OnRemoving(new CogDatabaseRemoveEventArgs(key));
		
		try
		{
			File.Delete (filename);
		}
		catch(System.Exception e)
		{
            throw new InvalidOperationException(CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotDeleteRecordFile, filename) + Environment.NewLine + e.Message);
		}

		mCachedKeys = null;		// invalidate the cache
		// Removed handlers already see the key gone from GetKeys.
		OnRemoved(new CogDatabaseRemoveEventArgs(key));

		// We want to return the subject (database) changed event.
		// We don't want to return any of the event args, 
		// which would return either the PreAdd or the PostAdd events.
		// So I curate the changed event myself.
		OnChanged(SfGetKeys+SfGetCount);
	} 

	/// <summary>
	/// Removes the record specified by the given index from the database
	/// </summary>
	/// <param name="index">Index value of the record to remove like, 0..n-1</param>
	public void Remove( int index ) 
	{	
		DisposedCk();
		ConnectedCk();

		// The index refers to the current cached key order, 0..GetCount()-1.
		string recordKey = GetKeyFromIndex(index);
		Remove (recordKey);
	} 

	/// <summary>
	/// Fetches the record specified by the given key from the database
	/// </summary>
	/// <param name="key">The record key</param>
	/// <returns>The desired database record</returns>
	public ICogRecord Fetch( string key )
	{
		DisposedCk();
		ConnectedCk();

		if (key == null)
			throw new ArgumentNullException ("key");
		
		string filename = GetFilenameFromKey(key);

		// Does the file really exist?  See if we can find it.
		if (File.Exists(filename) == false)
            throw new ArgumentException (CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_RecordFileNotFound, filename));					
	
		// Each call deserializes a fresh object. Edits to it reach disk only through Replace.
		ICogRecord record = RecordLoad (filename);		
		// A file that does not deserialize to ICogRecord yields null, which is returned without
		// error.
		if (record != null)
		{
			// The key stored inside the record must match its file name, so a renamed .rec file is
			// rejected.
			if (record.RecordKey != key)
                throw new ArgumentException (CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_FilenameKeyMismatch, filename, record.RecordKey));
		}

		return record;
	}

	/// <summary>
	/// Fetches the record specified by the given index
	/// </summary>
	/// <param name="index">The record index</param>
	/// <returns>The desired database record</returns>
	public ICogRecord Fetch( int index )
	{
		DisposedCk();
		ConnectedCk();
		string key = GetKeyFromIndex (index);
		return Fetch (key);
	}
	
	public void Replace( ICogRecord record )
	{
		DisposedCk();
		ConnectedCk();

		if (record == null)
			throw new ArgumentNullException ("record");
		
		// Replace never changes the key list or count, so no OnChanged follows.
		string key = record.RecordKey;
		string filename = GetFilenameFromKey(key);

		// Does the file really exist?  See if we can find it.
		if (File.Exists(filename) == false)
            throw new ArgumentException (CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_RecordFileNotFound, filename));					
		
		OnReplacing(new CogDatabaseReplaceEventArgs(record));

		RecordSave (record, filename);

		OnReplaced(new CogDatabaseReplaceEventArgs(record));
	}

	/// <summary>
	/// Clears the database
	/// </summary>
	public void Clear()
	{ 
		DisposedCk();
		ConnectedCk();
		
		// Clearing fires before any file is deleted. Only .rec files are removed; metadata.txt and
		// the lock stay.
		OnClearing(new EventArgs());

		// May come from the cache. If a cached key's file has vanished, Clear throws part way,
		// with earlier files already deleted and Cleared not raised.
		string[] keys = GetKeys();
		bool didSomething = false;
		foreach (string key in keys)
		{
			string filename = GetFilenameFromKey(key);

			// Does the file really exist?  See if we can find it.
			if (File.Exists(filename) == false)
                throw new ArgumentException(CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_RecordFileNotFound, filename));					
				
			try
			{
				File.Delete (filename);
			}
			catch (System.Exception e)
			{
                throw new InvalidOperationException(CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotDeleteRecordFile, filename) + Environment.NewLine + e.Message);
			}
			didSomething = true;
		}	
		mCachedKeys = null;		// invalidate the cache
		OnCleared(new EventArgs());
		
		// We want to return the subject (database) changed event.
		// We don't want to return any of the event args, 
		// which would return either the PreAdd or the PostAdd events.
		// So I curate the changed event myself.
		if (didSomething == true)
			OnChanged(SfGetKeys+SfGetCount);
	}
	
	#endregion ( Database API ( Called from THIS ) )

	//==========================================================================

    #region IEnumerable and IEnumerator implementations

	/// <summary>
	/// Returns an enumerator that can iterate through a collection.
	/// </summary>
	/// <returns>An System.Collections.IEnumerator that can be used to iterate 
	/// through a collection. </returns>
	public IEnumerator<ICogRecord> GetEnumerator()
	{
		DisposedCk();
		ConnectedCk();
		
		// The enumerator snapshots the keys once. Records added later are not visited, and one
		// removed later makes Current throw.
		return new CogDatabaseDirectoryEnumerator(this);
	}

	/// <summary>
	/// Returns an enumerator that can iterate through a collection.
	/// </summary>
	/// <returns>An System.Collections.IEnumerator that can be used to iterate 
	/// through a collection. </returns>
	IEnumerator IEnumerable.GetEnumerator()
	{
		DisposedCk();
		ConnectedCk();
		return new CogDatabaseDirectoryEnumerator(this);
	}

	private class CogDatabaseDirectoryEnumerator : IEnumerator<ICogRecord>
	{
		private bool mDisposed;
		private int mIndex;
		private CogDatabaseDirectory mSubject;
		private int mCachedCount;
		private string[] mCachedKeys;

		private void DisposedCk()
		{
			if (mDisposed)
				throw new ObjectDisposedException("CogDatabaseDirectoryEnumerator");
		}

		public CogDatabaseDirectoryEnumerator ( CogDatabaseDirectory dB )
		{
			mDisposed = false;
			mIndex = -1;
			mSubject = dB;

			// Throws if the store is disconnected, through GetKeys.
			mCachedKeys = dB.GetKeys();
			mCachedCount = mCachedKeys.Length;
		}

		public virtual bool MoveNext()
		{ 
			DisposedCk();

			// Example: 3 keys move mIndex through 0, 1, 2, then MoveNext returns false.
			if ((mIndex) < (mCachedCount - 1)) 
			{
				mIndex++;
				return true;
			}
			return false;
		} 

		public virtual void Reset() 
		{ 
			DisposedCk();
			mIndex = -1;
		} 

		public virtual ICogRecord Current 
		{ 
			get 
			{
				DisposedCk();
				// Loads from disk on every read. Reading Current before MoveNext indexes -1 and
				// throws.
				return mSubject.Fetch(mCachedKeys[mIndex]);
			}
		} 

		object System.Collections.IEnumerator.Current 
		{ 
			get 
			{
				DisposedCk();
				return mSubject.Fetch(mCachedKeys[mIndex]);
			}
		} 
		
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The IDisposable pattern
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if (mDisposed == false)
			{
				mDisposed = true;
			}
		}
	}

    #endregion IEnumerable and IEnumerator implementations

	/// <summary>
	/// The IDisposable pattern
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// The IDisposable pattern
	/// </summary>
	/// <param name="disposing"></param>
	protected virtual void Dispose(bool disposing)
	{
		// If disposing equals true, dispose all managed 
		// and unmanaged resources.
		if (this.mDisposed == false)
		{
			// Must run before mDisposed is set, because Disconnect calls DisposedCk. Also runs
			// from the finalizer, so an undisposed store still releases its lock file.
			Disconnect();
			mDisposed = true;
		}
	}

	/// <summary>
	/// Destructor.   
	/// </summary>
	/// <remarks>
	/// This object needs a destructor because it holds unmanaged resources.
	/// It must NOT implement a destructor if it does not hold unmanaged resources, because
	/// destructors cause an object to persist through two garbage collections, which is a 
	/// performance hit
	/// </remarks>
	~CogDatabaseDirectory() 
	{
		// Do not re-create Dispose clean-up code here.
		// Calling Dispose(false) is optimal in terms of
		// readability and maintainability.
		Dispose(false);
	}

	//----------------------------------------------------------------------------
	// LOCAL UTILITIES

	private bool Locked()
	{ return !mLock.Equals(mInvalidHandleValue); }

	private bool Unlocked()
	{ return mLock.Equals(mInvalidHandleValue); }

	private void DisposedCk()
	{ if (mDisposed) throw new ObjectDisposedException("CogDatabaseDirectory"); }
	
	private void ConnectedCk()
	{ if (Unlocked()) throw new InvalidOperationException (CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotAccessUnlessConnected)); }

	/// <summary>
	/// The lock file records machine, process ID and start time so the holding process can be
	/// identified. The file exists only while the handle is open.
	/// </summary>
	private IntPtr Lock(string sLockFileName)
	{
		IntPtr handle;

		Process p = Process.GetCurrentProcess();
		
		String machineName = p.MachineName;
		String processID = p.Id.ToString();
		String startTime = p.StartTime.ToString();

		String info = "MachineName: " + machineName + Environment.NewLine +
			"ProcessID: " + processID + Environment.NewLine +
			"StartTime: " + startTime + Environment.NewLine;

		// Code page 0 is the system's default ANSI code page.
		byte[] bufferToWriteInLockFile = Encoding.GetEncoding(0).GetBytes(info);
		uint numberOfBytesToWrite = (uint) bufferToWriteInLockFile.Length;

		//---------------------------------------------------------------
		// generic access right catch Lock directory
		// dwCreationDisposition == CREATE_NEW
		// dwSharMode == 0
		handle = CreateFile (
			sLockFileName,					// Lock file name
			0x40000000,						// GENERIC_WRITE
			0,								// Not Share
			IntPtr.Zero,					// Default security
			1,								// CREATE_NEW
			0x04000000,						// FILE_FLAG_DELETE_ON_CLOSE
			IntPtr.Zero);					// Template

		//-------------------------------------------------------------
		// Write into Lock File
		uint number = 0;
		NativeOverlapped ov = new NativeOverlapped();
		// A failed write or flush does not undo the lock. The handle alone holds it.
		if (handle!=mInvalidHandleValue)
			if (WriteFile (handle, bufferToWriteInLockFile, numberOfBytesToWrite, out number, ref ov) == true)
				FlushFileBuffers (handle);
		
		// Returns -1 when CREATE_NEW fails, for example when another process created the lock
		// after the Exists check. MakeConnection turns that into an exception.
		return handle;
	}

	private void MakeConnection(string name)
    {
		//----------------------------------------------------------
		// The directory must already exist; it is never created here
		if (Directory.Exists(name) == false)
            throw new InvalidOperationException (CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_DirectoryMustExistFirst, name));

		//----------------------------------------------------------
		// Lock the database by creating the lock file
		string lockFileName = name + "\\lock";

		// Fail if the lock file already exists
		if (File.Exists(lockFileName) == true)
            throw new InvalidOperationException(CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_LockFileAlreadyExists, lockFileName));

		// CREATE_NEW with no sharing is what makes the lock exclusive. The Exists check above only
		// gives a clearer message first.
		mLock = Lock (lockFileName);
		if (Unlocked() == true)
            throw new InvalidOperationException (CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotCreateLockFile, lockFileName));
	}

	private string GetFilenameFromKey( string key )
	{
		// Example: Name "C:\db" and key "42" give "C:\db\42.rec".
		string filename = mName + "\\" + key + ".rec";
		return filename;
	}

	private string GetKeyFromIndex( int index )
	{
		// Negative indexes are rejected before the keys are loaded.
		if (index < 0)
            throw new ArgumentOutOfRangeException ("index");
		string[] keys = GetKeys();
		int keyCount = keys.Length;
		if (index >= keyCount)
            throw new ArgumentOutOfRangeException ("index");
		return keys[index];
	}

	private void RecordSave( ICogRecord record, string filename )
	{
		try
		{
			CogSerializer.SaveObjectToFile(record, filename);
		}
		catch(System.Exception e)
		{
            throw new InvalidOperationException(CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotWriteRecordFile, filename) + Environment.NewLine + e.Message);
		}
	}

	private ICogRecord RecordLoad( string filename )
	{
		ICogRecord record = null;

		try
		{
			// The as cast turns a non-record object into null instead of throwing.
			record = CogSerializer.LoadObjectFromFile(filename) as ICogRecord;
		}
		catch (System.Exception e)
		{
            throw new InvalidOperationException(CogLocalizer.FormatString(typeof(CogResourceKeys), CogResourceKeys.RkDatabaseDirectory_CannotReadRecordFile, filename) + Environment.NewLine + e.Message);
		}
		return record;
	}

	/// <summary>
	/// Receives full paths. Each comparison queries the file system twice.
	/// </summary>
	private class CogCompareFileByCreationTime : IComparer
	{
		int IComparer.Compare( Object a, Object b )
		{ 
			string aStr = (string)a;
			string bStr = (string)b;
			
			// Get the creation times
			DateTime creationTimeA = new FileInfo(aStr).CreationTime;
			DateTime creationTimeB = new FileInfo(bStr).CreationTime;

			int compareResult ;

			// If the creation times are equal
			if (creationTimeA == creationTimeB)
			{
				// Compare both the files alphanumerically
				try
				{
					// Can throw when a digit run exceeds Int64 or holds non-ASCII digits that
					// Char.IsDigit accepts but Int64.Parse rejects. String.CompareTo, used as the
					// fallback, is culture-sensitive.
					compareResult = CompareAlphanumeric (aStr, bStr);
				}
				catch (System.Exception)
				{
					// fall back to ordinal if CompareAlphanumeric fails for any reason
					compareResult = aStr.CompareTo(bStr);
				}
			}
			else
			{
				// Compare the creation times
				return DateTime.Compare(creationTimeA, creationTimeB);
			}

			return compareResult;
		}

		/// <summary>
		/// Splits both strings into alternating digit and non-digit runs and compares run by run:
		/// digits by value, the rest as text. Example: "img9" sorts before "img10".
		/// </summary>
		private int CompareAlphanumeric (String s1, String s2)
		{
			if (s1 == null)
			{
				// Any null compares equal.
				return 0;
			}

			if (s2 == null)
			{
				return 0;
			}

			int thisMarker = 0;
			int thatMarker = 0;

			int thisLength = s1.Length;
			int thatLength = s2.Length;

			while ((thisMarker < thisLength) && (thatMarker < thatLength))
			{
				char thisCh = s1[thisMarker];
				char thatCh = s2[thatMarker];
			
				// Sized to the whole string because one run can span all of it.
				char[] thisChunk = new char[thisLength];
				int thisChunkLength = 0;

				char[] thatChunk = new char[thatLength];
				int thatChunkLength = 0;

				do 
				{
					thisChunk[thisChunkLength++] = thisCh;
					thisMarker++;

					if (thisMarker < thisLength)
					{
						thisCh = s1[thisMarker];
					}
					else
					{
						break;
					}
				}
				while (Char.IsDigit(thisCh) == Char.IsDigit(thisChunk[0]));

				do 
				{
					thatChunk[thatChunkLength++] = thatCh;
					thatMarker++;

					if (thatMarker < thatLength)
					{
						thatCh = s2[thatMarker];
					}
					else
					{
						break;
					}
				}
				while (Char.IsDigit(thatCh) == Char.IsDigit(thatChunk[0]));

				string thisChunkstr = new string(thisChunk, 0, thisChunkLength);
				string thatChunkstr = new string(thatChunk, 0, thatChunkLength);

				int result;
				// Runs compare numerically only when both are digits. A digit run against a letter
				// run compares as text.
				if (Char.IsDigit(thisChunk[0]) && Char.IsDigit(thatChunk[0]))
				{
					long thisNumericChunkLong = Int64.Parse(thisChunkstr);
					long thatNumericChunkLong = Int64.Parse(thatChunkstr);

					result = thisNumericChunkLong.CompareTo(thatNumericChunkLong);
				} 
				else
				{
					result = thisChunkstr.CompareTo(thatChunkstr);
				}

				if (result != 0)
				{
					return result;
				}
			}

			// Reached when all compared runs are equal, so the shorter string sorts first.
			// Example: "a01" against "a1" gives 1, putting "a1" first.
			return thisLength - thatLength;
		}
	}
}

}
