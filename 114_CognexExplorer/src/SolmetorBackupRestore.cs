#region Namespaces

using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security;
using Cognex.Explorer.ServiceModel;

#endregion

namespace Cognex.Explorer
{
	/// <summary>
	/// Exception used in backing up InSight settings.
	/// </summary>
	public class SolmetorSensorBackupException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the SolmetorSensorBackupException class.
		/// </summary>
		public SolmetorSensorBackupException() : base() { }

		/// <summary>
		///  Initializes a new instance of the SolmetorSensorBackupException class with the specified message.
		/// </summary> 
		/// <param name="msg">A message describing the exception</param>
		public SolmetorSensorBackupException(string msg) : base(msg) { }

		/// <summary>
		///  Initializes a new instance of the SolmetorSensorBackupException class with the specified message.
		/// </summary> 
		/// <param name="msg">A message describing the exception</param>
		/// <param name="inner">The exception that is the cause of the current exception. </param>
		public SolmetorSensorBackupException(string msg, Exception inner) : base(msg, inner) { }
	}

	/// <summary>
	/// Exception used in restoring InSight settings.
	/// </summary>
	public class SolmetorSensorRestoreException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the SolmetorSensorRestoreException class.
		/// </summary>
		public SolmetorSensorRestoreException() : base() { }

		/// <summary>
		/// Initializes a new instance of the SolmetorSensorRestoreException class.
		/// </summary>
		/// <param name="msg">A message describing the exception</param>
		public SolmetorSensorRestoreException(string msg) : base(msg) { }

		/// <summary>
		/// Initializes a new instance of the SolmetorSensorRestoreException class with the specified message.
		/// </summary>
		/// <param name="msg">A message describing the exception</param>
		/// <param name="inner">The exception that is the cause of the current exception. </param>
		public SolmetorSensorRestoreException(string msg, Exception inner) : base(msg, inner) { }
	}

	/// <summary>
	/// Exception used in creating reports of an InSight's settings.
	/// </summary>
	public class SolmetorSensorCreateReportException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the SolmetorSensorCreateReportException class.
		/// </summary>
		public SolmetorSensorCreateReportException() : base() { }

		/// <summary>
		/// Initializes a new instance of the SolmetorSensorCreateReportException class.
		/// </summary>
		/// <param name="msg">A message describing the exception</param>
		public SolmetorSensorCreateReportException(string msg) : base(msg) { }

		/// <summary>
		/// Initializes a new instance of the SolmetorSensorCreateReportException class.
		/// </summary>
		/// <param name="msg">A message describing the exception</param>
		/// <param name="inner">The exception that is the cause of the current exception. </param>
		public SolmetorSensorCreateReportException(string msg, Exception inner) : base(msg, inner) { }
	}

	/// <summary>
	/// Exception used in firware updates.
	/// </summary>
	public class SolmetorSensorUpdateException : Exception
	{
		/// <summary>
		/// Only the (msg, fupKeyRequired) constructor sets this; every other constructor leaves it
		/// false.
		/// </summary>
		private readonly bool mFupKeyRequired;

		public SolmetorSensorUpdateException() : base() { }
		public SolmetorSensorUpdateException(string msg) : base(msg) { }
		/// <summary>
		/// Lets the thrower tell the caller that the update failed for want of a key, apart from
		/// the message text.
		/// </summary>
		public SolmetorSensorUpdateException(string msg, bool fupKeyRequired) : base(msg) { mFupKeyRequired = fupKeyRequired; }
		public SolmetorSensorUpdateException(string msg, Exception inner) : base(msg, inner) { }

		public bool FupKeyRequired
		{
			get { return mFupKeyRequired; }
		}
	}

	/// <summary>
	/// Result types of backup and restore operations.
	/// </summary>
	public enum SolmetorBackupRestoreResultType
	{
		/// <summary>
		/// None is zero and so the default for an unset field; Unspecified is a separate, explicit
		/// result.
		/// </summary>
		None,
		Unspecified,
		SensorIsOnline,
		SdCardNotFound,
		InsufficientSpace,
		DirectoryNotFound,
		AccessDenied,
		LogFailed,
		SdCardNotFormatted,
		CantMakeBackupDir,
		OutOfMemory,
		/// <summary>
		/// Member values are implicit and depend on position, so insert new entries only at the end
		/// if values are stored or compared as integers.
		/// </summary>
		FileListDeleteCopy
	};
}
