/*
 * A component that describes a creatable class, with one ITelvarenArgumentInfo for each creation
 * argument.
 */
namespace Cognex.Telvaren.ComponentModel
{

  public interface ITelvarenComponentClassInfo : ITelvarenComponent
  {
    ITelvarenArgumentInfo[] CreationArguments
    {
      get;
    }
  }
}
