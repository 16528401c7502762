/*
 * Shared MEF export of IRuntimeDatabaseProvider whose constructor only passes its imported
 * services to the SQLite base class. Note that the base takes the register before the path
 * converter.
 */
#pragma warning disable

using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.VisionPro.Implementation
{
	[Shared]
	[Export(typeof(IRuntimeDatabaseProvider))]
	internal class RuntimeDatabaseProvider : SQLiteRuntimeDatabaseProviderBase
	{
		[ImportingConstructor]
		public RuntimeDatabaseProvider(IComponentFactory componentFactory, IEnvironmentPathConverter pathConvertor, IRegister register, IProjectLocalStorage projectLocalStorage) : base(componentFactory, register, pathConvertor, projectLocalStorage)
		{
		}
	}
}
