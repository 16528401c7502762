using System;
using System.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// This interface provides access to the metadata about a System Type that can be used to create an ITelvarenSystem for an actual system.
  /// 
  /// This interface contains a human readable name for the system type, information about how the system type stores and converts its
  /// <see cref="ITelvarenSystemInformation">ConnectionSettings</see> to and from a string (usually IP address), and an icon or bitmap to represent
  /// the system.
  /// </summary>
  public interface ITelvarenSystemTypeInformation : ITelvarenNamedItem
  {
    // Support for the pattern of exposing connection details
    string AddressToDisplayString(string address);
    /// <summary>
    /// Inverse of AddressToDisplayString: a string that method produced should map back to the same
    /// address.
    /// </summary>
    string DisplayStringToAddress(string name);

    // A method for rendering the system type's icon
    ITelvarenImage GetSystemIcon(TelvarenVector2F desiredSize, TelvarenPixelFormat desiredFormat);

    // A method for rendering the system type's bitmap at a desired size
    Bitmap GetSystemBitmap(TelvarenVector2 desiredSize);

    /// <summary>
    /// Lets callers show emulated systems apart from real devices.
    /// </summary>
    bool IsEmulator { get; }
  }
}
