using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Asks before deleting the recorded images of the record folder, or of its Good and Bad
    /// folders, and deletes them; a file that cannot be deleted is reported, and the user chooses
    /// whether to go on. When the record folder is also the playback folder, playback is read
    /// again afterwards.
    /// </summary>
    internal class RecordPlaybackDeleteDialog : Form
    {
        private readonly bool mDeleteRecordFolder;
        private readonly bool mDeleteGoodBadFolders;
        private readonly bool mRecordFolderIsPlaybackFolder;
        private readonly string mRecordFolder;
        private readonly SolmetorInSightDisplayRecorder mRecorder;

        public RecordPlaybackDeleteDialog(bool deleteRecordFolder, bool deleteGoodBadFolders, bool recordFolderIsPlaybackFolder,
            string recordFolder, SolmetorInSightDisplayRecorder recorder)
        {
            mDeleteRecordFolder = deleteRecordFolder;
            mDeleteGoodBadFolders = deleteGoodBadFolders;
            mRecordFolderIsPlaybackFolder = recordFolderIsPlaybackFolder;
            mRecordFolder = recordFolder;
            mRecorder = recorder;

            Text = InSightDisplay.Delete;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(12) };
            var message = new Label { Text = InSightDisplay.DeleteRecordFolderImagesWarning, AutoSize = true, MaximumSize = new System.Drawing.Size(360, 0) };
            var deleteButton = new Button { Text = InSightDisplay.Delete, DialogResult = DialogResult.OK, AutoSize = true };
            var cancelButton = new Button { Text = InSightDisplay.Cancel, DialogResult = DialogResult.Cancel, AutoSize = true };
            layout.Controls.Add(message, 0, 0);
            layout.SetColumnSpan(message, 2);
            layout.Controls.Add(deleteButton, 0, 1);
            layout.Controls.Add(cancelButton, 1, 1);
            Controls.Add(layout);
            AcceptButton = deleteButton;
            CancelButton = cancelButton;
            deleteButton.Click += (s, e) => DeleteImages();
            HelpRequested += (s, e) => SolmetorHelpProvider.ShowHelp(e, InSightDisplay.RecordPlaybackDeleteDialogHelpTopic);
        }

        private IEnumerable<string> Folders()
        {
            if (mDeleteRecordFolder)
            {
                yield return mRecordFolder;
            }
            if (mDeleteGoodBadFolders)
            {
                yield return Path.Combine(mRecordFolder, SolmetorInSightDisplayRecorder.GoodFolder);
                yield return Path.Combine(mRecordFolder, SolmetorInSightDisplayRecorder.BadFolder);
            }
        }

        private void DeleteImages()
        {
            bool ignoreErrors = false;
            foreach (string folder in Folders())
            {
                foreach (string file in SolmetorInSightDisplayRecorder.GetImageFiles(folder))
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                    {
                        if (!ignoreErrors)
                        {
                            string text = string.Format("{0}\n{1}\n\n{2}", InSightDisplay.RecordPlaybackFileDeleteError, file, InSightDisplay.RecordPlaybackIgnoreDeleteErrorsPrompt);
                            if (MessageBox.Show(this, text, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                            {
                                RefreshPlayback();
                                return;
                            }
                            ignoreErrors = true;
                        }
                    }
                }
            }
            RefreshPlayback();
        }

        private void RefreshPlayback()
        {
            if (mRecordFolderIsPlaybackFolder && mRecorder != null)
            {
                mRecorder.Refresh();
            }
        }
    }
}
