using System;
using System.Collections;
using System.Collections.Generic;

namespace Cognex.VisionPro.Database 
{


	/// <summary>
	/// Handler for events raised when a record is added to the record set.
	/// </summary>
	public delegate void CogDatabaseAddEventHandler(object sender, CogDatabaseAddEventArgs e);

	/// <summary>
	/// Handler for events raised when a record is removed from the record set.
	/// </summary>
	public delegate void CogDatabaseRemoveEventHandler(object sender, CogDatabaseRemoveEventArgs e);

	/// <summary>
	/// Handler for events raised when a record is replaced in the record set.
	/// </summary>
	public delegate void CogDatabaseReplaceEventHandler(object sender, CogDatabaseReplaceEventArgs e);

	/// <summary>
	/// Interface to the VisionPro database object.
	/// </summary>
	public interface ICogDatabase: IEnumerable<ICogRecord>
	{
        /// <summary>
        /// In CogDatabaseDirectory, each before event fires after validation but ahead of the disk
        /// change, so a throwing handler leaves the store unchanged.
        /// </summary>
        event EventHandler Clearing;
		event EventHandler Cleared;
		event CogDatabaseAddEventHandler Adding;
		event CogDatabaseAddEventHandler Added;
		event CogDatabaseRemoveEventHandler Removing;
		event CogDatabaseRemoveEventHandler Removed;
		event CogDatabaseReplaceEventHandler Replacing;
		event CogDatabaseReplaceEventHandler Replaced;

		string Name { get; set; }

		string Metadata { get; set; }

		bool Connected { get; }

		void Connect();

		void Disconnect();

		int GetCount();

		string[] GetKeys();

		void Add( ICogRecord record );

		void Remove( string key );

		/// <summary>
		/// The index is a position in GetKeys order, from 0 to GetCount()-1.
		/// </summary>
		void Remove( int index );

		ICogRecord Fetch( string key );

		ICogRecord Fetch( int index );

		void Replace( ICogRecord record );
		
		void Clear();
	}
}
