using System.Windows;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Functions;
using System.Diagnostics;
using Cognex.Designer.Core;

namespace Cognex.Designer.Windows.Internal.Functions
{
	public static class Debug
	{
		/// <summary>
		/// <para>Pauses the script when running in the designer (only if a debugger is attached).</para>
		/// </summary>
		/// <since>8.0.0</since>
		[PublishedAttribute]
		[CategoryAttribute("System.Debug")]
		public static void Break()
		{
			// Without this check, Debugger.Break could prompt to attach a debugger. With the
			// check, the call does nothing in normal runs.
			if (System.Diagnostics.Debugger.IsAttached)
			{
				System.Diagnostics.Debugger.Break();
			}
		}
	}
}
