using System.IO;

namespace Cognex.InSight.Controls.Display.Internal;

/// <summary>
/// Provides external data entry for the <see cref="SolmetorCellTemplate"/>.
/// </summary>
public interface ICellTemplateExternalDataEntry
{
    /// <summary>
    /// Gets the handler name.
    /// </summary>
    /// <remarks>
    /// It is a responsibility of <see cref="SolmetorCellTemplate"/> creator to pass the corect handler and entry pair
    /// for importing or exporting.
    /// </remarks>
    string HandlerName { get; }

    /// <summary>
    /// Gets the entry name.
    /// </summary>
    /// <remarks>
    /// The entry name is coming the VisionPro Inspection Explorer documen from handler.
    /// </remarks>
    string Name { get; }

    /// <summary>
    /// Opens the entry stream.
    /// </summary>
    /// <returns>Entry stream.</returns>
    Stream OpenStream();
}
