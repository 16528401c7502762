namespace Cognex.InSight.Controls.Display
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;

    using Cognex.InSight;
    using Cognex.InSight.Controls.Display.Resources;
    using Cognex.Explorer;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Ftp;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;
    using FileDialog = Cognex.InSight.Controls.FileDialog;

    /// <summary>
    /// This class extends <see cref="SolmetorInSightDisplayView"/> with the behavior associated
    /// with in-sight connection. Download, upload and knowledge of job states are involved.
    /// </summary>
    public sealed partial class SolmetorInSightDisplayEdit : Internal.DynamicValueComputed, Internal.ISolmetorInSightDisplayEdit
    {
        /// <summary>
        /// What to do when the save image as dialog closes.
        /// </summary>
        /// <param name="sender">The FileDialog that sent the closing event.</param>
        /// <param name="e">The event argumenents.</param>
        private void SaveImageAsDialog_Closing(object sender, CancelEventArgs e)
        {
            var dlg = (FileDialog)sender;
            // Only an OK close with a name saves anything. A cancel just lets the dialog close.
            if (dlg.DialogResult == DialogResult.OK && dlg.FileName != null)
            {
                try
                {
                    if (dlg.FileName.StartsWith("ftp://", StringComparison.Ordinal))
                    {
                        if (mDisplay.ReadOnly)
                        {
                            // Save file locally first simular to file -> save local 
                            string tempfile = System.IO.Path.GetTempPath() + "RQImage.bmp";
                            mDisplay.ResultsInternal.Image.Save(tempfile);

                            string hostPortAndPath = dlg.FileName.Substring(6);
                            int endOfHostAndPort = hostPortAndPath.IndexOf('/');
                            // With no '/' after the host there is no target path, so nothing is
                            // sent and the temp copy stays on disk without any message to the
                            // user.
                            if (endOfHostAndPort != -1)
                            {
                                string hostAndPort = hostPortAndPath.Substring(0, endOfHostAndPort);
                                string filePath = hostPortAndPath.Substring(endOfHostAndPort + 1);
                                using (SolmetorFtpClient ftpClient = new SolmetorFtpClient())
                                {
                                    ftpClient.UsePasswordEncryption = this.InSight.AdvancedCapabilities.ImprovedEncryptionSupported;
                                    // The host may be a literal address or a host name; one that
                                    // does not resolve throws SolmetorNetworkException, which the
                                    // catch below handles. A single ":port" after it selects the
                                    // port; otherwise the port comes from mDisplay.FtpPort.
                                    int portSeparator = hostAndPort.IndexOf(':');
                                    bool hasPort = portSeparator != -1 && portSeparator == hostAndPort.LastIndexOf(':');
                                    string host = hasPort ? hostAndPort.Substring(0, portSeparator) : hostAndPort;
                                    int port = hasPort ? int.Parse(hostAndPort.Substring(portSeparator + 1), CultureInfo.InvariantCulture) : mDisplay.FtpPort;
                                    ftpClient.Connect(host, this.InSight.Username, this.InSight.Password, port);
                                    ftpClient.SendFileToInSight(tempfile, filePath);
                                    ftpClient.Disconnect();
                                }
                            }
                        }
                        else
                        {
                            IspClient.SendFileSave(dlg.FileName, this.InSight.Username, this.InSight.Password);
                        }
                    }
                    else
                    {
                        // The lowercased name is used only for the extension test. The read-only
                        // local save and the sensor fetch below keep the name exactly as
                        // the user typed it.
                        string fileName = dlg.FileName.ToLower(CultureInfo.CurrentCulture);
                        if (mDisplay.ReadOnly)
                        {
                            mDisplay.ResultsInternal.Image.Save(dlg.FileName);
                        }
                        else if (fileName.EndsWith(".jpg", StringComparison.Ordinal))
                        {
                            // Only a ".jpg" extension asks the sensor for its JPEG image. Any
                            // other extension, ".jpeg" included, receives the bitmap.
                            InSight.File.GetFileFromInSight(dlg.FileName, "image.jpg");
                        }
                        else
                        {
                            InSight.File.GetFileFromInSight(dlg.FileName, "image.bmp");
                        }
                    }
                }
                catch (SolmetorException ex)
                {
                    SolmetorMessageBox.Show(ex.Message, InSightDisplay.InSightDisplayUnableToCompleteActionCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                    // Cancelling the close keeps the dialog open after a failure so the user can
                    // pick another target.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Asks where to save the displayed image; SaveImageAsDialog_Closing saves it.
        /// </summary>
        private void DoSaveImageAs()
        {
            FileDialog dlg = new FileDialog(FileDialogDeviceEnumerator, FileDialogCurrentDevice, FileDialogJobServer, this.InSight.Sensor.ProcessorConstants.MaxFileNameLength)
            {
                Filter = InSightDisplay.DisplayEditOpenImageFilter
            };
            dlg.SetSaveFileMode(CurrentHostNameString());
            dlg.Closing += SaveImageAsDialog_Closing;
            mDisplay.Controller.OpenDialog(dlg);
        }

        /// <summary>
        /// Gets an action delegate that saves the current job to the active job file
        /// if there is one and saves it to a new file if there is none.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.S | Keys.Control)]
        [SolmetorShortcutAttribute(Keys.F12 | Keys.Shift)]
        [NotInDialogMode()]
        public SolmetorAction SaveJob
        {
            get { return _SaveJob; }
        }

        /// <summary>
        /// Saves the current job to the active job file
        /// if there is one and saves it to a new file if there is none.
        /// </summary>
        private void DoSaveJob()
        {
            SaveJobExecute(false);
        }

        /// <summary>
        /// Saves the current job to the active job file
        /// if there is one and saves it to a new file if there is none then restarts the sensor.
        /// </summary>
        private void DoSaveJobThenRestart()
        {
            SaveJobExecute(true);
        }

        /// <summary>
        /// Saves the current job to the active job file
        /// if there is one and saves it to a new file if there is none.
        /// </summary>
        /// <param name="restartAfterClose"></param>
        private void SaveJobExecute(bool restartAfterClose)
        {
            mController.ClearCutCopy();

            string currentHost = CurrentHostNameString();
            string fileName = this.InSight.JobInfo.ActiveJobFile;
            // An empty ActiveJobFile means the job was never saved, so the user has to name it.
            // The restart flag only selects which closing handler is attached, so restarting waits
            // until that dialog closes.
            if (fileName.Length == 0)
            {
                FileDialog dlg = new FileDialog(FileDialogDeviceEnumerator, FileDialogCurrentDevice, FileDialogJobServer, this.InSight.Sensor.ProcessorConstants.MaxFileNameLength)
                {
                    Filter = InSightDisplay.DisplayEditOpenJobFilter
                };
                SolmetorInSightJobEncryption encryptionScheme;
                // The encryption choice is offered only when the sensor reports encryption in use
                // and the sensor supports job encryption. The scheme is still passed to the dialog
                // either way.
                dlg.ShowJobEncryption = this.InSight.GetInternalIsp().EncryptionInUse(out encryptionScheme) && this.InSight.Sensor.JobEncryptionSupported;
                dlg.JobEncryption = encryptionScheme;
                dlg.SetSaveFileMode(currentHost);
                if (restartAfterClose)
                {
                    dlg.FormClosing += RestartWhenSaveDialogCloses;
                }
                else
                {
                    dlg.FormClosing += SaveJobDialog_Closing;
                }
                mDisplay.Controller.OpenDialog(dlg);
            }
            else if (File.Exists(fileName))
            {
                try
                {
                    // A local save does not subscribe to SaveCompleted, so EndSave is called here
                    // once the save returns. The catch ends the save itself so the wait cursor and
                    // the in-progress flag do not stay set.
                    BeginSave(false);
                    InSight.File.SaveJobFileLocally(fileName);
                    EndSave(new SolmetorSaveCompletedEventArgs(true));
                }
                catch (Exception ex)
                {
                    EndSave(new SolmetorSaveCompletedEventArgs(false));
                    SolmetorMessageBox.Show(ex.Message, InSightDisplay.InSightDisplayUnableToCompleteActionCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                }
            }
            else
            {
                try
                {
                    BeginSave();
                    InSight.File.SaveJobFile(fileName, IsFileOnJobServer(fileName));
                }
                catch (Exception ex)
                {
                    EndSave(new SolmetorSaveCompletedEventArgs(false));
                    SolmetorMessageBox.Show(ex.Message, InSightDisplay.InSightDisplayUnableToCompleteActionCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                }
            }
        }

        /// <summary>
        /// Checks to see if the filename is on the job server or not.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>True if it is on the job server.</returns>
        private bool IsFileOnJobServer(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }

            IFileNode jobServerNode = FileDialogJobServer;
            if (jobServerNode == null)
            {
                return false;
            }

            // A name counts as on the job server when the server node's path followed by "/"
            // appears anywhere in it, not only at the start.
            return (filename.IndexOf(jobServerNode.Path + "/") >= 0);
        }

        #region Save Job Events

        /// <summary>
        /// This event occurs when job save is initiated.
        /// </summary>
        /// <remarks>
        /// You may use the event to inform user that save is taking place to
        /// inhibit other operations until save completes.  Monitor the <see cref="JobSaveCompleted"/>
        /// event for notification of job save completion.
        /// </remarks>
        public event EventHandler JobSaving;

        /// <summary>
        /// This event occurs when job save completes with or without errors.
        /// </summary>
        public event EventHandler<SolmetorSaveCompletedEventArgs> JobSaveCompleted;

        /// <summary>
        /// A remote save stays open until the sensor raises SaveCompleted. A local save (remote =
        /// false) does not subscribe, so the caller has to call EndSave itself. The handler is
        /// attached before the save call so a fast completion is not missed.
        /// </summary>
        private void BeginSave(bool remote = true)
        {
            if (remote)
            {
                InSight.SaveCompleted += this.InSight_SaveCompleted;
                mSaveInProgress = true;
                // Update() repaints straight away so the in-progress state shows before the call
                // that may block.
                this.Update();
            }

            mDisplay.ShowWaitCursor = true;
            var jobSaving = JobSaving;
            if (jobSaving != null)
            {
                jobSaving(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This can run from the SaveCompleted event or from a failure path. Removing a handler
        /// that was never added does nothing in .NET, so this is safe to call after a local save
        /// too.
        /// </summary>
        private void EndSave(SolmetorSaveCompletedEventArgs saveCompletedArgs)
        {
            // Unsubscribing first means each save receives a single completion notice.
            InSight.SaveCompleted -= this.InSight_SaveCompleted;
            mDisplay.ShowWaitCursor = false;
            mSaveInProgress = false;
            this.Update();

            // The handler is copied to a local before the null check, so a subscriber removed
            // between the check and the call does not cause a null call.
            var jobSaveCompleted = JobSaveCompleted;
            if (jobSaveCompleted != null)
            {
                jobSaveCompleted(this, saveCompletedArgs);
            }
        }

        private void InSight_SaveCompleted(object sender, SolmetorSaveCompletedEventArgs e)
        {
            EndSave(e);
        }

        #endregion

        /// <summary>
        /// What to do when the save job as dialog closes.
        /// </summary>
        /// <param name="sender">The FileDialog that sent the closing event.</param>
        /// <param name="e">The event argumenents.</param>
        private void SaveJobDialog_Closing(object sender, CancelEventArgs e)
        {
            FileDialog dlg = sender as FileDialog;
            if (dlg != null)
            {
                // Each handler detaches itself so one dialog instance never runs the save twice.
                dlg.FormClosing -= SaveJobDialog_Closing;
            }

            HandleJobSaveDialogClosing(dlg, false);
        }

        /// <summary>
        /// What to do when the save job as dialog closes.  Finishes up by restarting sensor.
        /// </summary>
        /// <param name="sender">The FileDialog that sent the closing event.</param>
        /// <param name="e">The event argumenents.</param>
        private void RestartWhenSaveDialogCloses(object sender, CancelEventArgs e)
        {
            FileDialog dlg = sender as FileDialog;
            if (dlg != null)
            {
                dlg.FormClosing -= RestartWhenSaveDialogCloses;
            }

            // The sensor restarts only when this returns true. That happens when the dialog was
            // cancelled, had no name, or the save failed. It does not happen after a successful
            // save.
            if (HandleJobSaveDialogClosing(dlg, false))
            {
                this.RestartSensor();
            }
        }

        /// <summary>
        /// Gets an action delegate that saves the current job to a job.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.F12)]
        [NotInDialogMode()]
        public SolmetorAction SaveJobAs
        {
            get { return _SaveJobAs; }
        }

        /// <summary>
        /// Saves the current job to a job.
        /// </summary>
        private void DoSaveJobAs()
        {
            mController.ClearCutCopy();

            string currentHost = CurrentHostNameString();
            FileDialog dlg = new FileDialog(FileDialogDeviceEnumerator, FileDialogCurrentDevice, FileDialogJobServer, this.InSight.Sensor.ProcessorConstants.MaxFileNameLength)
            {
                Filter = InSightDisplay.DisplayEditOpenJobFilter
            };
            dlg.SetSaveFileMode(currentHost);
            SolmetorInSightJobEncryption encryptionScheme;
            dlg.ShowJobEncryption = this.InSight.GetInternalIsp().EncryptionInUse(out encryptionScheme) && this.InSight.Sensor.JobEncryptionSupported;
            dlg.JobEncryption = encryptionScheme;

            dlg.FormClosing += SaveJobAsDialog_Closing;
            mDisplay.Controller.OpenDialog(dlg);
        }

        /// <summary>
        /// Handle the save from the save dialogs closing. 
        /// </summary>
        /// <param name="dlg">The FileDialog that just closed.</param>
        /// <param name="saveAs">True if it was a save as or false if it was a simply save job.</param>
        /// <returns>true if it was an error and the user should be warned.</returns>
        private bool HandleJobSaveDialogClosing(FileDialog dlg, bool saveAs)
        {
            bool result = false;
            string filename = dlg?.FileName;
            // With a null dlg, the null-conditional returns null, which is not equal to OK, so the
            // method leaves before dlg is used.
            if (dlg?.DialogResult != DialogResult.OK || string.IsNullOrEmpty(filename))
            {
                result = true;
                return result;
            }

            try
            {
                try
                {
                    // Setting the encryption can throw on sensors without it. The exception is
                    // only logged so the save still goes ahead unencrypted.
                    if (dlg.ShowJobEncryption)
                    {
                        SolmetorInSightJobEncryption encryptionScheme = dlg.JobEncryption;
                        InSight.GetInternalIsp().JobEncryption = encryptionScheme;
                    }
                }
                catch (Exception ex)
                {
                    Cognex.Common.ExceptionHelper.LogAndDebug(ex);

                    // Swallow the exception because this version of the sensor doesn't support encryption.
                }

                mDisplay.Focus();
                if (filename.StartsWith("ftp://", StringComparison.Ordinal))
                {
                    BeginSave();
                    InSight.File.SaveJobFile(filename, dlg.IsCurrentNodeOnJobServer);
                }
                else
                {
                    BeginSave(false);
                    InSight.File.SaveJobFileLocally(filename);
                    EndSave(new SolmetorSaveCompletedEventArgs(true));
                }
            }
            catch (Exception ex)
            {
                EndSave(new SolmetorSaveCompletedEventArgs(false));
                // The warning is owned by the closing dialog so it shows above that dialog.
                SolmetorMessageBox.Show(dlg, ex.Message, InSightDisplay.InSightDisplayUnableToCompleteActionCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// What to do when the save job as dialog closes.
        /// </summary>
        /// <param name="sender">The FileDialog that sent the closing event.</param>
        /// <param name="e">The event argumenents.</param>
        private void SaveJobAsDialog_Closing(object sender, FormClosingEventArgs e)
        {
            FileDialog dlg = sender as FileDialog;
            if (dlg != null)
            {
                dlg.FormClosing -= SaveJobAsDialog_Closing;
            }

            HandleJobSaveDialogClosing(dlg, true);
        }

        /// <summary>
        /// Gets an action delegate that selects the current column.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.Space | Keys.Control)]
        public SolmetorAction SelectColumn
        {
            get { return _SelectColumn; }
        }

        /// <summary>
        /// Selects the current column.
        /// </summary>
        private void DoSelectColumn()
        {
            // When the current cell sits at the left edge of the selection, the far end is the
            // last column. Otherwise the far end is the first column. The far end is the one that
            // gets selected, which extends or shrinks the selection from the anchor.
            if (mController.InteractiveCurrentCell.Column == mController.InteractiveSelectedRange.Column)
            {
                mController.SelectColumn(mController.InteractiveSelectedRange.LastColumn, true);
            }
            else
            {
                mController.SelectColumn(mController.InteractiveSelectedRange.Column, true);
            }
        }

        /// <summary>
        /// Gets an action delegate that selects cells downward from the current cell.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.Space | Keys.Shift | Keys.Back)]
        public SolmetorAction SelectDown
        {
            get { return _SelectDown; }
        }

        /// <summary>
        /// Selects cells downward from the current cell.
        /// </summary>
        private void DoSelectDown()
        {
            int newRow;
            // The moving end of the selection is the edge away from the current cell. It moves one
            // visible row down, counted in non-hidden rows so hidden rows are skipped, and it is
            // clamped to the last visible row. For example, with visible rows [2,3,7] and the end
            // at row 3 (index 1), the end moves to index 2, which is row 7.
            if (mController.InteractiveCurrentCell.Row == mController.InteractiveSelectedRange.Row)
            {
                newRow = mController.mSheet.NonHiddenToCellRow(Math.Min(mController.mSheet.CellToNonHiddenRow(mController.InteractiveSelectedRange.LastRow) + 1, mController.NonHiddenRows.Length - 1));
            }
            else
            {
                newRow = mController.mSheet.NonHiddenToCellRow(Math.Min(mController.mSheet.CellToNonHiddenRow(mController.InteractiveSelectedRange.Row) + 1, mController.NonHiddenRows.Length - 1));
            }

            mController.SelectRowCells(newRow);
            mController.EnsureRowIsVisible(newRow);
        }

        /// <summary>
        /// Gets an action delegate that selects cells left from the current cell.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.Space | Keys.Shift | Keys.LButton | Keys.MButton)]
        public SolmetorAction SelectLeft
        {
            get { return _SelectLeft; }
        }

        /// <summary>
        /// Selects cells left from the current cell.
        /// </summary>
        private void DoSelectLeft()
        {
            int newColumn;
            // The moving column edge steps one visible column left and clamps at visible index 0,
            // so it never goes past the first column.
            if (mController.InteractiveCurrentCell.Column == mController.InteractiveSelectedRange.Column)
            {
                newColumn = mController.mSheet.NonHiddenToCellColumn(Math.Max(mController.mSheet.CellToNonHiddenColumn(mController.InteractiveSelectedRange.LastColumn) - 1, 0));
            }
            else
            {
                newColumn = mController.mSheet.NonHiddenToCellColumn(Math.Max(mController.mSheet.CellToNonHiddenColumn(mController.InteractiveSelectedRange.Column) - 1, 0));
            }

            mController.SelectColumnCells(newColumn);
            mController.EnsureColumnIsVisible(newColumn);
        }

        /// <summary>
        /// Gets an action delegate that selects cells downward from the current cell by the number
        /// of rows currently visible on the display.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.Space | Keys.Shift | Keys.RButton)]
        public SolmetorAction SelectPageDown
        {
            get { return _SelectPageDown; }
        }

        /// <summary>
        /// Selects cells downward from the current cell by the number
        /// of rows currently visible on the display.
        /// </summary>
        private void DoSelectPageDown()
        {
            // The last row moves down by one screenful of visible rows and is clamped to the final
            // visible row. For example, at visible index 5 with 20 rows on screen and 22 visible
            // rows in total, it goes to min(25, 21) = 21.
            int newRow = mController.mSheet.NonHiddenToCellRow(Math.Min(mController.mSheet.CellToNonHiddenRow(mController.InteractiveSelectedRange.LastRow) + mController.VisibleRangeNonHidden.Rows, mController.NonHiddenRows.Length - 1));
            mController.SelectRowCells(newRow);
            mController.EnsureRowIsVisible(newRow);
        }

        /// <summary>
        /// Gets an action delegate that selects cells upward from the current cell by the number
        /// of rows currently visible on the display.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.Space | Keys.Shift | Keys.LButton)]
        public SolmetorAction SelectPageUp
        {
            get { return _SelectPageUp; }
        }

        /// <summary>
        /// Selects cells upward from the current cell by the number
        /// of rows currently visible on the display.
        /// </summary>
        private void DoSelectPageUp()
        {
            // The first row moves up by one screenful and clamps at visible index 0.
            int newRow = mController.mSheet.NonHiddenToCellRow(Math.Max(mController.mSheet.CellToNonHiddenRow(mController.InteractiveSelectedRange.Row) - mController.VisibleRangeNonHidden.Rows, 0));
            mController.SelectRowCells(newRow);
            mController.EnsureRowIsVisible(newRow);
        }

        /// <summary>
        /// Gets an action delegate that selects cells right from the current cell.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.Space | Keys.Shift | Keys.LButton | Keys.RButton | Keys.MButton)]
        public SolmetorAction SelectRight
        {
            get { return _SelectRight; }
        }

        /// <summary>
        /// Selects cells right from the current cell.
        /// </summary>
        private void DoSelectRight()
        {
            int newColumn;

            // The moving column edge steps one visible column right and is clamped to the last
            // visible column.
            if (mController.InteractiveCurrentCell.Column == mController.InteractiveSelectedRange.Column)
            {
                newColumn = mController.mSheet.NonHiddenToCellColumn(Math.Min(mController.mSheet.CellToNonHiddenColumn(mController.InteractiveSelectedRange.LastColumn) + 1, mController.NonHiddenColumns.Length - 1));
            }
            else
            {
                newColumn = mController.mSheet.NonHiddenToCellColumn(Math.Min(mController.mSheet.CellToNonHiddenColumn(mController.InteractiveSelectedRange.Column) + 1, mController.NonHiddenColumns.Length - 1));
            }

            mController.SelectColumnCells(newColumn);
            mController.EnsureColumnIsVisible(newColumn);
        }

        /// <summary>
        /// Gets an action delegate that selects the current row.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.Space | Keys.Shift)]
        public SolmetorAction SelectRow
        {
            get { return _SelectRow; }
        }

        /// <summary>
        /// Selects the current row.
        /// </summary>
        private void DoSelectRow()
        {
            // The same far-edge rule as DoSelectColumn, applied to rows.
            if (mController.InteractiveCurrentCell.Row == mController.InteractiveSelectedRange.Row)
            {
                mController.SelectRow(mController.InteractiveSelectedRange.LastRow, true);
            }
            else
            {
                mController.SelectRow(mController.InteractiveSelectedRange.Row, true);
            }
        }

        /// <summary>
        /// Gets an action delegate that select range to end of sheet.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.Space | Keys.Shift | Keys.LButton | Keys.RButton)]
        public SolmetorAction SelectToRowEnd
        {
            get { return _SelectToRowEnd; }
        }

        /// <summary>
        /// Selects range to end of sheet.
        /// </summary>
        private void DoSelectToRowEnd()
        {
            SolmetorCellLocation loc;
            // The selection extends along the moving row to the last visible column. The final two
            // arguments to SelectCell keep the anchor, so the range grows instead of being
            // replaced.
            if (mController.InteractiveCurrentCell.Row == mController.InteractiveSelectedRange.Row)
            {
                loc = new SolmetorCellLocation(mController.SheetContext.CurrentSheet, mController.InteractiveSelectedRange.LastRow, mController.mSheet.NonHiddenToCellColumn(mController.NonHiddenColumns.Length - 1));
            }
            else
            {
                loc = new SolmetorCellLocation(mController.SheetContext.CurrentSheet, mController.InteractiveSelectedRange.Row, mController.mSheet.NonHiddenToCellColumn(mController.NonHiddenColumns.Length - 1));
            }

            mController.SelectCell(loc, true, true);
        }

        /// <summary>
        /// Gets an action delegate that select range to start of sheet.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.Space | Keys.Shift | Keys.MButton)]
        public SolmetorAction SelectToRowStart
        {
            get { return _SelectToRowStart; }
        }

        /// <summary>
        /// Selects range to start of sheet.
        /// </summary>
        private void DoSelectToRowStart()
        {
            SolmetorCellLocation loc;
            // The selection extends along the moving row to the first visible column.
            if (mController.InteractiveCurrentCell.Row == mController.InteractiveSelectedRange.Row)
            {
                loc = new SolmetorCellLocation(mController.SheetContext.CurrentSheet, mController.InteractiveSelectedRange.LastRow, mController.mSheet.NonHiddenToCellColumn(0));
            }
            else
            {
                loc = new SolmetorCellLocation(mController.SheetContext.CurrentSheet, mController.InteractiveSelectedRange.Row, mController.mSheet.NonHiddenToCellColumn(0));
            }

            mController.SelectCell(loc, true, true);
        }

        /// <summary>
        /// Gets an action delegate that selects cells upward from the current cell.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.Space | Keys.Shift | Keys.RButton | Keys.MButton)]
        public SolmetorAction SelectUp
        {
            get { return _SelectUp; }
        }

        /// <summary>
        /// Selects cells upward from the current cell.
        /// </summary>
        private void DoSelectUp()
        {
            int newRow;
            // The moving row edge steps one visible row up and clamps at visible index 0.
            if (mController.InteractiveCurrentCell.Row == mController.InteractiveSelectedRange.Row)
            {
                newRow = mController.mSheet.NonHiddenToCellRow(Math.Max(mController.mSheet.CellToNonHiddenRow(mController.InteractiveSelectedRange.LastRow) - 1, 0));
            }
            else
            {
                newRow = mController.mSheet.NonHiddenToCellRow(Math.Max(mController.mSheet.CellToNonHiddenRow(mController.InteractiveSelectedRange.Row) - 1, 0));
            }

            mController.SelectRowCells(newRow);
            mController.EnsureRowIsVisible(newRow);
        }

        /// <summary>
        /// Gets an action delegate that sets the width of the currently selected range of columns.
        /// </summary>
        public SolmetorAction SetColumnWidth
        {
            get { return _SetColumnWidth; }
        }

        /// <summary>
        /// Sets the width of the currently selected range of columns.
        /// </summary>
        private void DoSetColumnWidth()
        {
            mController.ClearCutCopy();
            int[] currentWidths = InSight.JobInfo.GetColumnWidths(mActiveRange.Value);
            string currentHost = CurrentHostNameString();
            // Widths are indexed from the active range's first column, so this has to be the
            // current cell's offset inside the active range. A current cell outside that range
            // would index out of bounds.
            var dlg = new Display.Internal.ColumnWidthDialog(currentWidths[mCurrentCell.Value.Column - mActiveRange.Value.Column], currentHost);
            dlg.Closed += ColumnWidthDialog_Closed;
            mController.OpenDialog(dlg);
        }

        /// <summary>
        /// Handles the closing event on the column width dialog.
        /// </summary>
        /// <param name="sender">The Dialog (ColumnWidthDialog).</param>
        /// <param name="e">The event arguments.</param>
        private void ColumnWidthDialog_Closed(object sender, EventArgs e)
        {
            Display.Internal.ColumnWidthDialog dlg = (Display.Internal.ColumnWidthDialog)sender;
            if (dlg.DialogResult == DialogResult.OK)
            {
                try
                {
                    // The change goes through the undo handler so it can be undone. It covers the
                    // selected columns, which may be more than the column shown in the dialog.
                    IspClient.UndoHandler.DoColumnWidths(mActiveRange.Value, mSelectedRange.Value.Column, mSelectedRange.Value.LastColumn, dlg.ColumnWidth);
                }
                catch (SolmetorException ex)
                {
                    SolmetorMessageBox.Show(ex.Message, InSightDisplay.InSightDisplayUnableToCompleteActionCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                }
            }

            // Detaching here means a reused dialog does not apply the width twice.
            dlg.Closed -= ColumnWidthDialog_Closed;
        }

        /// <summary>
        /// Gets an action delegate that lets user set the opacity of the grid.
        /// </summary>
        [NotInDialogMode()]
        public SolmetorAction SetGridOpacity
        {
            get { return _SetGridOpacity; }
        }

        /// <summary>
        /// Lets the user set the opacity of the grid.
        /// </summary>
        private void DoSetGridOpacity()
        {
            string currentHost = CurrentHostNameString();
            var dlg = new Display.Internal.GridOpacityDialog(mDisplay, currentHost);
            mController.OpenDialog(dlg);
        }

        /// <summary>
        /// Gets an action delegate that lets user set the scale of the grid.
        /// </summary>
        [NotInDialogMode()]
        public SolmetorAction SetGridScale
        {
            get { return _SetGridScale; }
        }

        /// <summary>
        /// Lets the user set the scale of the grid.
        /// </summary>
        private void DoSetGridScale()
        {
            string currentHost = CurrentHostNameString();
            var dlg = new Display.Internal.SheetZoomDialog(mDisplay, currentHost);
            mController.OpenDialog(dlg);
        }

        /// <summary>
        /// Gets an action delegate that lets user set the RAM Disk size.
        /// </summary>
        [NotInDialogMode()]
        public SolmetorAction SetRamDiskSize
        {
            get { return _SetRamDiskSize; }
        }

        /// <summary>
        /// Lets the user set the RAM Disk size.
        /// </summary>
        private void DoSetRamDiskSize()
        {
            var dlg = new Display.Internal.RamDiskSettingsDialog();
            dlg.InSight = this.InSight;
            // The system config is refreshed before reading so the dialog opens with the sensor's
            // current values and not cached ones.
            this.InSight.GetInternalIsp().UpdateSystemConfigSettings();

            SolmetorSettings subject = this.InSight.Sensor.GetSettings();
            dlg.Subject = subject;

            dlg.Closed += this.RamDiskSettingsDialog_Closed;
            mController.OpenDialog(dlg, false);
        }

        /// <summary>
        /// Handles the closing event on the dialog.
        /// </summary>
        /// <param name="sender">The Dialog (RamDiskSettingsDialog).</param>
        /// <param name="e">The event arguments.</param>
        private void RamDiskSettingsDialog_Closed(object sender, EventArgs e)
        {
            Display.Internal.RamDiskSettingsDialog dlg = (Display.Internal.RamDiskSettingsDialog)sender;
            if (dlg.DialogResult == DialogResult.OK)
            {
                try
                {
                    this.InSight.Sensor.SetSettings(dlg.Subject);
                }
                catch (SolmetorException ex)
                {
                    SolmetorMessageBox.Show(ex.Message, InSightDisplay.InSightDisplayUnableToCompleteActionCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                }
            }
        }

        /// <summary>
        /// Gets an action delegate that sets the height of the currently selected range of rows.
        /// </summary>
        public SolmetorAction SetRowHeight
        {
            get { return _SetRowHeight; }
        }

        /// <summary>
        /// Sets the height of the currently selected range of rows.
        /// </summary>
        private void DoSetRowHeight()
        {
            mController.ClearCutCopy();
            int[] currentHeights = InSight.JobInfo.GetRowHeights(mActiveRange.Value);
            string currentHost = CurrentHostNameString();
            // Heights are indexed from the active range's first row, in the same way as the column
            // widths.
            var dlg = new Display.Internal.RowHeightDialog(currentHeights[mCurrentCell.Value.Row - mActiveRange.Value.Row], currentHost);
            dlg.Closed += RowHeightDialog_Closed;
            mController.OpenDialog(dlg);
        }

        /// <summary>
        /// Handles the closing event on the row height dialog.
        /// </summary>
        /// <param name="sender">The Dialog (RowHeightDialog).</param>
        /// <param name="e">The event arguments.</param>
        private void RowHeightDialog_Closed(object sender, EventArgs e)
        {
            Display.Internal.RowHeightDialog dlg = (Display.Internal.RowHeightDialog)sender;
            if (dlg.DialogResult == DialogResult.OK)
            {
                try
                {
                    // Unlike the column dialog, this handler is never detached after it runs.
                    IspClient.UndoHandler.DoRowHeights(mActiveRange.Value, mSelectedRange.Value.Row, mSelectedRange.Value.LastRow, dlg.RowHeight);
                }
                catch (SolmetorException ex)
                {
                    SolmetorMessageBox.Show(ex.Message, InSightDisplay.InSightDisplayUnableToCompleteActionCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                }
            }
        }

        /// <summary>
        /// Gets an action delegate that causes the custom view window to be shown.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.F6)]
        public SolmetorActionToggle ShowCustomView
        {
            get { return _ShowCustomView; }
        }

        /// <summary>
        /// Causes the custom view window to be shown.
        /// </summary>
        private void DoShowCustomView()
        {
            mController.ClearCutCopy();
            mShowCustomView.Value = true;
            // In dialog mode the parent display is kept in step with this one.
            if (mDialogRange.IsDialogMode)
            {
                mController.ParentDisplay.ShowCustomView = true;
            }
        }

        private void DontShowCustomView()
        {
            mController.ClearCutCopy();
            mShowCustomView.Value = false;
            if (mDialogRange.IsDialogMode)
            {
                mController.ParentDisplay.ShowCustomView = false;
            }
        }

        #region ShowDependencyErrorsOnly

        /// <summary>
        /// Gets an action toggle that turns on or off showing of 
        /// only cells with dependency errors.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.F11 | Keys.Alt)]
        public SolmetorActionToggle ShowDependencyErrorsOnly
        {
            get { return _ShowDependencyErrorsOnly; }
        }

        /// <summary>
        /// Turns on showing of only cells with dependency errors.
        /// </summary>
        private void DoShowDependencyErrorsOnly()
        {
            mDisplay.ShowDependencyErrorsOnly = true;
            if (mController.ParentDisplay != null)
            {
                mController.ParentDisplay.ShowDependencyErrorsOnly = true;
            }
        }

        /// <summary>
        /// Turns off showing of only cells with dependency errors.
        /// </summary>
        private void DontShowDependencyErrorsOnly()
        {
            mDisplay.ShowDependencyErrorsOnly = false;
            if (mController.ParentDisplay != null)
            {
                mController.ParentDisplay.ShowDependencyErrorsOnly = false;
            }
        }

        #endregion ShowDependencyErrorsOnly
        
        #region ShowDependencyLevelsDecrease

        /// <summary>
        /// Gets an action delegate that decreases the dependency levels shown.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.F11 | Keys.Shift)]
        public SolmetorAction ShowDependencyLevelsDecrease
        {
            get { return _ShowDependencyLevelsDecrease; }
        }

        /// <summary>
        /// Decreases the dependency levels shown.
        /// </summary>
        private void DoShowDependencyLevelsDecrease()
        {
            // No lower bound is enforced here. Any clamping is left to the ShowDependencyLevels
            // setter, and the parent copies the value that results.
            mDisplay.ShowDependencyLevels--;
            if (mController.ParentDisplay != null)
            {
                mController.ParentDisplay.ShowDependencyLevels = mDisplay.ShowDependencyLevels;
            }
        }

        #endregion ShowDependencyLevelsDecrease

        #region ShowDependencyLevelsIncrease

        /// <summary>
        /// Gets an action delegate that increases the dependency levels shown.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.F11)]
        public SolmetorAction ShowDependencyLevelsIncrease
        {
            get { return _ShowDependencyLevelsIncrease; }
        }

        /// <summary>
        /// Increases the dependency levels shown.
        /// </summary>
        private void DoShowDependencyLevelsIncrease()
        {
            mDisplay.ShowDependencyLevels++;
            if (mController.ParentDisplay != null)
            {
                mController.ParentDisplay.ShowDependencyLevels = mDisplay.ShowDependencyLevels;
            }
        }

        #endregion ShowDependencyLevelsIncrease

        #region ShowDependencyLevelsReset

        /// <summary>
        /// Gets an action delegate that sets the dependency levels so all cells are shown.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.F11 | Keys.Control)]
        public SolmetorAction ShowDependencyLevelsReset
        {
            get { return _ShowDependencyLevelsReset; }
        }

        /// <summary>
        /// Sets the dependency levels so all cells are shown.
        /// </summary>
        private void DoShowDependencyLevelsReset()
        {
            // Zero resets the levels so that all cells are shown.
            mDisplay.ShowDependencyLevels = 0;
            if (mController.ParentDisplay != null)
            {
                mController.ParentDisplay.ShowDependencyLevels = 0;
            }
        }

        #endregion ShowDependencyLevelsReset

        /// <summary>
        /// Gets an action delegate that causes the entire sheet to be displayed regardless of
        /// the assigned active range.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public SolmetorActionToggle ShowEntireSheet
        {
            get { return _ShowEntireSheet; }
        }

        /// <summary>
        /// Causes entire sheet to be shown.
        /// </summary>
        private void DoShowEntireSheet()
        {
            mDisplay.ShowEntireSheet = true;
        }

        /// <summary>
        /// Causes the assigned range to be shown.
        /// </summary>
        private void DontShowEntireSheet()
        {
            mDisplay.ShowEntireSheet = false;
        }

        #region Toggle Show Graphics

        /// <summary>
        /// Gets an action delegate that causes the graphic markups to be shown.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.G | Keys.Shift | Keys.Control)]
        [NotInDialogMode()]
        public SolmetorActionToggle ShowGraphics
        {
            get { return _ShowGraphics; }
        }

        /// <summary>
        /// Causes the graphic markups to be shown.
        /// </summary>
        private void DoShowGraphics()
        {
            mController.ClearCutCopy();
            mController.ShowGraphics = true;
        }

        /// <summary>
        /// Causes the graphic markups to be hidden.
        /// </summary>
        private void DontShowGraphics()
        {
            mController.ClearCutCopy();
            mController.ShowGraphics = false;
        }

        #endregion Toggle Show Graphics

        #region Toggle Show Grid

        /// <summary>
        /// Gets an action delegate that causes the grid lines to be shown.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.F6 | Keys.Shift)]
        [NotInDialogMode()]
        public SolmetorActionToggle ShowGrid
        {
            get { return _ShowGrid; }
        }

        /// <summary>
        /// Causes the grid lines to be shown.
        /// </summary>
        private void DoShowGrid()
        {
            mController.ClearCutCopy();
            mController.ShowGrid = true;
        }

        /// <summary>
        /// Causes the grid lines to be hidden.
        /// </summary>
        private void DontShowGrid()
        {
            mController.ClearCutCopy();
            mController.ShowGrid = false;
        }

        #endregion Toggle Show Grid

        #region Toggle Show Saturation

        /// <summary>
        /// Gets an action delegate that causes the image saturation markups to be shown.
        /// </summary>
        [SolmetorShortcutAttribute(Keys.B | Keys.Shift | Keys.Control)]
        [NotInDialogMode()]
        public SolmetorActionToggle ShowImageSaturation
        {
            get { return _ShowImageSaturation; }
        }

        /// <summary>
        /// Causes the image saturation markups to be shown.
        /// </summary>
        private void DoShowImageSaturation()
        {
            mController.ShowImageSaturation = true;
        }

        /// <summary>
        /// Causes the image saturation graphics to be hidden.
        /// </summary>
        private void DontShowImageSaturation()
        {
            mController.ShowImageSaturation = false;
        }

        #endregion Toggle Show Saturation

        /// <summary>
        /// Gets an action toggle that takes the sensor from soft online to online and back.
        /// </summary>
        [SolmetorIcon(1, 0, "Framework.Icons.ISESystem_16x16_high.png", "Framework.Icons.ISESystem_32x32_high.png", "Framework.Icons.ISESystem_16x16_low.bmp", "Framework.Icons.ISESystem_32x32_low.bmp")]
        [SolmetorShortcutAttribute(Keys.F8 | Keys.Control)]
        [NotInDialogMode()]
        public SolmetorActionToggle SoftOnline
        {
            get { return _SoftOnline; }
        }

    }
}
