using System.Collections.Generic;
using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Controls.Display.Internal;

/// <summary>
/// Provides data handler for the <see cref="SolmetorCellTemplate"/> external data.
/// </summary>
/// <remarks>
/// Handlers are typically keeping state. They must be designed according to this framework class responsibilities.
/// 1 - <see cref="SolmetorCellTemplate.ImportExternalCellData"/>:
/// Start with <see cref="PrepareExternalData"/> call.
/// For every single <see cref="ICellTemplateExternalDataEntry"/> the importer is difetmined by
/// <see cref="SolmetorCellTemplate.ImportTypeFor"/> and <see cref="ICellTemplateExternalDataEntry.HandlerName"/> equallity.
/// Finish with <see cref="Cleanup"/> call even in case exception is thrown.
/// 2 - <see cref="SolmetorCellTemplate.ExportExternalCellData"/>:
/// Start with <see cref="PrepareExternalData"/> call.
/// Every single export entry must implement <see cref="ICellTemplateExternalDataEntry"/> where
/// <see cref="ICellTemplateExternalDataEntry.HandlerName"/> must be exactly the same as <see cref="HandlerName"/>.
/// Finish with <see cref="Cleanup"/> call even in case exception is thrown.
/// </remarks>
public interface ICellTemplateDataExporterImporter
{
    /// <summary>
    /// Gets the handler name.
    /// </summary>
    string HandlerName { get; }

    /// <summary>
    /// Is always called before export starts.
    /// </summary>
    /// <param name="inSight">Camera object for direct read and write camera.</param>
    /// <param name="cellCollection">The cell locations that are being simplified.</param>
    /// <param name="exportCollection">The collection of exported data. </param>
    void PrepareExternalData(SolmetorInSight inSight, IEnumerable<SolmetorCell> cellCollection, ICollection<ICellTemplateExternalDataEntry> exportCollection);

    /// <summary>
    /// Is always called before import data sink. Sink is called with <see cref="SolmetorCellTemplate.InSight"/> target camera write state.
    /// </summary>
    /// <param name="inSight">Camera object for direct read and write camera.</param>
    /// <param name="range">The range calculated by this handler during the <see cref="PrepareExternalData"/>.</param>
    /// <param name="entries">The entries calculated by this handler during the <see cref="PrepareExternalData"/>.</param>
    void PrepareImportData(SolmetorInSight inSight, SolmetorCellRange range, IEnumerable<ICellTemplateExternalDataEntry> entries);

    /// <summary>
    /// Cleans up the import or export. Is called when exception occurs or when the transfer is finished or canceled.
    /// </summary>
    void Cleanup();
}
