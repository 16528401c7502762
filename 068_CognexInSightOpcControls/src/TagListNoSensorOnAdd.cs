using System.Diagnostics;		// for conditional code
using System.Windows.Forms;
using Cognex.InSight.Net;
using Cognex.InSight.Sensor;
using Cognex.InSight.Opc.Server;
using Cognex.InSight.Opc.Controls.Resources;

// there are instances where we check messages in the catch statement and throw new exceptions
#pragma warning disable 1574

namespace Cognex.InSight.Opc.Controls
{
	/// <summary>
	/// Handle the event happening in the tags list
	/// some of them are internal and some of them should be declared as public
	/// </summary>
	public delegate void				AvailableTagListNoSensorOnAddEventHandler(object sender, AvailableTagListNoSensorOnAddEventArgs e);
	/// <summary>
	/// Signature for the event raised when tags are copied.
	/// </summary>
	public delegate void				CopyTagsEventHandler(object sender, CopyTagsEventArgs e);

}
