/*
 * Progress callback that receives the current value and its maximum, for example 25 of 100.
 */
namespace Cognex.Telvaren.ComponentModel
{
  public delegate void TelvarenProgressHandler(int currentValue, int maxValue);
}
