using System;
using System.Security.Permissions;
using System.Security;

namespace Cognex.VisionPro.Database {
/// <summary>
/// CogDatabaseReplaceEventArgs
/// </summary>
public class CogDatabaseReplaceEventArgs : EventArgs
{
	/// <summary>
	/// CogDatabaseReplaceEventArgs
	/// </summary>
	public readonly ICogRecord Value;

	/// <summary>
	/// CogDatabaseReplaceEventArgs
	/// </summary>
	public CogDatabaseReplaceEventArgs(ICogRecord value)
	{
		// Holds the new record. During Replacing, the file on disk still holds the old one.
		Value=value;
	}
}

}
