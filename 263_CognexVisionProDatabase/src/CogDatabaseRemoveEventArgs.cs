using System;
using System.Security.Permissions;
using System.Security;

namespace Cognex.VisionPro.Database {
/// <summary>
/// CogDatabaseRemoveEventArgs
/// </summary>
public class CogDatabaseRemoveEventArgs : EventArgs
{
	/// <summary>
	/// CogDatabaseRemoveEventArgs
	/// </summary>
	public readonly string Key;

	/// <summary>
	/// CogDatabaseRemoveEventArgs
	/// </summary>
	public CogDatabaseRemoveEventArgs(string key)
	{
		// Only the key is carried, because Remove never loads the record it deletes.
		Key=key;
	}
}

}
