/*
 * Shows one of several image records found in a record tree: a drop-down lists every record whose
 * content is an image, and the embedded CogRecordDisplay shows the selected one. Setting Subject
 * rebuilds the flat list (AddImageRecords), refreshes the combo only when its entries differ
 * (PopulateCombo), falls back to the first record if the selected key is gone
 * (VerifySelectedRecordKey) and then shows the record (SetImage). Zoom and pan are remembered per
 * record key in mZoomPans, so returning to a record restores the view it was left with.
 * RecordChange is raised on a user choice, on a set of SelectedRecordKey, or when the selection is
 * forced to the first record.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogRecordsDisplayBase : System.Windows.Forms.UserControl
    {
        #region Public Properties

        /// <exclude />
        public Cognex.VisionPro.Display.CogDisplay Display
        {
            // Exposes the inner CogRecordDisplay typed as its CogDisplay base.
            get
            {
                return recordDisplay;
            }
        }

        /// <exclude />
        public bool ShowRecordsDropDown
        {
            get { return cboDisplayedImage.Visible; }
            set { cboDisplayedImage.Visible = value; }
        }

        /// <exclude />
        public string SelectedRecordKey
        {
            get { return mSelectedRecordKey; }
            set
            {
                // A key that matches no image record is replaced by the first record's key, yet
                // RecordChange is still raised; setting the current value again does nothing.
                if (mSelectedRecordKey == value) return;
                mSelectedRecordKey = value;
                VerifySelectedRecordKey();
                ForceComboSelection();
                SetImage();
                if (RecordChange != null) RecordChange(this, null);
            }
        }

        /// <exclude />
        protected ICogRecord Subject
        {
            get { return mRecord; }
            set 
            { 
                // Each assignment rebuilds the list, even when the same record is assigned again,
                // which picks up changed sub-records.
                mRecord = value;
                UpdateAllRecords();
            }
        }
        #endregion

        #region Protected Methods

        /// <exclude />
        protected void ClearZoomPanInfo()
        {
            // Records shown after this are fitted afresh, because SetImage finds no saved zoom and
            // pan for their keys.
            mZoomPans.Clear();
        }
        #endregion

        #region Public Events

        /// <exclude />
        public event System.EventHandler RecordChange;

        /// <exclude />
        public event System.EventHandler DoubleClick
        {
            // Handlers are attached to the inner display, so the sender they receive is that
            // display rather than this control.
            add { recordDisplay.DoubleClick += value; }
            remove { recordDisplay.DoubleClick -= value; }
        }

        /// <exclude />
        public event CogShapeEventHandler ShapeClick;

        /// <exclude />
        public event CogShapeEventHandler ShapeDragStop;

        #endregion

        #region Private Implementation

        private ICogRecord mRecord;
        private string mSelectedRecordKey;
        /// <summary>
        /// ImageRecordInfo entries in depth-first order; the index of each entry matches its combo
        /// item.
        /// </summary>
        private ArrayList mImageRecords = new ArrayList();
        /// <summary>
        /// Maps a record key to its ZoomPanInfo; entries stay after their record disappears from
        /// the tree.
        /// </summary>
        private Hashtable mZoomPans = new Hashtable();
        /// <summary>
        /// The mZoomPans entry for the record now shown, or null when nothing was fitted; SetImage
        /// writes the live zoom and pan back into it before switching.
        /// </summary>
        private ZoomPanInfo mDisplayedZoomPan = null;
        #endregion

        /// <exclude />
        public CogRecordsDisplayBase()
        {
            InitializeComponent();
        }

        /// <exclude />
        protected override void Dispose( bool disposing )
        {
            if(disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The display is not added to components, so it is disposed here separately.
                recordDisplay.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogRecordsDisplayBase));
            this.cboDisplayedImage = new System.Windows.Forms.ComboBox();
            this.recordDisplay = new Cognex.VisionPro.CogRecordDisplay();
            ((System.ComponentModel.ISupportInitialize)(this.recordDisplay)).BeginInit();
            this.SuspendLayout();
            // 
            // cboDisplayedImage
            // 
            this.cboDisplayedImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.cboDisplayedImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDisplayedImage.Location = new System.Drawing.Point(0, 0);
            this.cboDisplayedImage.Name = "cboDisplayedImage";
            this.cboDisplayedImage.Size = new System.Drawing.Size(264, 21);
            this.cboDisplayedImage.TabIndex = 0;
            this.cboDisplayedImage.SelectionChangeCommitted += new System.EventHandler(this.cboDisplayedImage_SelectionChangeCommitted);
            // 
            // recordDisplay
            // 
            this.recordDisplay.ColorMapLowerClipColor = System.Drawing.Color.Black;
            this.recordDisplay.ColorMapLowerRoiLimit = 0;
            this.recordDisplay.ColorMapPredefined = Cognex.VisionPro.Display.CogDisplayColorMapPredefinedConstants.None;
            this.recordDisplay.ColorMapUpperClipColor = System.Drawing.Color.Black;
            this.recordDisplay.ColorMapUpperRoiLimit = 1;
            this.recordDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recordDisplay.DoubleTapZoomCycleLength = 2;
            this.recordDisplay.DoubleTapZoomSensitivity = 2.5;
            this.recordDisplay.Location = new System.Drawing.Point(0, 21);
            this.recordDisplay.MouseWheelMode = Cognex.VisionPro.Display.CogDisplayMouseWheelModeConstants.Zoom;
            this.recordDisplay.MouseWheelSensitivity = 1;
            this.recordDisplay.Name = "recordDisplay";
            this.recordDisplay.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("recordDisplay.OcxState")));
            this.recordDisplay.Size = new System.Drawing.Size(264, 227);
            this.recordDisplay.TabIndex = 1;
            this.recordDisplay.DraggingStopped += new System.EventHandler(this.recordDisplay_DraggingStopped);
            this.recordDisplay.Click += new System.EventHandler(this.recordDisplay_Click);
            // 
            // CogRecordsDisplayBase
            // 
            this.Controls.Add(this.recordDisplay);
            this.Controls.Add(this.cboDisplayedImage);
            this.Name = "CogRecordsDisplayBase";
            this.Size = new System.Drawing.Size(264, 248);
            ((System.ComponentModel.ISupportInitialize)(this.recordDisplay)).EndInit();
            this.ResumeLayout(false);
            
        }
        #endregion

        #region Private Implementation
        /// <summary>
        /// HaveFitWithImage records whether the stored fit was made while an image was shown, so a
        /// fit made on graphics alone is redone once an image appears.
        /// </summary>
        private class ZoomPanInfo
        {
            public double Zoom;
            public double PanX;
            public double PanY;
            public bool HaveFitWithImage;
        }
        private class ImageRecordInfo
        {
            public ICogRecord Record;
            public string Key;
            public string Annotation;
        }
        /// <summary>
        /// Returns true when the list is empty or holds the current key; otherwise the key becomes
        /// the first record's key and false tells the caller the selection changed.
        /// </summary>
        private bool VerifySelectedRecordKey()
        {
            if (mImageRecords.Count == 0) return true;
            for (int i = 0; i < mImageRecords.Count; i++)
            {
                ImageRecordInfo info = (ImageRecordInfo)(mImageRecords[i]);
                if (info.Key == mSelectedRecordKey) return true;
            }
            mSelectedRecordKey = ((ImageRecordInfo)(mImageRecords[0])).Key;
            return false;
        }

        /// <summary>
        /// Selects the combo item whose record key matches; with no records the combo selection is
        /// cleared, and with no match it is left as it was.
        /// </summary>
        private void ForceComboSelection()
        {
            if (mImageRecords.Count == 0)
            {
                cboDisplayedImage.SelectedIndex = -1;
                return;
            }
            for (int i = 0; i < mImageRecords.Count; i++)
            {
                ImageRecordInfo info = (ImageRecordInfo)(mImageRecords[i]);
                if (info.Key == mSelectedRecordKey)
                {
                    cboDisplayedImage.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// With no image records the display is cleared, the combo emptied and disabled, and no
        /// event raised. Otherwise the combo selection is reapplied only when PopulateCombo rebuilt
        /// the items, since clearing the items loses the selection.
        /// </summary>
        private void UpdateAllRecords()
        {
            mImageRecords.Clear();
            AddImageRecords(mRecord, "", "");
            if (mImageRecords.Count == 0)
            {
                SetImage();
                cboDisplayedImage.Items.Clear();
                cboDisplayedImage.Text = "";
                cboDisplayedImage.Enabled = false;
                return;
            }
            bool forceComboSelection = PopulateCombo();
            // Runs before SetImage so the display shows the fallback record rather than a key that
            // no longer exists.
            bool fireRecordChangeEvent = !VerifySelectedRecordKey();
            if (forceComboSelection) ForceComboSelection();
            SetImage();
            cboDisplayedImage.Enabled = mImageRecords.Count > 0;
            if (fireRecordChangeEvent)
            {
                if (RecordChange != null) RecordChange(this, null);
            }
        }
        /// <summary>
        /// Keys and annotations build up along the path joined by dots; with no annotations, a root
        /// keyed "LastRun" and its sub-record "OutputImage" give the sub-record key and annotation
        /// "LastRun.OutputImage", while an empty root key adds no leading dot. Sub-records are
        /// searched under every record, image or not, and a record comes before its children in the
        /// list.
        /// </summary>
        private void AddImageRecords(ICogRecord addedRecord, string baseKey, string baseAnnotation)
        {
            if (addedRecord == null) return;
            string key = baseKey + addedRecord.RecordKey;
            string annotation = baseAnnotation + ((addedRecord.Annotation != null && addedRecord.Annotation != "") ? addedRecord.Annotation : addedRecord.RecordKey);
            if (typeof(ICogImage).IsAssignableFrom(addedRecord.ContentType) || typeof(IPellaRioData).IsAssignableFrom(addedRecord.ContentType))
            {
                ImageRecordInfo info = new ImageRecordInfo();
                info.Annotation = annotation;
                info.Key = key;
                info.Record = addedRecord;
                mImageRecords.Add(info);
            }
            if (key != "") key += ".";
            if (annotation != "") annotation += ".";
            foreach (ICogRecord subRecord in addedRecord.SubRecords)
            {
                AddImageRecords(subRecord, key, annotation);
            }
        }

        private bool PopulateCombo()
        {
            // Keeping the items when count and text already match avoids resetting the user's
            // selection; returns true only when the items were rebuilt.
            if (cboDisplayedImage.Items.Count == mImageRecords.Count)
            {
                // If the images are the right number, check they all have the right annotation
                bool allGood = true;
                for (int i = 0; i < mImageRecords.Count; i++)
                {
                    ImageRecordInfo info = (ImageRecordInfo)(mImageRecords[i]);
                    if ((string)cboDisplayedImage.Items[i] != info.Annotation)
                    {
                        allGood = false;
                        break;
                    }
                }
                if (allGood) return false;
            }
            // Didn't find anything that looked suitable; repopulate.
            cboDisplayedImage.Items.Clear();
            for (int i = 0; i < mImageRecords.Count; i++)
            {
                ImageRecordInfo info = (ImageRecordInfo)(mImageRecords[i]);
                cboDisplayedImage.Items.Add(info.Annotation);
            }
            return true;
        }

        private void SetImage()
        {
            // GetOcx returns null while the underlying display control is not created; nothing is
            // saved or shown then.
            if (recordDisplay.GetOcx() == null) return;
            // The object is shared with mZoomPans, so writing to it saves the user's current view
            // for the record being left.
            if (mDisplayedZoomPan != null)
            {
                mDisplayedZoomPan.Zoom = recordDisplay.Zoom;
                mDisplayedZoomPan.PanX = recordDisplay.PanX;
                mDisplayedZoomPan.PanY = recordDisplay.PanY;
                mDisplayedZoomPan = null;
            }
            if (mImageRecords.Count == 0)
            {
                recordDisplay.Record = null;
                return;
            }
            for (int i = 0; i < mImageRecords.Count; i++)
            {
                ImageRecordInfo info = (ImageRecordInfo)(mImageRecords[i]);
                if (info.Key == mSelectedRecordKey)
                {
                    bool oldEnabled = this.recordDisplay.DrawingEnabled;

                    try
                    {
                        // Drawing is held off while the record, zoom and pan change, and restored
                        // in finally even if a step throws.
                        this.recordDisplay.DrawingEnabled = false;
                        this.recordDisplay.Record = info.Record;
                        bool haveImage = (this.recordDisplay.Image != null);
                        // A record with neither an image nor interactive graphics gets no fit and
                        // no saved view, leaving mDisplayedZoomPan null.
                        if (haveImage || recordDisplay.InteractiveGraphics.Count > 0)
                        {
                            mDisplayedZoomPan = (ZoomPanInfo)(mZoomPans[mSelectedRecordKey]);
                            if (mDisplayedZoomPan == null)
                            {
                                recordDisplay.Fit(true);
                                mDisplayedZoomPan = new ZoomPanInfo();
                                mDisplayedZoomPan.Zoom = recordDisplay.Zoom;
                                mDisplayedZoomPan.PanX = recordDisplay.PanX;
                                mDisplayedZoomPan.PanY = recordDisplay.PanY;
                                mDisplayedZoomPan.HaveFitWithImage = haveImage;
                                mZoomPans[mSelectedRecordKey] = mDisplayedZoomPan;
                            }
                            else if (haveImage && !mDisplayedZoomPan.HaveFitWithImage)
                            {
                                // Example: a key first fitted on graphics alone is refitted once
                                // when an image arrives, and from then on its saved view is
                                // restored.
                                recordDisplay.Fit(true);
                                mDisplayedZoomPan.Zoom = recordDisplay.Zoom;
                                mDisplayedZoomPan.PanX = recordDisplay.PanX;
                                mDisplayedZoomPan.PanY = recordDisplay.PanY;
                                mDisplayedZoomPan.HaveFitWithImage = true;
                            }
                            else
                            {
                                // Restores the view the user left this record with.
                                recordDisplay.Zoom = mDisplayedZoomPan.Zoom;
                                recordDisplay.PanX = mDisplayedZoomPan.PanX;
                                recordDisplay.PanY = mDisplayedZoomPan.PanY;
                            }
                        }
                    }
                    finally
                    {
                        this.recordDisplay.DrawingEnabled = oldEnabled;
                    }
                    return;
                }
            }
        }

        private void cboDisplayedImage_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // SelectedIndex indexes mImageRecords directly because PopulateCombo adds the items in
            // list order.
            ImageRecordInfo info = (ImageRecordInfo)(mImageRecords[cboDisplayedImage.SelectedIndex]);
            mSelectedRecordKey = info.Key;
            SetImage();
            // Raised here without the setter's equality check.
            if (RecordChange != null) RecordChange(this, null);
        }

        private void recordDisplay_Click(object sender, System.EventArgs e)
        {
            if (ShapeClick == null) return;
            // ShapeClick is raised even when no graphic has attention, with a null graphic in the
            // arguments.
            ShapeClick(this, new CogShapeEventArgs(GetTopAttentionGraphic()));
        }

        private void recordDisplay_DraggingStopped(object sender, System.EventArgs e)
        {
            if (ShapeDragStop == null) return;
            ICogGraphicInteractive graphic = GetTopAttentionGraphic();
            // Unlike a click, a drag that ends with no attention graphic raises nothing.
            if (graphic != null)
            {
                ShapeDragStop(this, new CogShapeEventArgs(graphic));
            }
        }

        /// <summary>
        /// Any exception from reading AttentionGraphic yields null. Otherwise the parent chain is
        /// climbed and the outermost parent is returned cast to ICogGraphicInteractive, so the
        /// result is null if that parent is not interactive; a graphic without the parent-child
        /// interface comes back unchanged.
        /// </summary>
        private ICogGraphicInteractive GetTopAttentionGraphic()
        {
            ICogGraphicInteractive graphic;
            try
            {
                graphic = this.recordDisplay.AttentionGraphic;
            }
            catch
            {
                return null;
            }
            ICogGraphicParentChild parent = graphic as ICogGraphicParentChild;
            while (parent != null)
            {
                graphic = parent as ICogGraphicInteractive;
                parent = parent.Parent as ICogGraphicParentChild;
            }
            return graphic;
        }

        #endregion

        private System.Windows.Forms.ComboBox cboDisplayedImage;
        private CogRecordDisplay recordDisplay;
        private System.ComponentModel.IContainer components;
    }
}

namespace Cognex.VisionPro
{
    /// <summary>
    /// The display of a record: shows the record's image and puts the graphics of its sub-records
    /// on the display (interactive ones where the record lets them be changed). Written here, beside
    /// its only caller in this part, until 341's CogDisplay is built.
    /// </summary>
    public class CogRecordDisplay : Cognex.VisionPro.Display.CogDisplay
    {
        private ICogRecord mRecord;

        /// <summary>The record shown; null clears the display.</summary>
        public ICogRecord Record
        {
            get { return mRecord; }
            set
            {
                mRecord = value;
                // Graphics of the previous record are cleared first so they never mix with the new
                // record's.
                StaticGraphics.Clear();
                InteractiveGraphics.Clear();
                // Content that is not an ICogImage leaves the display without an image while the
                // sub-record graphics are still added.
                Image = value == null ? null : value.Content as ICogImage;
                if (value != null) AddGraphics(value.SubRecords);
            }
        }

        private void AddGraphics(ICogRecords records)
        {
            if (records == null) return;
            foreach (ICogRecord record in records)
            {
                // A record not used for graphics is skipped together with all its sub-records.
                if (record.RecordUsage != CogRecordUsageConstants.Graphics) continue;
                // The order of the type tests decides which branch takes content matching more
                // than one; a single interactive graphic is editable only when the record's
                // content is mutable.
                if (record.Content is CogGraphicInteractiveCollection interactiveList)
                    InteractiveGraphics.AddList(interactiveList, "", false);
                else if (record.Content is CogGraphicCollection list)
                    StaticGraphics.AddList(list, "");
                else if (record.Content is ICogGraphicInteractive graphic)
                {
                    graphic.Interactive = record.ContentMutable;
                    InteractiveGraphics.Add(graphic, "", false);
                }
                // Recurses so graphics nested under graphic records are shown too.
                AddGraphics(record.SubRecords);
            }
        }
    }
}
