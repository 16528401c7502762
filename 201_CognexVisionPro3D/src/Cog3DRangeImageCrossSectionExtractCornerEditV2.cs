/*
 * Edits a Cog3DRangeImageCrossSectionExtractCorner subject: its corner-selection settings, X/Y
 * tolerances and its list of affine-rectangle regions. Most controls are bound to subject
 * properties by the path strings set in InitializeComponent. The region list and the corner index
 * are kept in sync by hand. InitializeFromSubject fills the region combo box, points the embedded
 * region editor at region 0 and builds the corner list; SubjectValuesChanged rebuilds both lists
 * on every change and rebinds the editor only when the selected-region flag is set. A region
 * choice flows from cboRegion into Subject.SelectedRegionIndex, and the resulting change event
 * brings the editor and combo box back in line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro3D
{
	/// <summary>
	/// Dialog for setting the input for the Cog3DRangeImageCrossSectionExtractCorner tool.
	/// </summary>
	[ToolboxItem(false)]
	[Obsolete("Please use Cog3DRangeImageCrossSectionExtractCornerV2EditV2 instead.")]
	public class Cog3DRangeImageCrossSectionExtractCornerEditV2 : CogEditControlBaseV2    
	{
		/// <summary>
		/// Gates made by CreateGate for this control and subject; each new gate is appended here.
		/// </summary>
		readonly List<ICogGate> mGates = new List<ICogGate>();

		/// <summary>
		/// Bit tested against CogChangedEventArgs.StateFlags in SubjectValuesChanged to detect that
		/// SelectedRegionIndex changed.
		/// </summary>
		private const long SfSelectedRegionIndex = 128L;
       
       

		public Cog3DRangeImageCrossSectionExtractCornerEditV2() : this(false, false)
		{            
			
		}

		/// <summary>
		/// The base is always built with subjectInUse false; the requested value is applied only
		/// after the child controls and their localized strings exist.
		/// </summary>
		public Cog3DRangeImageCrossSectionExtractCornerEditV2(bool subjectInUse, bool enableDelegateQueuing) :
			base(false, enableDelegateQueuing)
		{

			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Add any initialization after the InitializeComponent() call

			LocalizeStrings();

			SubjectInUse = subjectInUse;           			
			
		}

        private void LocalizeStrings()
        {           
            // Replaces the "~" placeholder texts from InitializeComponent with resource strings;
            // lblNumCorners gets only a tooltip here because its text is written by
            // InitializeCornerIndices.
            grpRegions.Text = LocalizeString("RkRegions");
            lblRegionIndex.Text = LocalizeString("RkRegionsIndex");
            btnAddRegion.Text = LocalizeString("RkRegionsAdd");
            btnDeleteRegion.Text = LocalizeString("RkRegionsDelete");           
            SetToolTip(grpRegions, "RkRegionsTT");
            SetToolTip(lblRegionIndex, "RkRegionsIndexTT");          
            SetToolTip(cboRegion, "RkRegionsIndexTT");
            SetToolTip(btnAddRegion, "RkRegionsAddTT");
            SetToolTip(btnDeleteRegion, "RkRegionsDeleteTT");

            grpCornerSelection.Text = LocalizeString("RkProperties");
            lblFilterLength.Text = LocalizeString("RkFilterHalfSizeInPixels");
            lblSharpnessThreshold.Text = LocalizeString("RkSharpnessThreshold");
            lblCornerIndex.Text = LocalizeString("RkPropIndex");
            lblSortType.Text = LocalizeString("RkSortType");
            lblPolarity.Text = LocalizeString("RkPolarity");
            SetToolTip(lblFilterLength, "RkFilterHalfSizeInPixelsTT");
            SetToolTip(numFilterHalfSize, "RkFilterHalfSizeInPixelsTT");
            SetToolTip(lblSharpnessThreshold, "RkSharpnessThresholdTT");
            SetToolTip(numShaprnessThreshold, "RkSharpnessThresholdTT");
            SetToolTip(lblCornerIndex, "RkPropIndexTT");
            SetToolTip(cboCornerIndex, "RkPropIndexTT");
            SetToolTip(lblSortType, "RkSortTypeTT");
            SetToolTip(cboSortType, "RkSortTypeTT");
            SetToolTip(lblPolarity, "RkPolarityTT");
            SetToolTip(cboPolarity, "RkPolarityTT");
            SetToolTip(lblNumCorners, "RkNumCornersTT"); 

            lblMin.Text = LocalizeString("RkTolMin");
            lblMax.Text = LocalizeString("RkTolMax");
            chkXEnable.Text = LocalizeString("RkTolX");
            chkYEnable.Text = LocalizeString("RkTolY");            
            grpTolerances.Text = LocalizeString("RkTolerances");

            SetToolTip(lblMin, "RkTolMinTT");
            SetToolTip(numEndXMin, "RkTolMinTT");
            SetToolTip(numEndYMin, "RkTolMinTT");
            
            SetToolTip(lblMax, "RkTolMaxTT");
            SetToolTip(numEndXMax, "RkTolMaxTT");
            SetToolTip(numEndYMax, "RkTolMaxTT");
            SetToolTip(chkXEnable, "RkTolXTT");
            SetToolTip(chkYEnable, "RkTolYTT");    
            SetToolTip(grpTolerances, "RkTolerancesTT");          
        }

        private static string LocalizeString(string key)
        {
            // Looks the key up in the resource set identified by Cog3DResourceKeys.
            return CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key);
        }

        private void SelectedRegionIndex_Changed()
        {            
            // Rebinds the region editor to the newly selected region, refreshes its image, syncs
            // the combo box and marks that region's graphic as selected. Setting
            // cboRegion.SelectedIndex re-enters cboRegion_SelectedIndexChanged, which writes back
            // only on a difference, so this does not loop.
            if (Subject != null && Subject.Regions != null)
            {       
                cogRegionCtrl.SetSubjectAndInitialize(Subject.Regions[Subject.SelectedRegionIndex]);

                SetImageUsedForProfileDisplay();
                //set the combo box                
                cboRegion.SelectedIndex = Subject.SelectedRegionIndex;
                (Subject.Regions[Subject.SelectedRegionIndex] as ICogGraphicInteractive).Selected = true;
            }
        }

        private ICogGate CreateGate(params string[] path)
		{
			// AssertSafe runs before the gate is created and stored, so a failing check leaves
			// mGates unchanged.
			AssertSafe();
			ICogGate ret = new CogGate(this, Subject, path);
			mGates.Add(ret);
			return ret;
		}        
       

		/// <summary>
		///  Gets the currently visible interface object.
		/// </summary>
		/// <value></value>
		public Cog3DRangeImageCrossSectionExtractCorner Subject
        {
			// A null subject passes through the cast as null; a subject of another type makes the
			// cast throw InvalidCastException.
			get { return (Cog3DRangeImageCrossSectionExtractCorner)GetSubject(); }
			set { SetSubject(value); }
		}
        
    


        protected override void InitializeFromSubject()
        {

            base.InitializeFromSubject();

            if (Subject != null)
            {
                               
                                                
                // The items must exist before SelectedIndex is set to 0; on an empty combo box
                // that assignment throws. Indexing Regions[0] requires at least one region, which
                // the delete handler preserves.
                UpdateRegionComboBox();
                cboRegion.SelectedIndex = 0;

               
                 cogRegionCtrl.SetSubjectAndInitialize(Subject.Regions[0]);
                  SetImageUsedForProfileDisplay();
                InitializeCornerIndices();
                
            }

           


        }

        private void InitializeCornerIndices()
        {
            if (Subject != null)
            {
                // Example: NumCorners 3 gives items 0, 1, 2 and the label "of 3"; NumCorners 0
                // gives a single item 0 and "of 0", so the list is never empty.
                cboCornerIndex.Items.Clear();
                int numCorners = Subject.NumCorners;

                lblNumCorners.Text = "of " + numCorners.ToString();                

                //let the user view corner indices using 0 as the starting index
                for (int i = 0; i < numCorners; i++)
                {                    
                    cboCornerIndex.Items.Add(i);
                }

                if (numCorners == 0)
                {
                    cboCornerIndex.Items.Add(0);
                }
               

                //set the combo box                
                cboCornerIndex.Text = Subject.CornerIndex.ToString();

                              

            }
        }


        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            if (Subject != null)
            {
                // The region list is rebuilt on every subject change, but the editor is rebound
                // only when the selected-region bit is set; the corner list is rebuilt each time
                // so the label and items follow the current NumCorners.
                UpdateRegionComboBox();
                if  ((e.StateFlags & SfSelectedRegionIndex) != 0)
                    {
                    SelectedRegionIndex_Changed();
                    }

                InitializeCornerIndices();
            }
        }


        private void btnAddRegion_Click(object sender, EventArgs e)
        {
            //if any region will be added,
            //then add a default region
           
             Subject.AddDefaultRegion() ;
           // the new region index
             Subject.SelectedRegionIndex = Subject.Regions.Count - 1;
             // AddDefaultRegion appends, so Count - 1 is the new region's index; for example, 2
             // regions become 3 and index 2 is selected.
             cboRegion.SelectedIndex = Subject.SelectedRegionIndex;
      


        }

        private void UpdateRegionComboBox()
        {
            cboRegion.Items.Clear();

            int numRegions = Subject.Regions.Count;  
            for (int i = 0; i < numRegions; i++)
            {                
                //the combo boxes may already contain the item.
                // add new items, don't clear the previous ones.
                if (!cboRegion.Items.Contains(i.ToString()))
                {   
                    // Items are the strings "0" through Count - 1, so an item's position equals
                    // its region index.
                    cboRegion.Items.Add(i.ToString());
                }
               
            }          
            // The selection is restored from the subject; because the value equals the subject's,
            // the SelectedIndexChanged handler does not write it back.
            cboRegion.SelectedIndex = Subject.SelectedRegionIndex;

        }

        private void btnDeleteRegion_Click(object sender, EventArgs e)
        {
            int ndx = 0;

            //if there is more than one region and a valid item is selected
            //delete the item
            if (Subject.Regions.Count > 1 && cboRegion.SelectedIndex > -1 && cboRegion.SelectedIndex < Subject.Regions.Count)
            {
                ndx = System.Convert.ToInt32(cboRegion.SelectedIndex) ;
              
                // Example: with 3 regions and index 1 selected, region 1 is removed, 2 remain and
                // selection resets to index 0.
                Subject.Regions.RemoveAt(ndx);
                Subject.SelectedRegionIndex = 0;
                UpdateRegionComboBox();
            }
            else
            {

                MessageBox.Show("Cannot delete the last region");

            }
        }


        private void cboRegion_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Writes only on a difference, so programmatic changes to SelectedIndex made from
            // subject values do not echo back into the subject.
            if (Subject.SelectedRegionIndex != cboRegion.SelectedIndex)
            {
                //the region with this index is now selected
              
              
                 Subject.SelectedRegionIndex = cboRegion.SelectedIndex;     

                


            }

           

        }

        public void SetRegion(CogRectangleAffine rec)
        {
            // the new region index

            for (int i = 0; i < Subject.Regions.Count; i++)
            {
                // With no match the selection stays unchanged; if the same region appears more
                // than once, the last matching index wins.
                if (rec == Subject.Regions[i] )
                {
                    Subject.SelectedRegionIndex = i;
                }

            }

             
        }

        public void SetImageUsedForProfileDisplay()
        {
            // need to erase the image from the old cogregioncontrol
            cogRegionCtrl.Image = null;
            // Requires a non-null Subject; it is called after the region editor has been rebound
            // so that the editor shows the subject's profile-display image.
            cogRegionCtrl.Image = Subject.ImageUsedForProfileDisplay;    
       }

        private void cboCornerIndex_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Every listed item is a number, so Convert.ToInt32 succeeds for a chosen item; the
            // new index is then pushed to live graphics through HandleElectricity.
            if (Subject != null && Subject.CornerIndex != System.Convert.ToInt32(cboCornerIndex.Text))
            {
                Subject.CornerIndex = System.Convert.ToInt32(cboCornerIndex.Text);
                HandleElectricity();
            }
        }

        private void cboCornerIndex_TextChanged(object sender, System.EventArgs e)
        {
            int cornerIndex;
            // TryParse makes empty or partly edited text a no-op instead of throwing, for example
            // after backspacing every digit.
            if (Subject != null && int.TryParse(cboCornerIndex.Text, out cornerIndex) && Subject.CornerIndex != cornerIndex)
            {
                Subject.CornerIndex = cornerIndex;
                HandleElectricity();
            }
        }

        private void cboCornerIndex_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits and backspace get through, so a minus sign cannot be typed and a
            // negative index cannot be entered from the keyboard.
            if (!System.Char.IsDigit(e.KeyChar) && e.KeyChar != '\b')
            {
                e.Handled = true; //leave only valid numbers
            }
        }

        /// <summary>
        /// This function communicates that the the value of the subject has changed so that any
        /// interactive graphics bound to the subject should be updated.
        /// </summary>
        private void HandleElectricity()
        {
            // Runs only in electric mode, and only when the property provider has an electric
            // delegate to call.
            if (mElectricProvider.Active)
            {
                AssertSafe();
                MethodInvoker func = mPropertyProvider.ExecuteElectricDelegate;
                if (func != null)
                    func();
            }
        }

        private void SetToolTip(Control ctl, string rkey)
        {
            // Each tooltip text is fetched through LocalizeString using the given resource key.
            mToolTips.SetToolTip(ctl, LocalizeString(rkey));
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
                // The region editor's image is cleared before the container's components are
                // disposed.
                cogRegionCtrl.Image = null;
                components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Controls bound with SetPath read and write the named subject property and are electric
		/// and in-use in electric mode. cboCornerIndex is electric but has no path, so its value
		/// goes through its own handlers. Numeric limits are FilterHalfSizeInPixels at least 1 and
		/// SharpnessThreshold from 0 to 65535.
		/// </summary>
		private void InitializeComponent()
		{
            btnAddRegion = new System.Windows.Forms.Button();
            cboRegion = new System.Windows.Forms.ComboBox();
            lblRegionIndex = new System.Windows.Forms.Label();
            btnDeleteRegion = new System.Windows.Forms.Button();
            cogRegionCtrl = new CogRegionEditV2();
            lblMin = new System.Windows.Forms.Label();
            lblMax = new System.Windows.Forms.Label();
            chkXEnable = new System.Windows.Forms.CheckBox();
            chkYEnable = new System.Windows.Forms.CheckBox();
            numEndXMin = new CogNumericUpDown();
            numEndXMax = new CogNumericUpDown();
            numEndYMin = new CogNumericUpDown();
            numEndYMax = new CogNumericUpDown();
            grpTolerances = new System.Windows.Forms.GroupBox();
            lblCornerIndex = new System.Windows.Forms.Label();
            cboCornerIndex = new System.Windows.Forms.ComboBox();
            lblFilterLength = new System.Windows.Forms.Label();
            numFilterHalfSize = new CogNumericUpDown();
            lblSharpnessThreshold = new System.Windows.Forms.Label();
            numShaprnessThreshold = new CogNumericUpDown();
            grpCornerSelection = new System.Windows.Forms.GroupBox();
            lblNumCorners = new System.Windows.Forms.Label();
            lblPolarity = new System.Windows.Forms.Label();
            cboPolarity = new System.Windows.Forms.ComboBox();
            lblSortType = new System.Windows.Forms.Label();
            cboSortType = new System.Windows.Forms.ComboBox();
            grpRegions = new System.Windows.Forms.GroupBox();
            grpTolerances.SuspendLayout();
            grpCornerSelection.SuspendLayout();
            grpRegions.SuspendLayout();
            SuspendLayout();
            // 
            // btnAddRegion
            // 
            btnAddRegion.Location = new System.Drawing.Point(153, 12);
            btnAddRegion.Name = "btnAddRegion";
            btnAddRegion.Size = new System.Drawing.Size(60, 23);
            btnAddRegion.TabIndex = 10;
            btnAddRegion.Text = "~Add";
            btnAddRegion.UseVisualStyleBackColor = true;
            btnAddRegion.Click += new System.EventHandler(btnAddRegion_Click);
            // 
            // cboRegion
            // 
            cboRegion.FormattingEnabled = true;
            cboRegion.Location = new System.Drawing.Point(70, 38);
            cboRegion.Name = "cboRegion";
            cboRegion.Size = new System.Drawing.Size(62, 21);
            cboRegion.TabIndex = 11;
            cboRegion.SelectedIndexChanged += new System.EventHandler(cboRegion_SelectedIndexChanged);
            // 
            // lblRegionIndex
            // 
            lblRegionIndex.AutoSize = true;
            lblRegionIndex.Location = new System.Drawing.Point(6, 42);
            lblRegionIndex.Name = "lblRegionIndex";
            lblRegionIndex.Size = new System.Drawing.Size(43, 13);
            lblRegionIndex.TabIndex = 12;
            lblRegionIndex.Text = "~Index:";
            // 
            // btnDeleteRegion
            // 
            btnDeleteRegion.Location = new System.Drawing.Point(153, 37);
            btnDeleteRegion.Name = "btnDeleteRegion";
            btnDeleteRegion.Size = new System.Drawing.Size(60, 23);
            btnDeleteRegion.TabIndex = 13;
            btnDeleteRegion.Text = "~Delete";
            btnDeleteRegion.UseVisualStyleBackColor = true;
            btnDeleteRegion.Click += new System.EventHandler(btnDeleteRegion_Click);
            // 
            // cogRegionCtrl
            // 
            cogRegionCtrl.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.CogRectangleAffine;
            cogRegionCtrl.EnableDelegateQueuing = true;
            cogRegionCtrl.Location = new System.Drawing.Point(231, 3);
            cogRegionCtrl.MaximumSize = new System.Drawing.Size(224, 268);
            cogRegionCtrl.MinimumSize = new System.Drawing.Size(224, 268);
            cogRegionCtrl.Name = "cogRegionCtrl";
            cogRegionCtrl.Size = new System.Drawing.Size(224, 268);
            cogRegionCtrl.TabIndex = 14;
            // 
            // lblMin
            // 
            lblMin.AutoSize = true;
            lblMin.Location = new System.Drawing.Point(75, 11);
            lblMin.Name = "lblMin";
            lblMin.Size = new System.Drawing.Size(31, 13);
            lblMin.TabIndex = 20;
            lblMin.Text = "~Min";
            // 
            // lblMax
            // 
            lblMax.AutoSize = true;
            lblMax.Location = new System.Drawing.Point(150, 11);
            lblMax.Name = "lblMax";
            lblMax.Size = new System.Drawing.Size(34, 13);
            lblMax.TabIndex = 21;
            lblMax.Text = "~Max";
            // 
            // chkXEnable
            // 
            chkXEnable.AutoSize = true;
            mElectricProvider.SetElectric(chkXEnable, true);
            chkXEnable.Location = new System.Drawing.Point(11, 25);
            chkXEnable.Name = "chkXEnable";
            mPropertyProvider.SetPath(chkXEnable, "XTolerance.Enabled");
            chkXEnable.Size = new System.Drawing.Size(40, 17);
            mPropertyProvider.SetSubjectInUseMode(chkXEnable, CogSubjectInUseModeConstants.InUseInElectric);
            chkXEnable.TabIndex = 27;
            chkXEnable.Text = "~X";
            chkXEnable.UseVisualStyleBackColor = true;
            // 
            // chkYEnable
            // 
            chkYEnable.AutoSize = true;
            mElectricProvider.SetElectric(chkYEnable, true);
            chkYEnable.Location = new System.Drawing.Point(11, 45);
            chkYEnable.Name = "chkYEnable";
            mPropertyProvider.SetPath(chkYEnable, "YTolerance.Enabled");
            chkYEnable.Size = new System.Drawing.Size(40, 17);
            mPropertyProvider.SetSubjectInUseMode(chkYEnable, CogSubjectInUseModeConstants.InUseInElectric);
            chkYEnable.TabIndex = 28;
            chkYEnable.Text = "~Y";
            chkYEnable.UseVisualStyleBackColor = true;
            // 
            // numEndXMin
            // 
            mElectricProvider.SetElectric(numEndXMin, true);
            numEndXMin.Location = new System.Drawing.Point(75, 25);
            numEndXMin.Name = "numEndXMin";
            mPropertyProvider.SetPath(numEndXMin, "XTolerance.Min");
            numEndXMin.Size = new System.Drawing.Size(62, 20);
            mPropertyProvider.SetSubjectInUseMode(numEndXMin, CogSubjectInUseModeConstants.InUseInElectric);
            numEndXMin.TabIndex = 35;
            // 
            // numEndXMax
            // 
            mElectricProvider.SetElectric(numEndXMax, true);
            numEndXMax.Location = new System.Drawing.Point(153, 25);
            numEndXMax.Name = "numEndXMax";
            mPropertyProvider.SetPath(numEndXMax, "XTolerance.Max");
            numEndXMax.Size = new System.Drawing.Size(62, 20);
            mPropertyProvider.SetSubjectInUseMode(numEndXMax, CogSubjectInUseModeConstants.InUseInElectric);
            numEndXMax.TabIndex = 36;
            // 
            // numEndYMin
            // 
            mElectricProvider.SetElectric(numEndYMin, true);
            numEndYMin.Location = new System.Drawing.Point(75, 45);
            numEndYMin.Name = "numEndYMin";
            mPropertyProvider.SetPath(numEndYMin, "YTolerance.Min");
            numEndYMin.Size = new System.Drawing.Size(62, 20);
            mPropertyProvider.SetSubjectInUseMode(numEndYMin, CogSubjectInUseModeConstants.InUseInElectric);
            numEndYMin.TabIndex = 37;
            // 
            // numEndYMax
            // 
            mElectricProvider.SetElectric(numEndYMax, true);
            numEndYMax.Location = new System.Drawing.Point(153, 45);
            numEndYMax.Name = "numEndYMax";
            mPropertyProvider.SetPath(numEndYMax, "YTolerance.Max");
            numEndYMax.Size = new System.Drawing.Size(62, 20);
            mPropertyProvider.SetSubjectInUseMode(numEndYMax, CogSubjectInUseModeConstants.InUseInElectric);
            numEndYMax.TabIndex = 38;
            // 
            // grpTolerances
            // 
            grpTolerances.Controls.Add(lblMin);
            grpTolerances.Controls.Add(numEndYMax);
            grpTolerances.Controls.Add(lblMax);
            grpTolerances.Controls.Add(numEndYMin);
            grpTolerances.Controls.Add(chkYEnable);
            grpTolerances.Controls.Add(numEndXMax);
            grpTolerances.Controls.Add(numEndXMin);
            grpTolerances.Controls.Add(chkXEnable);
            grpTolerances.Location = new System.Drawing.Point(6, 130);
            grpTolerances.Name = "grpTolerances";
            grpTolerances.Size = new System.Drawing.Size(221, 74);
            grpTolerances.TabIndex = 39;
            grpTolerances.TabStop = false;
            grpTolerances.Text = "~Tolerances";
            // 
            // lblCornerIndex
            // 
            lblCornerIndex.AutoSize = true;
            lblCornerIndex.Location = new System.Drawing.Point(4, 61);
            lblCornerIndex.Name = "lblCornerIndex";
            lblCornerIndex.Size = new System.Drawing.Size(43, 13);
            lblCornerIndex.TabIndex = 44;
            lblCornerIndex.Text = "~Index:";
            // 
            // cboCornerIndex
            // 
            mElectricProvider.SetElectric(cboCornerIndex, true);
            cboCornerIndex.FormattingEnabled = true;
            cboCornerIndex.Location = new System.Drawing.Point(86, 58);
            cboCornerIndex.Name = "cboCornerIndex";
            cboCornerIndex.Size = new System.Drawing.Size(70, 21);
            cboCornerIndex.TabIndex = 45;
            cboCornerIndex.SelectedIndexChanged += new System.EventHandler(cboCornerIndex_SelectedIndexChanged);
            cboCornerIndex.TextChanged += new System.EventHandler(cboCornerIndex_TextChanged);
            cboCornerIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(cboCornerIndex_KeyPress);
            // 
            // lblFilterLength
            // 
            lblFilterLength.AutoSize = true;
            lblFilterLength.Location = new System.Drawing.Point(4, 19);
            lblFilterLength.Name = "lblFilterLength";
            lblFilterLength.Size = new System.Drawing.Size(125, 13);
            lblFilterLength.TabIndex = 46;
            lblFilterLength.Text = "~Filter Half Size in Pixels:";
            // 
            // numFilterHalfSize
            // 
            mElectricProvider.SetElectric(numFilterHalfSize, true);
            numFilterHalfSize.Location = new System.Drawing.Point(137, 15);
            numFilterHalfSize.Minimum = 1D;
            numFilterHalfSize.Name = "numFilterHalfSize";
            mPropertyProvider.SetPath(numFilterHalfSize, "FilterHalfSizeInPixels");
            numFilterHalfSize.Size = new System.Drawing.Size(70, 20);
            mPropertyProvider.SetSubjectInUseMode(numFilterHalfSize, CogSubjectInUseModeConstants.InUseInElectric);
            numFilterHalfSize.TabIndex = 47;
            numFilterHalfSize.Value = 1D;
            // 
            // lblSharpnessThreshold
            // 
            lblSharpnessThreshold.AutoSize = true;
            lblSharpnessThreshold.Location = new System.Drawing.Point(6, 38);
            lblSharpnessThreshold.Name = "lblSharpnessThreshold";
            lblSharpnessThreshold.Size = new System.Drawing.Size(117, 13);
            lblSharpnessThreshold.TabIndex = 48;
            lblSharpnessThreshold.Text = "~Sharpness Threshold:";
            // 
            // numShaprnessThreshold
            // 
            mElectricProvider.SetElectric(numShaprnessThreshold, true);
            numShaprnessThreshold.Location = new System.Drawing.Point(137, 37);
            numShaprnessThreshold.Maximum = 65535D;
            numShaprnessThreshold.Minimum = 0D;
            numShaprnessThreshold.Name = "numShaprnessThreshold";
            mPropertyProvider.SetPath(numShaprnessThreshold, "SharpnessThreshold");
            numShaprnessThreshold.Size = new System.Drawing.Size(70, 20);
            mPropertyProvider.SetSubjectInUseMode(numShaprnessThreshold, CogSubjectInUseModeConstants.InUseInElectric);
            numShaprnessThreshold.TabIndex = 49;
            // 
            // grpCornerSelection
            // 
            grpCornerSelection.Controls.Add(lblNumCorners);
            grpCornerSelection.Controls.Add(lblPolarity);
            grpCornerSelection.Controls.Add(cboPolarity);
            grpCornerSelection.Controls.Add(lblSortType);
            grpCornerSelection.Controls.Add(cboSortType);
            grpCornerSelection.Controls.Add(numFilterHalfSize);
            grpCornerSelection.Controls.Add(cboCornerIndex);
            grpCornerSelection.Controls.Add(lblCornerIndex);
            grpCornerSelection.Controls.Add(numShaprnessThreshold);
            grpCornerSelection.Controls.Add(lblSharpnessThreshold);
            grpCornerSelection.Controls.Add(lblFilterLength);
            grpCornerSelection.Location = new System.Drawing.Point(6, 2);
            grpCornerSelection.Name = "grpCornerSelection";
            grpCornerSelection.Size = new System.Drawing.Size(219, 127);
            grpCornerSelection.TabIndex = 50;
            grpCornerSelection.TabStop = false;
            grpCornerSelection.Text = "~Properties";
            // 
            // lblNumCorners
            // 
            lblNumCorners.AutoSize = true;
            lblNumCorners.Location = new System.Drawing.Point(161, 62);
            lblNumCorners.Name = "lblNumCorners";
            lblNumCorners.Size = new System.Drawing.Size(33, 13);
            lblNumCorners.TabIndex = 52;
            lblNumCorners.Text = "~of X";
            // 
            // lblPolarity
            // 
            lblPolarity.AutoSize = true;
            lblPolarity.Location = new System.Drawing.Point(4, 104);
            lblPolarity.Name = "lblPolarity";
            lblPolarity.Size = new System.Drawing.Size(51, 13);
            lblPolarity.TabIndex = 51;
            lblPolarity.Text = "~Polarity:";
            // 
            // cboPolarity
            // 
            mElectricProvider.SetElectric(cboPolarity, true);
            cboPolarity.FormattingEnabled = true;
            cboPolarity.Location = new System.Drawing.Point(86, 101);
            cboPolarity.Name = "cboPolarity";
            mPropertyProvider.SetPath(cboPolarity, "Polarity");
            cboPolarity.Size = new System.Drawing.Size(121, 21);
            mPropertyProvider.SetSubjectInUseMode(cboPolarity, CogSubjectInUseModeConstants.InUseInElectric);
            cboPolarity.TabIndex = 52;
            // 
            // lblSortType
            // 
            lblSortType.AutoSize = true;
            lblSortType.Location = new System.Drawing.Point(4, 87);
            lblSortType.Name = "lblSortType";
            lblSortType.Size = new System.Drawing.Size(63, 13);
            lblSortType.TabIndex = 51;
            lblSortType.Text = "~Sort Type:";
            // 
            // cboSortType
            // 
            mElectricProvider.SetElectric(cboSortType, true);
            cboSortType.FormattingEnabled = true;
            cboSortType.Location = new System.Drawing.Point(86, 79);
            cboSortType.Name = "cboSortType";
            mPropertyProvider.SetPath(cboSortType, "SortType");
            cboSortType.Size = new System.Drawing.Size(121, 21);
            mPropertyProvider.SetSubjectInUseMode(cboSortType, CogSubjectInUseModeConstants.InUseInElectric);
            cboSortType.TabIndex = 50;
            // 
            // grpRegions
            // 
            grpRegions.Controls.Add(btnAddRegion);
            grpRegions.Controls.Add(btnDeleteRegion);
            grpRegions.Controls.Add(lblRegionIndex);
            grpRegions.Controls.Add(cboRegion);
            grpRegions.Location = new System.Drawing.Point(6, 205);
            grpRegions.Name = "grpRegions";
            grpRegions.Size = new System.Drawing.Size(219, 66);
            grpRegions.TabIndex = 51;
            grpRegions.TabStop = false;
            grpRegions.Text = "~Regions";
            // 
            // Cog3DRangeImageCrossSectionExtractCornerEditV2
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(grpRegions);
            Controls.Add(grpCornerSelection);
            Controls.Add(grpTolerances);
            Controls.Add(cogRegionCtrl);
            Name = "Cog3DRangeImageCrossSectionExtractCornerEditV2";
            Size = new System.Drawing.Size(472, 277);
            grpTolerances.ResumeLayout(false);
            grpTolerances.PerformLayout();
            grpCornerSelection.ResumeLayout(false);
            grpCornerSelection.PerformLayout();
            grpRegions.ResumeLayout(false);
            grpRegions.PerformLayout();
            ResumeLayout(false);
        }

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnAddRegion;
        private System.Windows.Forms.ComboBox cboRegion;
        private System.Windows.Forms.Label lblRegionIndex;
        private System.Windows.Forms.Button btnDeleteRegion;
        private Cognex.VisionPro.CogRegionEditV2 cogRegionCtrl;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.CheckBox chkXEnable;
        private System.Windows.Forms.CheckBox chkYEnable;

        private CogNumericUpDown numEndXMin;
        private CogNumericUpDown numEndXMax;
        private CogNumericUpDown numEndYMin;
        private CogNumericUpDown numEndYMax;
        private System.Windows.Forms.GroupBox grpTolerances;
        private System.Windows.Forms.Label lblCornerIndex;
        /// <summary>
        /// Items are filled by InitializeCornerIndices rather than by property binding.
        /// </summary>
        private System.Windows.Forms.ComboBox cboCornerIndex;
        private System.Windows.Forms.Label lblFilterLength;
        private CogNumericUpDown numFilterHalfSize;
        private System.Windows.Forms.Label lblSharpnessThreshold;
        private CogNumericUpDown numShaprnessThreshold;
        private System.Windows.Forms.GroupBox grpCornerSelection;
        private System.Windows.Forms.Label lblSortType;
        private System.Windows.Forms.ComboBox cboPolarity;
        private System.Windows.Forms.ComboBox cboSortType;
        private System.Windows.Forms.Label lblPolarity;
        private System.Windows.Forms.GroupBox grpRegions;
        /// <summary>
        /// Text is set at run time to "of " followed by the subject's NumCorners.
        /// </summary>
        private System.Windows.Forms.Label lblNumCorners;
	}		
}
