namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System.Drawing;

    /// <summary>
    /// Display the trained data for a record and its current segmentation results.
    /// </summary>
    internal interface IOcrMaxAutoTuneRecordView
    {
        // Thumbnail image and text
        bool WaitCursor { set; }

        /// <summary>
        /// Image of the segmentation made with the current settings, shown next to the trained one
        /// for comparison.
        /// </summary>
        Image CurrentSegmentationResults { set; }

        Image TrainedSegmentationResults { set; }

        /// <summary>
        /// When isEnabled is false, errorMessage tells the user why the selected record cannot be
        /// updated.
        /// </summary>
        void AllowUpdateToSelectedRecord(bool isEnabled, string errorMessage);
    }
}
