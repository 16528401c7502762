/*
 * Gives an object a settable OPC tag name.
 */
namespace Cognex.Telvaren.ComponentModel
{

  public interface ITelvarenOpcTag
  {
    string OpcTagName { get; set; }
  }
}
