using System.Linq;

namespace Cognex.Designer.InSight
{
  /// <summary>
  /// Defines an interface to retrieve the name of the input pin on a tool block from an execution component.
  /// </summary>
   public interface IInSightToolBlockInputPinNameProvider
  {
    /// <summary>
    /// The name of the input pin.
    /// </summary>
    /// <returns>The pin name.</returns>
    string GetInputPinName();
  }
}
