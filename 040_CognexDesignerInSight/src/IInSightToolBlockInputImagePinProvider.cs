using System;

namespace Cognex.Designer.InSight
{
  /// <summary>
  /// Defines an interface to query for an input image pin on a tool block execution component.
  /// </summary>
   public interface IInSightToolBlockInputImagePinProvider
  {
    /// <summary>
    /// Name of the input pin
    /// </summary>
    /// <returns>Pin name</returns>
    string GetInputPinName();

    /// <summary>
    /// Input pin type - defines the image type (CogImage8Grey, CogImage24Color, CogImage16Default, etc.).
    /// </summary>
    /// <returns>Image type</returns>
    Type GetInputImagePinType();

    /// <summary>
    /// Create the dynamic input pin (of type GetInputImagePinType()) on the execution component.
    /// </summary>
    /// <returns>Input pin</returns>
    Cognex.Designer.Sequences.Pin CreateInputPin();

    /// <summary>
    /// Fully qualified name of input image pin - same as the pin associated with CreateInputPin().
    /// </summary>
    /// <returns>Fully qualified name of the image type</returns>
    string GetInputImagePinTypeName();

    /// <summary>
    /// Fully qualified name of output image type
    /// </summary>
    /// <returns>Fully qualified name of the image type </returns>
    string GetOutputImageTypeName();
  }
}
