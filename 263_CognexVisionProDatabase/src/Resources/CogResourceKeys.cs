/*
 * String constants, each equal to its own name, that CogDatabaseDirectory passes with
 * typeof(CogResourceKeys) to CogLocalizer.GetString or FormatString to build its exception
 * messages.
 */
namespace Cognex.VisionPro.Database.Resources
{
public class CogResourceKeys
{
	public const string RkHelpFile = "RkHelpFile";
	public const string RkDatabaseDirectory_CannotSetNameWhileConnected="RkDatabaseDirectory_CannotSetNameWhileConnected";
	public const string RkDatabaseDirectory_CannotAccessUnlessConnected="RkDatabaseDirectory_CannotAccessUnlessConnected";
	public const string RkDatabaseDirectory_CannotReadMetadataFile="RkDatabaseDirectory_CannotReadMetadataFile";
	public const string RkDatabaseDirectory_CannotWriteMetadataFile="RkDatabaseDirectory_CannotWriteMetadataFile";
	public const string RkDatabaseDirectory_DirectoryMustExistFirst="RkDatabaseDirectory_DirectoryMustExistFirst";
	/// <summary>
	/// MakeConnection raises this when the lock file already exists, which refuses a second
	/// connection to the same directory.
	/// </summary>
	public const string RkDatabaseDirectory_LockFileAlreadyExists="RkDatabaseDirectory_LockFileAlreadyExists";
	public const string RkDatabaseDirectory_LockFileNotFound="RkDatabaseDirectory_LockFileNotFound";
	public const string RkDatabaseDirectory_CannotCreateLockFile="RkDatabaseDirectory_CannotCreateLockFile";
	/// <summary>
	/// Disconnect raises this when CloseHandle fails; the lock file is created delete-on-close, so
	/// closing the handle is what removes it.
	/// </summary>
	public const string RkDatabaseDirectory_CannotDeleteLockFile="RkDatabaseDirectory_CannotDeleteLockFile";
	public const string RkDatabaseDirectory_RecordFileAlreadyExists="RkDatabaseDirectory_RecordFileAlreadyExists";
	public const string RkDatabaseDirectory_RecordFileNotFound="RkDatabaseDirectory_RecordFileNotFound";
	public const string RkDatabaseDirectory_CannotDeleteRecordFile="RkDatabaseDirectory_CannotDeleteRecordFile";
	public const string RkDatabaseDirectory_CannotReadRecordFile="RkDatabaseDirectory_CannotReadRecordFile";
	public const string RkDatabaseDirectory_CannotWriteRecordFile="RkDatabaseDirectory_CannotWriteRecordFile";
	public const string RkDatabaseDirectory_CannotGetFileList="RkDatabaseDirectory_CannotGetFileList";
	/// <summary>
	/// Fetch raises this when the RecordKey inside a loaded .rec file differs from the key its
	/// filename was built from.
	/// </summary>
	public const string RkDatabaseDirectory_FilenameKeyMismatch="RkDatabaseDirectory_FilenameKeyMismatch";
}
}
