/*
 * Image quality on a scale from 0 to 100, with Medium at 50.
 */
namespace Cognex.Telvaren.ComponentModel
{
  public enum TelvarenImageQuality
  {
    Lowest = 0,
    Medium = 50,
    Highest = 100,
  }
}
