/*
 * The minimal result: a status level and a status message.
 */
namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenToolResult
  {
    TelvarenStatusLevel StatusLevel { get; }
    string StatusMessage { get; }
  }
}
