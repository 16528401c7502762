using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Provides the version of the hosting application.
	/// </summary>
	[ComVisible(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	public interface ISolmetorHostVersionProvider
	{
		/// <summary>
		/// Returns the version of the hosting application.
		/// </summary>
		Cognex.InSight.Sensor.SolmetorHostVersion GetVersion();
	}
}
