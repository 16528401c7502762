/*
 * Lists the three authorization targets a log-on interface can be built for.
 */
namespace Cognex.InSight.Controls.Authorization
{
  public enum AuthorizationUIType
  {
    CognexNetworkServer,
    ISE,
    Sensor
  }
}
