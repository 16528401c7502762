using Cognex.Designer.VisionPro.Common;

namespace Cognex.Designer.VisionPro.Implementation
{
	/// <summary>
	/// An implementation of IRuntimeDatabaseProvider that can connect to multiple sqlite databases
	/// </summary>
	/// <seealso cref="SQLiteRuntimeDatabaseProviderBase"/>
	[System.Composition.Shared]
	[System.Composition.Export(typeof(Cognex.Designer.VisionPro.Interfaces.IRuntimeDatabaseProvider))]
	internal class RuntimeDatabaseProvider : SQLiteRuntimeDatabaseProviderBase
	{
	}
}
