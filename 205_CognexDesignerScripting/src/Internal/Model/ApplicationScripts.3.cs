/*
 * Empty ScriptContainer subclass, named ApplicationScripts for the type system and marked for
 * automatic import.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Scripting.Internal.Model
{
	[TypeName("ApplicationScripts")]
	[AutoImport((ConflictResolution)6)]
	public class ApplicationScripts : ScriptContainer
	{
	}
}
