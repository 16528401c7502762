using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Represents the method that handles the OnUpdateOutputs event.
	/// </summary>
	[ComVisible(false)]
	public delegate void ArgStringEventHandler(object sender, ArgStringEventArgs e);
}
