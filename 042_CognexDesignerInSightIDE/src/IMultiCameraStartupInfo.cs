using System.Composition;
using Cognex.Designer.Core;

namespace Cognex.Designer.InSight.IDE;

/// <summary>
/// Interface that defines an object that can determine whether camera is Starfish device or not..
/// </summary>
public interface IMultiCameraStartupInfo : IStartupInfo
{
    /// <summary>
    /// Gets a value indicating whether it is a Starfish device.
    /// </summary>
    bool IsStarfish { get; }

    /// <summary>
    /// Gets a value indicating whether it is a emulated device.
    /// </summary>
    bool IsEmulator { get; }
}
