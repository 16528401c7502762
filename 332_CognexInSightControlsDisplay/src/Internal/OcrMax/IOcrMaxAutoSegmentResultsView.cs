/*
 * Lets a presenter load auto-segmentation results into a view, read or set the chosen result, and
 * enable the OK and manual-edit commands.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System.Collections.ObjectModel;
    using Cognex.InSight.Internal;

    internal interface IOcrMaxAutoSegmentResultsView
    {
        ReadOnlyCollection<SolmetorOcrMaxAutoTune.AutoSegmentResult> Results { set; }

        SolmetorOcrMaxAutoTune.AutoSegmentResult SelectedResult { get; set; }

        // Local control states.
        bool EnableOK { set; }

        bool EnableManualEdit { set; }
    }
}
