/*
 * Remote-subnet dialog contract. The presenter reads the address, mask and optional custom
 * gateway, then writes back error texts and the OK state.
 */
using Cognex.InSight.Sensor;
using System.Net;

namespace Cognex.InSight.Controls.Edit.Internal
{
  public interface IAddEditRemoteSubnetView
  {
    IPAddress IPAddress { get; }

    IPAddress Mask { get; }

    IPAddress CustomGateway { get; }

    bool UseCustomGateway { get; }

    string IPError { set; }

    string MaskError { set; }

    string CustomGatewayError { set; }

    bool OKEnabled { set; }
  }
}
