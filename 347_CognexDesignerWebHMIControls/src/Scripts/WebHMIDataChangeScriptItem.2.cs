/*
 * Registers a data change script item under the type name WebHMIDataChangeScriptItem, inheriting
 * all of its behavior from DataChangeScriptItem and adding three internal static helpers that
 * return the current service locator or a fixed boolean.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Scripting.Internal.Model;
using System.Runtime.CompilerServices;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.Controls.Scripts
{
	/// <summary>
	/// Data change script item for WebHMI.
	/// </summary>
	[TypeName("WebHMIDataChangeScriptItem")]
	public class WebHMIDataChangeScriptItem : DataChangeScriptItem
	{
		/// <summary>
		/// NoInlining keeps each use an actual call, so Locator.Current is read at call time and
		/// handed back untyped as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentLocator()
		{
			return Locator.Current;
		}

		/// <summary>
		/// Also never inlined, so callers get a constant result through a method call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}
	}
}
