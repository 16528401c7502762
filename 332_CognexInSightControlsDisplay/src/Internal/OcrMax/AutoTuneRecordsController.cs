using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// Controller of the Auto Tune Records page: lists the auto-tune model's records, deletes the
    /// selected ones on the sensor, and shows a record's trained and current segmentation.
    /// </summary>
    internal class AutoTuneRecordsController
    {
        private readonly IOcrMaxAutoTuneRecordsView mView;
        private SolmetorOcrMaxAutoTune mAutoTune;
        private int[] mSelectedIds = new int[0];

        public AutoTuneRecordsController(IOcrMaxAutoTuneRecordsView view)
        {
            mView = view;
        }

        /// <summary>Raised when a change of the records changed the font's characters.</summary>
        public event EventHandler FontModified;

        /// <summary>Runs the inspection again after the records changed.</summary>
        public Action Reinspect { get; set; }

        public SolmetorOcrMaxAutoTune AutoTune
        {
            get { return mAutoTune; }
            set
            {
                if (mAutoTune == value)
                    return;
                if (mAutoTune != null)
                    mAutoTune.RecordsChanged -= AutoTune_RecordsChanged;
                mAutoTune = value;
                if (mAutoTune != null)
                    mAutoTune.RecordsChanged += AutoTune_RecordsChanged;
            }
        }

        public void Initialize()
        {
            UpdateRecords();
        }

        public void UpdateRecords()
        {
            mView.ClearAutoTuneRecords();
            if (mAutoTune != null)
            {
                foreach (var record in mAutoTune.Records)
                {
                    mView.AddAutoTuneRecord(record.Id, string.Format(CultureInfo.CurrentCulture, InSightDisplay.OcrMaxAutoTuneRecordName, record.Id + 1), record.TrainString, record.RecordVerified, record.CharactersVerified);
                }
                mView.AutoSizeColumns();
            }
            SelectedRecordsChanged(new int[0]);
        }

        public void SelectedRecordsChanged(int[] ids)
        {
            mSelectedIds = ids ?? new int[0];
            mView.DeleteRecordEnabled = mSelectedIds.Length > 0;
            mView.ViewRecordEnabled = mSelectedIds.Length == 1;
        }

        public void DeleteSelectedRecords()
        {
            if (mAutoTune == null || mSelectedIds.Length == 0)
                return;

            var records = mAutoTune.Records.Where(r => mSelectedIds.Contains(r.Id)).ToArray();
            mView.WaitCursor = true;
            try
            {
                foreach (var record in records)
                    mAutoTune.DeleteRecord(record);
            }
            catch (SolmetorCommunicationException)
            {
            }
            catch (Exception ex)
            {
                mView.ShowMessageBox(InSightDisplay.ErrorCaption, ex.Message, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
            finally
            {
                mView.WaitCursor = false;
            }

            if (FontModified != null)
                FontModified(this, EventArgs.Empty);
            if (Reinspect != null)
                Reinspect();
        }

        public void ViewSelectedRecord()
        {
            if (mAutoTune == null || mSelectedIds.Length != 1)
                return;
            var record = mAutoTune.Records.FirstOrDefault(r => r.Id == mSelectedIds[0]);
            if (record == null)
                return;

            using (var dialog = new RecordDialog(record.TrainString))
            {
                IOcrMaxAutoTuneRecordView view = dialog;
                view.WaitCursor = true;
                try
                {
                    mAutoTune.GetRecordImageAndMarkings(record);
                    view.TrainedSegmentationResults = DrawRecord(record.TrainedImage, record.TrainedCharacterRegions);
                    view.CurrentSegmentationResults = DrawRecord(record.TrainedImage, record.CurrentCharacterRegions);
                    // Only a segmentation the current settings found can replace the trained one.
                    bool segmented = record.CurrentCharacterRegions != null && record.CurrentCharacterRegions.Length > 0;
                    view.AllowUpdateToSelectedRecord(segmented, segmented ? string.Empty : InSightDisplay.OcrMaxCannotUseCurrentAsModelError);
                }
                catch (SolmetorCommunicationException)
                {
                    return;
                }
                catch (Exception ex)
                {
                    mView.ShowMessageBox(InSightDisplay.ErrorCaption, ex.Message, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                    return;
                }
                finally
                {
                    view.WaitCursor = false;
                }

                mView.ShowExclusiveDialog(dialog);
                if (dialog.DialogResult != DialogResult.Yes)
                    return;

                // Update: the record takes the current segmentation as its trained one.
                mView.WaitCursor = true;
                try
                {
                    mAutoTune.UpdateRecord(record);
                }
                catch (SolmetorCommunicationException)
                {
                }
                catch (Exception ex)
                {
                    mView.ShowMessageBox(InSightDisplay.ErrorCaption, ex.Message, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                }
                finally
                {
                    mView.WaitCursor = false;
                }
                if (FontModified != null)
                    FontModified(this, EventArgs.Empty);
                if (Reinspect != null)
                    Reinspect();
            }
        }

        /// <summary>
        /// Copies the record's image into a bitmap and outlines the character regions on it.
        /// </summary>
        private static Image DrawRecord(ISolmetorImageBuffer image, SolmetorGraphicPolygon[] regions)
        {
            if (image == null)
                return null;
            // A copy in 32 bits, so the outlines can be drawn on it whatever the image's format.
            Bitmap bitmap;
            using (var source = image.ToBitmap())
            {
                bitmap = new Bitmap(source.Width, source.Height);
                using (var g = Graphics.FromImage(bitmap))
                    g.DrawImage(source, 0, 0, source.Width, source.Height);
            }
            if (regions != null)
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    foreach (var region in regions.Where(r => r != null && r.PointCount > 1))
                        g.DrawPolygon(Pens.Lime, region.Points.Select(p => new PointF(p.Column, p.Row)).ToArray());
                }
            }
            return bitmap;
        }

        private void AutoTune_RecordsChanged(object sender, EventArgs e)
        {
            if (mView.InvokeRequired)
                mView.BeginInvoke((Action)UpdateRecords);
            else
                UpdateRecords();
        }

        /// <summary>
        /// Shows one record: its trained segmentation beside the current one. Update closes it
        /// with Yes; it is enabled only where the current segmentation can replace the trained one.
        /// </summary>
        private sealed class RecordDialog : Form, IOcrMaxAutoTuneRecordView
        {
            private readonly PictureBox mTrained = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            private readonly PictureBox mCurrent = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            private readonly Button mUpdate = new Button { Text = "Update", DialogResult = DialogResult.Yes, AutoSize = true };
            private readonly Label mMessage = new Label { AutoSize = true };

            public RecordDialog(string trainString)
            {
                Text = trainString;
                ClientSize = new Size(640, 320);
                StartPosition = FormStartPosition.CenterParent;
                ShowInTaskbar = false;
                var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2 };
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
                layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
                layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                layout.Controls.Add(mTrained, 0, 0);
                layout.Controls.Add(mCurrent, 1, 0);
                layout.Controls.Add(mMessage, 0, 1);
                layout.Controls.Add(mUpdate, 1, 1);
                Controls.Add(layout);
                // The display shows its dialogs modeless, where a DialogResult button does not close the form.
                mUpdate.Click += (sender, e) => Close();
            }

            public bool WaitCursor
            {
                set { Cursor = value ? Cursors.WaitCursor : Cursors.Default; }
            }

            public Image CurrentSegmentationResults
            {
                set { mCurrent.Image = value; }
            }

            public Image TrainedSegmentationResults
            {
                set { mTrained.Image = value; }
            }

            public void AllowUpdateToSelectedRecord(bool isEnabled, string errorMessage)
            {
                mUpdate.Enabled = isEnabled;
                mMessage.Text = isEnabled ? string.Empty : errorMessage;
            }
        }
    }
}
