namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Internal;

    /// <summary>
    /// Interface for the AutoTune Records list.
    /// 
    /// The Record view is implemented as a child window
    /// managed by the main AutoTune form. The Auto Tune
    /// model must be associated with an InSight (at the very least, it needs the id)
    /// so calls to InSight can simply go through the model.
    /// </summary>
    internal interface IOcrMaxAutoTuneRecordsView
    {
        // Form properties
        bool InvokeRequired { get; }

        /// <summary>
        /// Queues work on the view's UI thread; use it whenever InvokeRequired is true.
        /// </summary>
        IAsyncResult BeginInvoke(Delegate method);

        SolmetorDialogResult ShowMessageBox(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons);

        bool WaitCursor { set; }

        void ShowExclusiveDialog(Form dialog);

        // Main Data available to the pertinent child windows tasked with
        // train and extract.
        void ClearAutoTuneRecords();

        /// <summary>
        /// Adds one row; ID is the key used later to identify the record, while name is only for
        /// display.
        /// </summary>
        void AddAutoTuneRecord(int ID, string name, string trainText, bool recordVerified, bool charactersVerified);

        /// <summary>
        /// Call this after adding the records so that the column widths fit the contents.
        /// </summary>
        void AutoSizeColumns();

        // Local control states.
        bool DeleteRecordEnabled { set; }

        /// <summary>
        /// Viewing and deleting a record both need a selected record.
        /// </summary>
        bool ViewRecordEnabled { set; }
    }
}
