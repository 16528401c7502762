using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal.OcrMax;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Registers each function's own property sheet with SolmetorFunction.AddEditDialog, the table
    /// PropertySheetBase.Initialize reads (through SolmetorFunction.EditDialog) before it falls back to
    /// the generic PropertySheet. Only dialogs whose own code names their function plainly are listed:
    /// - OCRMax: OcrMaxDialog ("Settings dialog for an OCRMax property-sheet expression"; its OcrMax
    ///   constant "OCRMax" is the function FieldingControl looks up to edit its arguments).
    /// - FormatOutputBuffer: FormatOutputBufferDialog (binds its cells box to argument 2 of the
    ///   function table's "FormatOutputBuffer").
    /// FormatStringDialog ("FormatString") and CalibrateGridDialog ("CalibrateGrid") name theirs too
    /// but are not built yet. The other sheets of the display name no function in their own code
    /// (Caliper, Polygon, Composite, ColorMatch, ColorExtract and BeadInspect edit dialogs) and
    /// stay unregistered.
    /// </summary>
    internal static class PropertySheetEditDialogs
    {
        /// <summary>
        /// Associates each function name above with its dialog type.
        /// </summary>
        internal static void Register()
        {
            SolmetorFunction.AddEditDialog(OcrMaxDialog.OcrMax, typeof(OcrMaxDialog));
            SolmetorFunction.AddEditDialog("FormatOutputBuffer", typeof(FormatOutputBufferDialog));
        }
    }
}
