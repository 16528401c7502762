using System.Reflection;
using System.Runtime.CompilerServices;

#if SHELL_ASSEMBLY // the shell's own assembly attributes; the library has its own
[assembly: AssemblyTitle("Cognex.Designer.VisionPro.Shell")]
[assembly: AssemblyVersion("1.0.0.0")]
#endif

namespace Cognex.Designer.VisionPro.Shell.Runtime
{
	/// <summary>
	/// Holds the hook that the static constructor of ShellTargetController calls before any other
	/// static setup runs.
	/// </summary>
	internal class ModuleInitializer
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}
	}
}
