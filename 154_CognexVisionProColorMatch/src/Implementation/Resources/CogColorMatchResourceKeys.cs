/*
 * Exposes public static strings, each holding its own field name as its value.
 */
using System;
namespace Cognex.VisionPro.ColorMatch.Implementation.Resources
{
  public class CogColorMatchResourceKeys
  {
    public static System.String RkHelpFile = "RkHelpFile";
    public static System.String RkColorMatchNoSelectedColors = "RkColorMatchNoSelectedColors";
  }
}
