using Cognex.Designer.IDE;
using Cognex.Designer.VisionPro.IDE;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Designer.UI.Utils;
using System.Windows;

using System.Composition;

namespace Designer.Startup
{
	/// <summary>
	/// Shared with IStartupInfo export: the composition host uses one instance for every importer.
	/// </summary>
	[Shared]
	[Export(typeof(IStartupInfo))]
	internal class ExportedStartupInfo : Cognex.Designer.VisionPro.Implementation.StartupInfo // in full: part 408's namespace StartupInfo would hide the class
	{
	}
}
