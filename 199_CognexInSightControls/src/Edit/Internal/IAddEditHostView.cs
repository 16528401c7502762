/*
 * View contract for a dialog that adds or edits one host entry. It holds the name, IP address,
 * auto-resolve flag, icon type with its preview, per-field error texts and a write-only OK toggle.
 */
using Cognex.InSight.Sensor;
using System.Drawing;
using System.Net;

namespace Cognex.InSight.Controls.Edit.Internal
{
  public interface IAddEditHostView
  {
    string HostName { get; set; }

    IPAddress IPAddress { get; set; }

    bool AutoResolve { get; set; }

    SolmetorSensorIconType IconType { get; set; }

    Image IconPreview { get; set; }

    string HostIPAddressErrorInfo { get; set; }

    string HostNameErrorInfo { get; set; }

    bool OKEnabled { set; }
  }
}
