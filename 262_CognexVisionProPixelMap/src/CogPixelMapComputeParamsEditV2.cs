/*
 * Provides a WinForms editor panel for a CogPixelMapComputeParams subject, whose numeric and combo
 * controls are bound to subject properties by path through mPropertyProvider, so values move
 * without per-control handlers here. The constructor builds the controls, swaps their placeholder
 * captions for localized text and tooltips, and then sets SubjectInUse. When a subject is
 * attached, InitializeFromSubject shows only the histogram inputs that suit the chosen Algorithm
 * and the output fractions that suit OutputRange. SubjectValuesChanged repeats each of those steps
 * when its state flag changes. The tail fraction and StdDev controls share screen positions, so
 * this show and hide logic decides which pair the user sees.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro;

namespace Cognex.VisionPro.PixelMap
{
    [ToolboxItem(false)]
    internal class CogPixelMapComputeParamsEditV2 : CogEditControlBaseV2
    {
        #region "Constructor"
        /// <summary>
        /// Chains to the full constructor with the subject not in use and delegate queuing off.
        /// </summary>
        public CogPixelMapComputeParamsEditV2()
                : this(false, false)
        {
        }

        /// <summary>
        /// SubjectInUse is applied last, after every child control exists and has its localized
        /// text.
        /// </summary>
        public CogPixelMapComputeParamsEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Must run before LocalizeStrings, because the fields that LocalizeStrings writes to
            // are null until InitializeComponent creates them.
            InitializeComponent();

            LocalizeStrings();

            this.SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Looks up a key in the pixel map controls resource table through CogLocalizer.
        /// </summary>
        private string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(Cognex.VisionPro.PixelMap.Implementation.Resources.CogPixelMapControlsResourceKeys), key);
        }

        /// <summary>
        /// Overwrites the designer's tilde-marked placeholder captions. Each input pair gets the
        /// same tooltip on both its label and its control, so hovering over either one shows the
        /// hint. Group boxes get captions only.
        /// </summary>
        private void LocalizeStrings()
        {
            //localizable strings
            //localized text
            grpComputeMapParams.Text = this.LocalizeString("RkComputeMapParams");
            grpHistogramParams.Text = this.LocalizeString("RkHistogramParams");
            grpInputParams.Text = this.LocalizeString("RkInputParams");
            grpOutputParams.Text = this.LocalizeString("RkOutputParams");

            lblAlgorithm.Text = this.LocalizeString("RkAlgorithm");
            this.mToolTips.SetToolTip(this.lblAlgorithm, this.LocalizeString("RkAlgorithmTip"));    
            this.mToolTips.SetToolTip(this.cboAlgorithm, this.LocalizeString("RkAlgorithmTip"));    
            
            lblHighPadFraction.Text = this.LocalizeString("RkHighPadFraction");
            this.mToolTips.SetToolTip(this.lblHighPadFraction, this.LocalizeString("RkHighPadFractionTip"));    
            this.mToolTips.SetToolTip(this.numHighPadFraction, this.LocalizeString("RkHighPadFractionTip"));    
            
            lblLowPadFraction.Text = this.LocalizeString("RkLowPadFraction");
            this.mToolTips.SetToolTip(this.lblLowPadFraction, this.LocalizeString("RkLowPadFractionTip"));    
            this.mToolTips.SetToolTip(this.numLowPadFraction, this.LocalizeString("RkLowPadFractionTip"));    
            
            lblHighStdDevMultiplier.Text = this.LocalizeString("RkHighStdDevMult");
            this.mToolTips.SetToolTip(this.lblHighStdDevMultiplier, this.LocalizeString("RkHighStdDevMultTip"));    
            this.mToolTips.SetToolTip(this.numHighStdDevMultiplier, this.LocalizeString("RkHighStdDevMultTip"));    
                    
            lblLowStdDevMultiplier.Text = this.LocalizeString("RkLowStdDevMult");
            this.mToolTips.SetToolTip(this.lblLowStdDevMultiplier, this.LocalizeString("RkLowStdDevMultTip"));    
            this.mToolTips.SetToolTip(this.numLowStdDevMultiplier, this.LocalizeString("RkLowStdDevMultTip"));    
            
            lblHighTailFraction.Text = this.LocalizeString("RkHighTailFraction");
            this.mToolTips.SetToolTip(this.lblHighTailFraction, this.LocalizeString("RkHighTailFractionTip"));    
            this.mToolTips.SetToolTip(this.numHighTailFraction, this.LocalizeString("RkHighTailFractionTip"));    
            
            lblLowTailFraction.Text = this.LocalizeString("RkLowTailFraction");
            this.mToolTips.SetToolTip(this.lblLowTailFraction, this.LocalizeString("RkLowTailFractionTip"));    
            this.mToolTips.SetToolTip(this.numLowTailFraction, this.LocalizeString("RkLowTailFractionTip"));    
            
            lblOutput1Fraction.Text = this.LocalizeString("RkOutput1Fraction");
            this.mToolTips.SetToolTip(this.lblOutput1Fraction, this.LocalizeString("RkOutput1FractionTip"));    
            this.mToolTips.SetToolTip(this.numOutput1Fraction, this.LocalizeString("RkOutput1FractionTip"));    
            
            lblOutput2Fraction.Text = this.LocalizeString("RkOutput2Fraction");
            this.mToolTips.SetToolTip(this.lblOutput2Fraction, this.LocalizeString("RkOutput2FractionTip"));    
            this.mToolTips.SetToolTip(this.numOutput2Fraction, this.LocalizeString("RkOutput2FractionTip"));    
            
            lblOutputRange.Text = this.LocalizeString("RkOutputRange");
            this.mToolTips.SetToolTip(this.lblOutputRange, this.LocalizeString("RkOutputRangeTip"));    
            this.mToolTips.SetToolTip(this.cboOutputRange, this.LocalizeString("RkOutputRangeTip"));

            lblMaxRangeMultiplier.Text = this.LocalizeString("RkMaxRangeMultiplier");
            this.mToolTips.SetToolTip(this.lblMaxRangeMultiplier, this.LocalizeString("RkMaxRangeMultiplierTip"));
            this.mToolTips.SetToolTip(this.numMaxRangeMultiplier, this.LocalizeString("RkMaxRangeMultiplierTip"));

        }

        /// <summary>
        /// The getter casts whatever the base holds. A null subject stays null, and SetAlgorithm
        /// and SetOutputRange check for that before reading properties.
        /// </summary>
        public CogPixelMapComputeParams Subject
        {
            get { return (CogPixelMapComputeParams)this.GetSubject(); }
            set { this.SetSubject(value); }
        }

        /// <summary>
        /// The base initializes first, then both visibility passes run, so the layout matches the
        /// new subject's current Algorithm and OutputRange.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            this.SetAlgorithm();
            this.SetOutputRange();
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            // Events from any other sender are still handled by the base call above but leave
            // visibility untouched.
            if (!(sender is CogPixelMapComputeParams))
            {
                return;
            }

            // StateFlags is a bitmask. A change that sets only the OutputRange bit skips this
            // block and runs only SetOutputRange below, and a change that sets both bits runs
            // both.
            if ((e.StateFlags & (long)CogPixelMapComputeParamsStateConstants.Algorithm) != 0)
            {
                this.SetAlgorithm();
            }


            if ((e.StateFlags & (long)CogPixelMapComputeParamsStateConstants.OutputRange) != 0)
            {
                this.SetOutputRange();
            }
        }

        /// <summary>
        /// Chooses which histogram inputs are visible. The tail fraction and StdDev pairs overlap
        /// at the same points, so every listed case leaves at most one pair showing.
        /// </summary>
        private void SetAlgorithm()
        {
            if ((Subject == null))
            {
                return;
            }

            switch (Subject.Algorithm)
            {
                // Both algorithms hide both optional pairs, leaving only the algorithm label and
                // combo in the histogram group.
                case CogPixelMapAlgorithmConstants.PercentileLogic:
                case CogPixelMapAlgorithmConstants.SlopeThreshold:
                    {
                        this.lblHighStdDevMultiplier.Hide();
                        this.lblLowStdDevMultiplier.Hide();
                        this.lblHighTailFraction.Hide();
                        this.lblLowTailFraction.Hide();

                        this.numHighStdDevMultiplier.Hide();
                        this.numLowStdDevMultiplier.Hide();
                        this.numHighTailFraction.Hide();
                        this.numLowTailFraction.Hide();
                        break;
                    }
                // Only the tail fractions are shown.
                case CogPixelMapAlgorithmConstants.PercentileExact:
                    {
                        this.lblHighTailFraction.Show();
                        this.lblLowTailFraction.Show();

                        this.numHighTailFraction.Show();
                        this.numLowTailFraction.Show();

                        this.lblHighStdDevMultiplier.Hide();
                        this.lblLowStdDevMultiplier.Hide();

                        this.numHighStdDevMultiplier.Hide();
                        this.numLowStdDevMultiplier.Hide();

                        break;
                    }
                // Only the StdDev multipliers are shown.
                case CogPixelMapAlgorithmConstants.MeanStdDev:
                    {
                        this.lblHighTailFraction.Hide();
                        this.lblLowTailFraction.Hide();

                        this.numHighTailFraction.Hide();
                        this.numLowTailFraction.Hide();

                        this.lblHighStdDevMultiplier.Show();
                        this.lblLowStdDevMultiplier.Show();

                        this.numHighStdDevMultiplier.Show();
                        this.numLowStdDevMultiplier.Show();
                        break;
                    }
                // An algorithm not listed above leaves the current visibility unchanged.
                default:
                    { break; }
            }
        }

        /// <summary>
        /// Shows the two output fractions only for SplitAtZero. The range combo and the max range
        /// multiplier are never hidden here.
        /// </summary>
        private void SetOutputRange()
        {
            if ((Subject == null))
            {
                return;
            }
            switch (Subject.OutputRange)
            {
                // Both ranges hide the two fraction inputs.
                case CogPixelMapOutputRangeConstants.Symmetric:
                case CogPixelMapOutputRangeConstants.Robust:
                    {
                        this.lblOutput1Fraction.Hide();
                        this.lblOutput2Fraction.Hide();

                        this.numOutput1Fraction.Hide();
                        this.numOutput2Fraction.Hide();
                        break;
                    }
                case CogPixelMapOutputRangeConstants.SplitAtZero:
                    {
                        this.lblOutput1Fraction.Show();
                        this.lblOutput2Fraction.Show();

                        this.numOutput1Fraction.Show();
                        this.numOutput2Fraction.Show();
                        break;
                    }
                // A range not listed above leaves the current visibility unchanged.
                default:
                    { break; }
            }
        }
        #endregion

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Disposes the designer container, if one exists, before the base disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent never assigns this field, so it can stay null, and that is why
        /// Dispose checks it.
        /// </summary>
        private IContainer components;

        private GroupBox grpComputeMapParams;
        private GroupBox grpOutputParams;
        private ComboBox cboOutputRange;
        private Label lblOutputRange;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numOutput2Fraction;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numOutput1Fraction;
        private Label lblOutput2Fraction;
        private Label lblOutput1Fraction;
        private GroupBox grpInputParams;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numHighPadFraction;
        private Label lblHighPadFraction;
        /// <summary>
        /// Its range is -1 to 0, the mirror of the high pad fraction's 0 to 1.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown numLowPadFraction;
        private Label lblLowPadFraction;
        private GroupBox grpHistogramParams;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numHighStdDevMultiplier;
        private Label lblHighStdDevMultiplier;
        /// <summary>
        /// Its range is -9999 to 0, while the high multiplier runs from 0 to 9999.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown numLowStdDevMultiplier;
        private Label lblLowStdDevMultiplier;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numHighTailFraction;
        private Label lblHighTailFraction;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numLowTailFraction;
        private Label lblLowTailFraction;
        private ComboBox cboAlgorithm;
        private Label lblAlgorithm;
        /// <summary>
        /// Its range is 1 to 1,000,000, and it starts at 1.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogNumericUpDown numMaxRangeMultiplier;
        private Label lblMaxRangeMultiplier;

        /// <summary>
        /// Nests the histogram, input and output group boxes inside one outer box. Each editable
        /// control is tied to the subject property of the same name through
        /// mPropertyProvider.SetPath. Layout is suspended while controls are added and resumed at
        /// the end, so the positions apply in a single pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpComputeMapParams = new System.Windows.Forms.GroupBox();
            this.grpOutputParams = new System.Windows.Forms.GroupBox();
            this.numMaxRangeMultiplier = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblMaxRangeMultiplier = new System.Windows.Forms.Label();
            this.numOutput2Fraction = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numOutput1Fraction = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblOutput2Fraction = new System.Windows.Forms.Label();
            this.lblOutput1Fraction = new System.Windows.Forms.Label();
            this.cboOutputRange = new System.Windows.Forms.ComboBox();
            this.lblOutputRange = new System.Windows.Forms.Label();
            this.grpInputParams = new System.Windows.Forms.GroupBox();
            this.numHighPadFraction = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblHighPadFraction = new System.Windows.Forms.Label();
            this.numLowPadFraction = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLowPadFraction = new System.Windows.Forms.Label();
            this.grpHistogramParams = new System.Windows.Forms.GroupBox();
            this.numHighStdDevMultiplier = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblHighStdDevMultiplier = new System.Windows.Forms.Label();
            this.numLowStdDevMultiplier = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLowStdDevMultiplier = new System.Windows.Forms.Label();
            this.numHighTailFraction = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblHighTailFraction = new System.Windows.Forms.Label();
            this.numLowTailFraction = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblLowTailFraction = new System.Windows.Forms.Label();
            this.cboAlgorithm = new System.Windows.Forms.ComboBox();
            this.lblAlgorithm = new System.Windows.Forms.Label();
            this.grpComputeMapParams.SuspendLayout();
            this.grpOutputParams.SuspendLayout();
            this.grpInputParams.SuspendLayout();
            this.grpHistogramParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpComputeMapParams
            // 
            this.grpComputeMapParams.Controls.Add(this.grpOutputParams);
            this.grpComputeMapParams.Controls.Add(this.grpInputParams);
            this.grpComputeMapParams.Controls.Add(this.grpHistogramParams);
            this.grpComputeMapParams.Location = new System.Drawing.Point(3, 3);
            this.grpComputeMapParams.Name = "grpComputeMapParams";
            this.grpComputeMapParams.Size = new System.Drawing.Size(458, 280);
            this.grpComputeMapParams.TabIndex = 17;
            this.grpComputeMapParams.TabStop = false;
            this.grpComputeMapParams.Text = "~Compute Map Params";
            // 
            // grpOutputParams
            // 
            this.grpOutputParams.Controls.Add(this.numMaxRangeMultiplier);
            this.grpOutputParams.Controls.Add(this.lblMaxRangeMultiplier);
            this.grpOutputParams.Controls.Add(this.numOutput2Fraction);
            this.grpOutputParams.Controls.Add(this.numOutput1Fraction);
            this.grpOutputParams.Controls.Add(this.lblOutput2Fraction);
            this.grpOutputParams.Controls.Add(this.lblOutput1Fraction);
            this.grpOutputParams.Controls.Add(this.cboOutputRange);
            this.grpOutputParams.Controls.Add(this.lblOutputRange);
            this.grpOutputParams.Location = new System.Drawing.Point(9, 181);
            this.grpOutputParams.Name = "grpOutputParams";
            this.grpOutputParams.Size = new System.Drawing.Size(443, 71);
            this.grpOutputParams.TabIndex = 3;
            this.grpOutputParams.TabStop = false;
            this.grpOutputParams.Text = "Output Params";
            // 
            // numMaxRangeMultiplier
            // 
            this.numMaxRangeMultiplier.Location = new System.Drawing.Point(370, 13);
            this.numMaxRangeMultiplier.Maximum = 1000000D;
            this.numMaxRangeMultiplier.Minimum = 1;
            this.numMaxRangeMultiplier.Name = "numMaxRangeMultiplier";
            this.mPropertyProvider.SetPath(this.numMaxRangeMultiplier, "MaxRangeMultiplier");
            this.numMaxRangeMultiplier.Size = new System.Drawing.Size(61, 20);
            this.numMaxRangeMultiplier.TabIndex = 10;
            this.numMaxRangeMultiplier.Value = 1D;
            // 
            // lblMaxRangeMultiplier
            // 
            this.lblMaxRangeMultiplier.Location = new System.Drawing.Point(248, 20);
            this.lblMaxRangeMultiplier.Name = "lblMaxRangeMultiplier";
            this.lblMaxRangeMultiplier.Size = new System.Drawing.Size(116, 13);
            this.lblMaxRangeMultiplier.TabIndex = 9;
            this.lblMaxRangeMultiplier.Text = "~Max Range Multiplier:";
            // 
            // numOutput2Fraction
            // 
            this.numOutput2Fraction.Increment = 0.01D;
            this.numOutput2Fraction.Location = new System.Drawing.Point(370, 45);
            this.numOutput2Fraction.Maximum = 1D;
            this.numOutput2Fraction.Minimum = 0D;
            this.numOutput2Fraction.Name = "numOutput2Fraction";
            this.mPropertyProvider.SetPath(this.numOutput2Fraction, "Output2Fraction");
            this.numOutput2Fraction.Size = new System.Drawing.Size(61, 20);
            this.numOutput2Fraction.TabIndex = 8;
            // 
            // numOutput1Fraction
            // 
            this.numOutput1Fraction.Increment = 0.01D;
            this.numOutput1Fraction.Location = new System.Drawing.Point(148, 45);
            this.numOutput1Fraction.Maximum = 1D;
            this.numOutput1Fraction.Minimum = 0D;
            this.numOutput1Fraction.Name = "numOutput1Fraction";
            this.mPropertyProvider.SetPath(this.numOutput1Fraction, "Output1Fraction");
            this.numOutput1Fraction.Size = new System.Drawing.Size(61, 20);
            this.numOutput1Fraction.TabIndex = 6;
            // 
            // lblOutput2Fraction
            // 
            this.lblOutput2Fraction.AutoSize = true;
            this.lblOutput2Fraction.Location = new System.Drawing.Point(242, 46);
            this.lblOutput2Fraction.Name = "lblOutput2Fraction";
            this.lblOutput2Fraction.Size = new System.Drawing.Size(99, 13);
            this.lblOutput2Fraction.TabIndex = 4;
            this.lblOutput2Fraction.Text = "~Output 2 Fraction:";
            // 
            // lblOutput1Fraction
            // 
            this.lblOutput1Fraction.AutoSize = true;
            this.lblOutput1Fraction.Location = new System.Drawing.Point(8, 46);
            this.lblOutput1Fraction.Name = "lblOutput1Fraction";
            this.lblOutput1Fraction.Size = new System.Drawing.Size(99, 13);
            this.lblOutput1Fraction.TabIndex = 2;
            this.lblOutput1Fraction.Text = "~Output 1 Fraction:";
            // 
            // cboOutputRange
            // 
            this.cboOutputRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOutputRange.FormattingEnabled = true;
            this.cboOutputRange.Location = new System.Drawing.Point(115, 13);
            this.cboOutputRange.Name = "cboOutputRange";
            this.mPropertyProvider.SetPath(this.cboOutputRange, "OutputRange");
            this.cboOutputRange.Size = new System.Drawing.Size(119, 21);
            this.cboOutputRange.TabIndex = 1;
            // 
            // lblOutputRange
            // 
            this.lblOutputRange.AutoSize = true;
            this.lblOutputRange.Location = new System.Drawing.Point(6, 16);
            this.lblOutputRange.Name = "lblOutputRange";
            this.lblOutputRange.Size = new System.Drawing.Size(84, 13);
            this.lblOutputRange.TabIndex = 0;
            this.lblOutputRange.Text = "~Output Range:";
            // 
            // grpInputParams
            // 
            this.grpInputParams.Controls.Add(this.numHighPadFraction);
            this.grpInputParams.Controls.Add(this.lblHighPadFraction);
            this.grpInputParams.Controls.Add(this.numLowPadFraction);
            this.grpInputParams.Controls.Add(this.lblLowPadFraction);
            this.grpInputParams.Location = new System.Drawing.Point(9, 120);
            this.grpInputParams.Name = "grpInputParams";
            this.grpInputParams.Size = new System.Drawing.Size(443, 55);
            this.grpInputParams.TabIndex = 2;
            this.grpInputParams.TabStop = false;
            this.grpInputParams.Text = "Input Params";
            // 
            // numHighPadFraction
            // 
            this.numHighPadFraction.Increment = 0.01D;
            this.numHighPadFraction.Location = new System.Drawing.Point(370, 16);
            this.numHighPadFraction.Maximum = 1D;
            this.numHighPadFraction.Minimum = 0D;
            this.numHighPadFraction.Name = "numHighPadFraction";
            this.mPropertyProvider.SetPath(this.numHighPadFraction, "HighPadFraction");
            this.numHighPadFraction.Size = new System.Drawing.Size(61, 20);
            this.numHighPadFraction.TabIndex = 5;
            // 
            // lblHighPadFraction
            // 
            this.lblHighPadFraction.AutoSize = true;
            this.lblHighPadFraction.Location = new System.Drawing.Point(242, 19);
            this.lblHighPadFraction.Name = "lblHighPadFraction";
            this.lblHighPadFraction.Size = new System.Drawing.Size(102, 13);
            this.lblHighPadFraction.TabIndex = 4;
            this.lblHighPadFraction.Text = "~High Pad Fraction:";
            // 
            // numLowPadFraction
            // 
            this.numLowPadFraction.Increment = 0.01D;
            this.numLowPadFraction.Location = new System.Drawing.Point(148, 16);
            this.numLowPadFraction.Maximum = -0D;
            this.numLowPadFraction.Minimum = -1D;
            this.numLowPadFraction.Name = "numLowPadFraction";
            this.mPropertyProvider.SetPath(this.numLowPadFraction, "LowPadFraction");
            this.numLowPadFraction.Size = new System.Drawing.Size(61, 20);
            this.numLowPadFraction.TabIndex = 3;
            // 
            // lblLowPadFraction
            // 
            this.lblLowPadFraction.AutoSize = true;
            this.lblLowPadFraction.Location = new System.Drawing.Point(8, 19);
            this.lblLowPadFraction.Name = "lblLowPadFraction";
            this.lblLowPadFraction.Size = new System.Drawing.Size(100, 13);
            this.lblLowPadFraction.TabIndex = 2;
            this.lblLowPadFraction.Text = "~Low Pad Fraction:";
            // 
            // grpHistogramParams
            // 
            this.grpHistogramParams.Controls.Add(this.numHighStdDevMultiplier);
            this.grpHistogramParams.Controls.Add(this.lblHighStdDevMultiplier);
            this.grpHistogramParams.Controls.Add(this.numLowStdDevMultiplier);
            this.grpHistogramParams.Controls.Add(this.lblLowStdDevMultiplier);
            this.grpHistogramParams.Controls.Add(this.numHighTailFraction);
            this.grpHistogramParams.Controls.Add(this.lblHighTailFraction);
            this.grpHistogramParams.Controls.Add(this.numLowTailFraction);
            this.grpHistogramParams.Controls.Add(this.lblLowTailFraction);
            this.grpHistogramParams.Controls.Add(this.cboAlgorithm);
            this.grpHistogramParams.Controls.Add(this.lblAlgorithm);
            this.grpHistogramParams.Location = new System.Drawing.Point(9, 28);
            this.grpHistogramParams.Name = "grpHistogramParams";
            this.grpHistogramParams.Size = new System.Drawing.Size(443, 77);
            this.grpHistogramParams.TabIndex = 1;
            this.grpHistogramParams.TabStop = false;
            this.grpHistogramParams.Text = "~Histogram Params";
            // 
            // numHighStdDevMultiplier
            // 
            this.numHighStdDevMultiplier.Location = new System.Drawing.Point(370, 49);
            this.numHighStdDevMultiplier.Maximum = 9999D;
            this.numHighStdDevMultiplier.Minimum = 0D;
            this.numHighStdDevMultiplier.Name = "numHighStdDevMultiplier";
            this.mPropertyProvider.SetPath(this.numHighStdDevMultiplier, "HighStdDevMultiplier");
            this.numHighStdDevMultiplier.Size = new System.Drawing.Size(61, 20);
            this.numHighStdDevMultiplier.TabIndex = 8;
            // 
            // lblHighStdDevMultiplier
            // 
            this.lblHighStdDevMultiplier.AutoSize = true;
            this.lblHighStdDevMultiplier.Location = new System.Drawing.Point(242, 53);
            this.lblHighStdDevMultiplier.Name = "lblHighStdDevMultiplier";
            this.lblHighStdDevMultiplier.Size = new System.Drawing.Size(122, 13);
            this.lblHighStdDevMultiplier.TabIndex = 7;
            this.lblHighStdDevMultiplier.Text = "~High StdDev Multiplier:";
            // 
            // numLowStdDevMultiplier
            // 
            this.numLowStdDevMultiplier.Location = new System.Drawing.Point(148, 49);
            this.numLowStdDevMultiplier.Maximum = -0D;
            this.numLowStdDevMultiplier.Minimum = -9999D;
            this.numLowStdDevMultiplier.Name = "numLowStdDevMultiplier";
            this.mPropertyProvider.SetPath(this.numLowStdDevMultiplier, "LowStdDevMultiplier");
            this.numLowStdDevMultiplier.Size = new System.Drawing.Size(61, 20);
            this.numLowStdDevMultiplier.TabIndex = 6;
            // 
            // lblLowStdDevMultiplier
            // 
            this.lblLowStdDevMultiplier.AutoSize = true;
            this.lblLowStdDevMultiplier.Location = new System.Drawing.Point(8, 53);
            this.lblLowStdDevMultiplier.Name = "lblLowStdDevMultiplier";
            this.lblLowStdDevMultiplier.Size = new System.Drawing.Size(117, 13);
            this.lblLowStdDevMultiplier.TabIndex = 1;
            this.lblLowStdDevMultiplier.Text = "~Low StdDev Muliplier:";
            // 
            // numHighTailFraction
            // 
            this.numHighTailFraction.Increment = 0.01D;
            this.numHighTailFraction.Location = new System.Drawing.Point(370, 49);
            this.numHighTailFraction.Maximum = 1D;
            this.numHighTailFraction.Minimum = 0D;
            this.numHighTailFraction.Name = "numHighTailFraction";
            this.mPropertyProvider.SetPath(this.numHighTailFraction, "HighTailFraction");
            this.numHighTailFraction.Size = new System.Drawing.Size(61, 20);
            this.numHighTailFraction.TabIndex = 5;
            // 
            // lblHighTailFraction
            // 
            this.lblHighTailFraction.AutoSize = true;
            this.lblHighTailFraction.Location = new System.Drawing.Point(242, 53);
            this.lblHighTailFraction.Name = "lblHighTailFraction";
            this.lblHighTailFraction.Size = new System.Drawing.Size(97, 13);
            this.lblHighTailFraction.TabIndex = 4;
            this.lblHighTailFraction.Text = "~HighTail Fraction:";
            // 
            // numLowTailFraction
            // 
            this.numLowTailFraction.Increment = 0.01D;
            this.numLowTailFraction.Location = new System.Drawing.Point(148, 49);
            this.numLowTailFraction.Maximum = 1D;
            this.numLowTailFraction.Minimum = 0D;
            this.numLowTailFraction.Name = "numLowTailFraction";
            this.mPropertyProvider.SetPath(this.numLowTailFraction, "LowTailFraction");
            this.numLowTailFraction.Size = new System.Drawing.Size(61, 20);
            this.numLowTailFraction.TabIndex = 3;
            this.numLowTailFraction.Value = 1D;
            // 
            // lblLowTailFraction
            // 
            this.lblLowTailFraction.AutoSize = true;
            this.lblLowTailFraction.Location = new System.Drawing.Point(6, 53);
            this.lblLowTailFraction.Name = "lblLowTailFraction";
            this.lblLowTailFraction.Size = new System.Drawing.Size(98, 13);
            this.lblLowTailFraction.TabIndex = 2;
            this.lblLowTailFraction.Text = "~Low Tail Fraction:";
            // 
            // cboAlgorithm
            // 
            this.cboAlgorithm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAlgorithm.FormattingEnabled = true;
            this.cboAlgorithm.Location = new System.Drawing.Point(131, 18);
            this.cboAlgorithm.Name = "cboAlgorithm";
            this.mPropertyProvider.SetPath(this.cboAlgorithm, "Algorithm");
            this.cboAlgorithm.Size = new System.Drawing.Size(119, 21);
            this.cboAlgorithm.TabIndex = 1;
            // 
            // lblAlgorithm
            // 
            this.lblAlgorithm.AutoSize = true;
            this.lblAlgorithm.Location = new System.Drawing.Point(8, 21);
            this.lblAlgorithm.Name = "lblAlgorithm";
            this.lblAlgorithm.Size = new System.Drawing.Size(60, 13);
            this.lblAlgorithm.TabIndex = 0;
            this.lblAlgorithm.Text = "~Algorithm:";
            // 
            // CogPixelMapComputeParamsEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpComputeMapParams);
            this.Name = "CogPixelMapComputeParamsEditV2";
            this.grpComputeMapParams.ResumeLayout(false);
            this.grpOutputParams.ResumeLayout(false);
            this.grpOutputParams.PerformLayout();
            this.grpInputParams.ResumeLayout(false);
            this.grpInputParams.PerformLayout();
            this.grpHistogramParams.ResumeLayout(false);
            this.grpHistogramParams.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
