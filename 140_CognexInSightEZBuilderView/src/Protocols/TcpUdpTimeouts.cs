/*
 * Holds the allowed TCP/UDP timeout range, 100 to 15000, and clamps values into it.
 */
namespace Cognex.InSight.EZBuilderView.Protocols {
  using Cognex.InSight;

  internal static class TcpUdpTimeouts
  {
    public const int MinTimeout = 100;
    public const int MaxTimeout = 15000;

    public static int Clamp(int value)
    {
      return SolmetorMath.Clamp(value, MinTimeout, MaxTimeout);
    }
  }
}
