using System;
using System.Collections.Generic;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro3D.Controls.Resources;

namespace Cognex.VisionPro3D
{
    [System.ComponentModel.ToolboxItem(false)]
    public partial class Cog3DRangeImageCrossSectionExtractLineSegmentEditV2 : CogEditControlBaseV2
    {
        #region Declarations

        private readonly List<ICogGate> mGates = new List<ICogGate>();

        #endregion

        #region Construction and Initialization

        /// <summary>
        /// Constructor
        /// </summary>
        public Cog3DRangeImageCrossSectionExtractLineSegmentEditV2():
            this(false, false)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="subjectInUse">Is the Subject in use by the calling environment.</param>
        /// <param name="enableDelegateQueuing">Whether or not to queue calls to the calling environment's thread.</param>
        public Cog3DRangeImageCrossSectionExtractLineSegmentEditV2(bool subjectInUse, bool enableDelegateQueuing)
            :
            base(false, enableDelegateQueuing)
        {
            // The controls must exist before LocalizeStrings sets their text. The localized
            // strings replace the "~" design-time placeholders.
            this.InitializeComponent();
            this.LocalizeStrings();

            // The base is always constructed with subjectInUse false, and the caller's value is
            // applied only here, after the controls are built.
            this.SubjectInUse = subjectInUse;

            // Each degree/radian button is linked to its angle field so it can switch that field's
            // units.
            btnAngleMin.NumericControl = numAngleMin;
            btnAngleMax.NumericControl = numAngleMax;
        }

        /// <summary>
        /// Change the CogRectangleAffine region being used based on the Index of the Vector of Regions
        /// Called when the collection box changes or when the SelectedRegionIndex changes.
        /// </summary>
        private void SelectedRegionIndex_Changed()
        {
            if (this.Subject != null && this.Subject.Regions != null)
            {
                // SelectedRegionIndex must be a valid index into Regions. The same index then
                // drives the region control, the combo and the interactive selection of that
                // region.
                cogRegionCtrl.SetSubjectAndInitialize(this.Subject.Regions[this.Subject.SelectedRegionIndex]);
                SetImageUsedForProfileDisplay();
                cboRegion.SelectedIndex = this.Subject.SelectedRegionIndex;
                (this.Subject.Regions[this.Subject.SelectedRegionIndex] as ICogGraphicInteractive).Selected = true;
            }
        }

        /// <summary>
        /// CreateGate is used to cast the supplied object in the environment's
        /// specified thread.  This ensures no cross-threading violations are possible.
        /// </summary>
        /// <param name="path">The path requested, such as ["RunParams", "MyCollection"]</param>
        /// <returns>A new ICogGate object</returns>
        private ICogGate CreateGate(params string[] path)
        {
            // The gate has to be created on the control's thread. It is kept in mGates so Dispose
            // can release every gate.
            this.AssertSafe();

            ICogGate result = new CogGate(this, this.Subject, path);
            mGates.Add(result);

            return result;
        }

        /// <summary>
        /// Subject is an alias for the Component's Interactive Model
        /// </summary>
        public new Cog3DRangeImageCrossSectionExtractLineSegment Subject
        {
            // A subject of any other type makes this cast throw InvalidCastException.
            get { return (Cog3DRangeImageCrossSectionExtractLineSegment)base.GetSubject(); }
            set { base.SetSubject(value); }
        }
        /// <summary>
        /// This method sets up the controls after establishing the Subject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            if (this.Subject != null)
            {
                UpdateRegionComboBox();
                // This assumes the subject always has at least one region. The region at
                // SelectedRegionIndex is shown first.
                cboRegion.SelectedIndex = this.Subject.SelectedRegionIndex;
                cogRegionCtrl.SetSubjectAndInitialize(this.Subject.Regions[this.Subject.SelectedRegionIndex]);
                SetImageUsedForProfileDisplay();
            }
        }

        /// <summary>
        /// Watch for changes to the Subject and reset the collection display
        /// if anything occurs.
        /// </summary>
        /// <param name="sender">The Subject object</param>
        /// <param name="e">not used</param>
        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            if (this.Subject != null)
            {
                UpdateRegionComboBox();
                // The region control is rebound only when the change carries the
                // ShowSelectedRegion flag. Other changes just refresh the combo items.
                if ((e.StateFlags & (long)(CogProfileMeasureStateConstants.ShowSelectedRegion)) != 0)
                {
                    SelectedRegionIndex_Changed();
                }
            }

        }
        #endregion


        #region User Input

        private void btnAddRegion_Click(object sender, EventArgs e)
        {
            this.Subject.AddDefaultRegion();
            // The new region is appended, so Count - 1 is its index. For example, with 3 regions
            // the new one is index 3.
            this.Subject.SelectedRegionIndex = this.Subject.Regions.Count - 1;
            cboRegion.SelectedIndex = this.Subject.SelectedRegionIndex;
        }

        private void UpdateRegionComboBox()
        {
            cboRegion.Items.Clear();
            for (int i = 0; i < this.Subject.Regions.Count; i++)
            {
                if (!cboRegion.Items.Contains(i.ToString()))
                {
                    cboRegion.Items.Add(i.ToString());
                }
            }
            // This assignment fires cboRegion_SelectedIndexChanged. That handler writes only when
            // the value differs from the subject.
            cboRegion.SelectedIndex = this.Subject.SelectedRegionIndex;
        }

        private void btnDeleteRegion_Click(object sender, EventArgs e)
        {
            // Deletion needs at least two regions and a combo selection inside the region list.
            // Any other case, including no selection, ends in the message box, so the subject
            // always keeps at least one region.
            if ( this.Subject.Regions.Count > 1 && (cboRegion.SelectedIndex < this.Subject.Regions.Count) && (cboRegion.SelectedIndex > -1))
            {
                int SelectedIndex = Convert.ToInt32(cboRegion.SelectedIndex);
                this.Subject.Regions.RemoveAt(SelectedIndex);
                // The removed index may now be past the end of the list. Index 0 always exists
                // because one region always remains.
                this.Subject.SelectedRegionIndex = 0;
                // Removing a region shifts the indices of the later ones, so the combo items are
                // rebuilt from the new count.
                UpdateRegionComboBox();                
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Cannot delete the last region");
            }

        }

        private void cboRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedIndex from code also raises this handler. The guard stops an
            // unchanged value from being written back to the subject, which would raise another
            // change notification.
            if ((this.Subject.SelectedRegionIndex != cboRegion.SelectedIndex))
            {
                this.Subject.SelectedRegionIndex = cboRegion.SelectedIndex;
            }
        }
        public void SetRegion(CogRectangleAffine rec )
        {
            for (int i = 0; i < this.Subject.Regions.Count; i++ )
            {
                // This compares references, not values, so only the exact region object selects
                // its index. If the same object appears twice, the last match wins.
                if ((object) rec == (object) this.Subject.Regions[i])
                {
                    this.Subject.SelectedRegionIndex = i;
                }
            }
        }
  
        /// <summary>
        /// To fix a bug in Display Control
        /// </summary>
        public void SetImageUsedForProfileDisplay()
        {
            // Clearing the image first means the next assignment is always a change from null,
            // even when the same image object is set again, so the region control reloads what it
            // shows.
            cogRegionCtrl.Image = null;
            cogRegionCtrl.Image = this.Subject.ImageUsedForProfileDisplay;
        }
        #endregion

        private void Cog3DRangeImageCrossSectionExtractLineSegmentEditV2_Load(object sender, EventArgs e)
        {

        }

         /// <summary>
         /// Localize the various string resources.
         /// </summary>
         private void LocalizeStrings()
         {
             this.grpRegions.Text = LocalizeString("RkRegions");
             this.lblRegionIndex.Text = LocalizeString("RkRegionsIndex");
             this.btnAddRegion.Text = LocalizeString("RkRegionsAdd");
             this.btnDeleteRegion.Text = LocalizeString("RkRegionsDelete");
             SetToolTip(this.grpRegions, "RkRegionsTT");
             SetToolTip(this.lblRegionIndex, "RkRegionsIndexTT");
             SetToolTip(this.cboRegion, "RkRegionsIndexTT");             
             SetToolTip(this.btnAddRegion, "RkRegionsAddTT");
            SetToolTip(this.btnDeleteRegion, "RkRegionsDeleteTT");

            this.lblMin.Text = LocalizeString("RkTolMin");
            this.lblMax.Text = LocalizeString("RkTolMax");
            this.chkRMSEnable.Text = LocalizeString("RkTolRMS");
            this.chkAngleEnable.Text = LocalizeString("RkTolAngle");
            this.chkStartXEnable.Text = LocalizeString("RkTolStartX");
            this.chkStartYEnable.Text = LocalizeString("RkTolStartY");
            this.chkEndXEnable.Text = LocalizeString("RkTolEndX");
            this.chkEndYEnable.Text = LocalizeString("RkTolEndY");
            this.grpTolerances.Text = LocalizeString("RkTolerances");

            SetToolTip(this.lblMin, "RkTolMinTT");
            SetToolTip(this.numEndXMin, "RkTolMinTT");
            SetToolTip(this.numEndYMin, "RkTolMinTT");
            SetToolTip(this.numStartXMin, "RkTolMinTT");
            SetToolTip(this.numStartYMin, "RkTolMinTT");
            SetToolTip(this.numAngleMin, "RkTolMinTT");
            SetToolTip(this.numRMSMin, "RkTolMinTT");

            SetToolTip(this.lblMax, "RkTolMaxTT");
            SetToolTip(this.numEndXMax, "RkTolMaxTT");
            SetToolTip(this.numEndYMax, "RkTolMaxTT");
            SetToolTip(this.numStartXMax, "RkTolMaxTT");
            SetToolTip(this.numStartYMax, "RkTolMaxTT");
            SetToolTip(this.numAngleMax, "RkTolMaxTT");
            SetToolTip(this.numRMSMax, "RkTolMaxTT");
            
            SetToolTip(this.grpTolerances, "RkTolerancesTT");
            SetToolTip(this.chkRMSEnable, "RkTolRMSTT");
            SetToolTip(this.chkAngleEnable, "RkTolAngleTT");
            SetToolTip(this.chkStartXEnable, "RkTolStartXTT");
            SetToolTip(this.chkStartYEnable, "RkTolStartYTT");
            SetToolTip(this.chkEndXEnable, "RkTolEndXTT");
            SetToolTip(this.chkEndYEnable, "RkTolEndYTT");
         }

         /// <summary>
         /// Localize the supplied string
         /// </summary>
         /// <param name="key">The key string to the resource manager</param>
         /// <returns>A localized string.</returns>
         private static string LocalizeString(String key)
         {
             // All keys resolve against the Cog3DResourceKeys resources.
             return CogLocalizer.GetString(typeof(Cog3DResourceKeys), key);

         }

         /// <summary>
         /// Helper function to shorten the calls to Set tool tip strings.
         /// </summary>
         /// <param name="ctl">The control to apply the tool tip</param>
         /// <param name="rkey">The key into the string resource manager</param>
         private void SetToolTip(System.Windows.Forms.Control ctl, string rkey)
         {
             this.mToolTips.SetToolTip(ctl, LocalizeString(rkey));
         }

    }
}
