using System;
using System.Security.Permissions;
using System.Security;

namespace Cognex.VisionPro.Database {
/// <summary>
/// CogDatabaseAddEventArgs
/// </summary>
public class CogDatabaseAddEventArgs : EventArgs
{
	/// <summary>
	/// CogDatabaseAddEventArgs
	/// </summary>
	public readonly ICogRecord Value;

	/// <summary>
	/// CogDatabaseAddEventArgs
	/// </summary>
	public CogDatabaseAddEventArgs(ICogRecord value)
	{
		// The same record reaches both Adding and Added handlers, each in its own args object.
		Value=value;
	}
}

}
