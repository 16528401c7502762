/*
 * Shows a 2D symbol result in a read-only WinForms panel: the found center, scale and score, the
 * decoded string with its error counts, and the result grid in a nested rectangle editor. The
 * constructor builds the designer layout, replaces the "~" placeholder captions with localized
 * strings through GString, and then registers the nested editor. When InitializeFromSubject runs,
 * RefreshControl reads the Subject and fills each text box. Fields are blanked where Found or
 * Decoded is false, and ClearControl empties everything when there is no subject.
 */
#region Using Directives

using System;
using System.Diagnostics;
using Cognex.VisionPro;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;

using Cognex.VisionPro.TwoDSymbol.Implementation.Resources;

#endregion

namespace Cognex.VisionPro.TwoDSymbol
{
    /// <summary>
    /// Read-only user control for editing Cognex.VisionPro.TwoDSymbol.Cog2DSymbolResult subjects.
    /// The Cog2DSymbolResultEditV2 user control allows viewing of <see cref="Cognex.VisionPro.TwoDSymbol.Cog2DSymbolResult"/>
    /// subjects. The name of this control is short for "2D Symbol Result Edit Version 2".
    ///</summary>
    public class Cog2DSymbolResultEditV2 : CogEditControlBaseV2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.GroupBox grpResultDecoded;
        private TextBox txtNumErrorsResult;
        private TextBox txtNumErrorBitsResult;
        private Label lblString;
        private Label lblDecodedResult;
        private Label lblLeftNumErrorBitsResult;
        private Label lblLeftNumErrorsResult;
        private TextBox txtResultString;
        private TextBox txtDecodedResult;
        private GroupBox grpNominalGrid;
        private CogRectangleAffineEditV2 shpRectangleAffineEdit;
        private GroupBox grpResultFound;
        private TextBox txtResultScore;
        private TextBox txtResultScale;
        private TextBox txtResultCenterY;
        private TextBox txtResultCenterX;
        private Label lblResultScore;
        private Label lblLeftResultScale;
        private Label lblLeftResultCenterY;
        private Label lblLeftResultCenterX;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [DebuggerStepThrough]
        protected override void Dispose(bool disposing)
        {
            // components is never created by InitializeComponent, so it stays null and the null
            // check keeps Dispose from throwing.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // The base class is disposed on both paths, including the finalizer path where
            // disposing is false.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        ///  Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpResultDecoded = new System.Windows.Forms.GroupBox();
            this.txtNumErrorsResult = new System.Windows.Forms.TextBox();
            this.txtNumErrorBitsResult = new System.Windows.Forms.TextBox();
            this.lblString = new System.Windows.Forms.Label();
            this.lblDecodedResult = new System.Windows.Forms.Label();
            this.lblLeftNumErrorBitsResult = new System.Windows.Forms.Label();
            this.lblLeftNumErrorsResult = new System.Windows.Forms.Label();
            this.txtResultString = new System.Windows.Forms.TextBox();
            this.txtDecodedResult = new System.Windows.Forms.TextBox();
            this.grpNominalGrid = new System.Windows.Forms.GroupBox();
            this.shpRectangleAffineEdit = new Cognex.VisionPro.CogRectangleAffineEditV2();
            this.grpResultFound = new System.Windows.Forms.GroupBox();
            this.txtResultScore = new System.Windows.Forms.TextBox();
            this.txtResultScale = new System.Windows.Forms.TextBox();
            this.txtResultCenterY = new System.Windows.Forms.TextBox();
            this.txtResultCenterX = new System.Windows.Forms.TextBox();
            this.lblResultScore = new System.Windows.Forms.Label();
            this.lblLeftResultScale = new System.Windows.Forms.Label();
            this.lblLeftResultCenterY = new System.Windows.Forms.Label();
            this.lblLeftResultCenterX = new System.Windows.Forms.Label();
            this.grpResultDecoded.SuspendLayout();
            this.grpNominalGrid.SuspendLayout();
            this.grpResultFound.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpResultDecoded
            // 
            this.grpResultDecoded.Controls.Add(this.txtNumErrorsResult);
            this.grpResultDecoded.Controls.Add(this.txtNumErrorBitsResult);
            this.grpResultDecoded.Controls.Add(this.lblString);
            this.grpResultDecoded.Controls.Add(this.lblDecodedResult);
            this.grpResultDecoded.Controls.Add(this.lblLeftNumErrorBitsResult);
            this.grpResultDecoded.Controls.Add(this.lblLeftNumErrorsResult);
            this.grpResultDecoded.Controls.Add(this.txtResultString);
            this.grpResultDecoded.Controls.Add(this.txtDecodedResult);
            this.grpResultDecoded.Location = new System.Drawing.Point(3, 229);
            this.grpResultDecoded.Name = "grpResultDecoded";
            this.grpResultDecoded.Size = new System.Drawing.Size(465, 143);
            this.grpResultDecoded.TabIndex = 9;
            this.grpResultDecoded.TabStop = false;
            this.grpResultDecoded.Text = "~Decoded";
            // 
            // txtNumErrorsResult
            // 
            this.txtNumErrorsResult.Location = new System.Drawing.Point(125, 38);
            this.txtNumErrorsResult.Name = "txtNumErrorsResult";
            this.txtNumErrorsResult.ReadOnly = true;
            this.txtNumErrorsResult.Size = new System.Drawing.Size(93, 20);
            this.txtNumErrorsResult.TabIndex = 9;
            // 
            // txtNumErrorBitsResult
            // 
            this.txtNumErrorBitsResult.Location = new System.Drawing.Point(362, 37);
            this.txtNumErrorBitsResult.Name = "txtNumErrorBitsResult";
            this.txtNumErrorBitsResult.ReadOnly = true;
            this.txtNumErrorBitsResult.Size = new System.Drawing.Size(95, 20);
            this.txtNumErrorBitsResult.TabIndex = 10;
            // 
            // lblString
            // 
            this.lblString.AutoSize = true;
            this.lblString.Location = new System.Drawing.Point(16, 64);
            this.lblString.Name = "lblString";
            this.lblString.Size = new System.Drawing.Size(44, 13);
            this.lblString.TabIndex = 0;
            this.lblString.Text = "~String:";
            // 
            // lblDecodedResult
            // 
            this.lblDecodedResult.AutoSize = true;
            this.lblDecodedResult.Location = new System.Drawing.Point(16, 16);
            this.lblDecodedResult.Name = "lblDecodedResult";
            this.lblDecodedResult.Size = new System.Drawing.Size(61, 13);
            this.lblDecodedResult.TabIndex = 0;
            this.lblDecodedResult.Text = "~Decoded:";
            // 
            // lblLeftNumErrorBitsResult
            // 
            this.lblLeftNumErrorBitsResult.AutoSize = true;
            this.lblLeftNumErrorBitsResult.Location = new System.Drawing.Point(224, 40);
            this.lblLeftNumErrorBitsResult.Name = "lblLeftNumErrorBitsResult";
            this.lblLeftNumErrorBitsResult.Size = new System.Drawing.Size(84, 13);
            this.lblLeftNumErrorBitsResult.TabIndex = 0;
            this.lblLeftNumErrorBitsResult.Text = "~Num Error Bits:";
            // 
            // lblLeftNumErrorsResult
            // 
            this.lblLeftNumErrorsResult.AutoSize = true;
            this.lblLeftNumErrorsResult.Location = new System.Drawing.Point(16, 40);
            this.lblLeftNumErrorsResult.Name = "lblLeftNumErrorsResult";
            this.lblLeftNumErrorsResult.Size = new System.Drawing.Size(69, 13);
            this.lblLeftNumErrorsResult.TabIndex = 0;
            this.lblLeftNumErrorsResult.Text = "~Num Errors:";
            // 
            // txtResultString
            // 
            this.txtResultString.Location = new System.Drawing.Point(125, 64);
            this.txtResultString.Multiline = true;
            this.txtResultString.Name = "txtResultString";
            this.txtResultString.ReadOnly = true;
            this.txtResultString.Size = new System.Drawing.Size(332, 73);
            this.txtResultString.TabIndex = 0;
            // 
            // txtDecodedResult
            // 
            this.txtDecodedResult.Location = new System.Drawing.Point(125, 16);
            this.txtDecodedResult.Multiline = true;
            this.txtDecodedResult.Name = "txtDecodedResult";
            this.txtDecodedResult.ReadOnly = true;
            this.txtDecodedResult.Size = new System.Drawing.Size(93, 19);
            this.txtDecodedResult.TabIndex = 0;
            // 
            // grpNominalGrid
            // 
            this.grpNominalGrid.Controls.Add(this.shpRectangleAffineEdit);
            this.grpNominalGrid.Location = new System.Drawing.Point(219, 3);
            this.grpNominalGrid.Name = "grpNominalGrid";
            this.grpNominalGrid.Size = new System.Drawing.Size(249, 217);
            this.grpNominalGrid.TabIndex = 10;
            this.grpNominalGrid.TabStop = false;
            this.grpNominalGrid.Text = "~Result Grid";
            // 
            // shpRectangleAffineEdit
            // 
            this.shpRectangleAffineEdit.HideFitInImage = true;
            this.shpRectangleAffineEdit.HideSelectedSpaceName = false;
            this.shpRectangleAffineEdit.Location = new System.Drawing.Point(11, 19);
            this.shpRectangleAffineEdit.Name = "shpRectangleAffineEdit";
            this.shpRectangleAffineEdit.ReadOnly = true;
            this.shpRectangleAffineEdit.Size = new System.Drawing.Size(223, 192);
            this.shpRectangleAffineEdit.TabIndex = 1;
            // 
            // grpResultFound
            // 
            this.grpResultFound.Controls.Add(this.txtResultScore);
            this.grpResultFound.Controls.Add(this.txtResultScale);
            this.grpResultFound.Controls.Add(this.txtResultCenterY);
            this.grpResultFound.Controls.Add(this.txtResultCenterX);
            this.grpResultFound.Controls.Add(this.lblResultScore);
            this.grpResultFound.Controls.Add(this.lblLeftResultScale);
            this.grpResultFound.Controls.Add(this.lblLeftResultCenterY);
            this.grpResultFound.Controls.Add(this.lblLeftResultCenterX);
            this.grpResultFound.Location = new System.Drawing.Point(3, 3);
            this.grpResultFound.Name = "grpResultFound";
            this.grpResultFound.Size = new System.Drawing.Size(209, 217);
            this.grpResultFound.TabIndex = 8;
            this.grpResultFound.TabStop = false;
            this.grpResultFound.Text = "~Found";
            // 
            // txtResultScore
            // 
            this.txtResultScore.Location = new System.Drawing.Point(86, 100);
            this.txtResultScore.Name = "txtResultScore";
            this.txtResultScore.ReadOnly = true;
            this.txtResultScore.Size = new System.Drawing.Size(100, 20);
            this.txtResultScore.TabIndex = 8;
            this.txtResultScore.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtResultScale
            // 
            this.txtResultScale.Location = new System.Drawing.Point(86, 75);
            this.txtResultScale.Name = "txtResultScale";
            this.txtResultScale.ReadOnly = true;
            this.txtResultScale.Size = new System.Drawing.Size(100, 20);
            this.txtResultScale.TabIndex = 7;
            this.txtResultScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtResultCenterY
            // 
            this.txtResultCenterY.Location = new System.Drawing.Point(86, 49);
            this.txtResultCenterY.Name = "txtResultCenterY";
            this.txtResultCenterY.ReadOnly = true;
            this.txtResultCenterY.Size = new System.Drawing.Size(100, 20);
            this.txtResultCenterY.TabIndex = 6;
            this.txtResultCenterY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtResultCenterX
            // 
            this.txtResultCenterX.Location = new System.Drawing.Point(86, 24);
            this.txtResultCenterX.Name = "txtResultCenterX";
            this.txtResultCenterX.ReadOnly = true;
            this.txtResultCenterX.Size = new System.Drawing.Size(100, 20);
            this.txtResultCenterX.TabIndex = 5;
            this.txtResultCenterX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblResultScore
            // 
            this.lblResultScore.AutoSize = true;
            this.lblResultScore.Location = new System.Drawing.Point(3, 100);
            this.lblResultScore.Name = "lblResultScore";
            this.lblResultScore.Size = new System.Drawing.Size(45, 13);
            this.lblResultScore.TabIndex = 0;
            this.lblResultScore.Text = "~Score:";
            // 
            // lblLeftResultScale
            // 
            this.lblLeftResultScale.AutoSize = true;
            this.lblLeftResultScale.Location = new System.Drawing.Point(3, 75);
            this.lblLeftResultScale.Name = "lblLeftResultScale";
            this.lblLeftResultScale.Size = new System.Drawing.Size(44, 13);
            this.lblLeftResultScale.TabIndex = 0;
            this.lblLeftResultScale.Text = "~Scale:";
            // 
            // lblLeftResultCenterY
            // 
            this.lblLeftResultCenterY.AutoSize = true;
            this.lblLeftResultCenterY.Location = new System.Drawing.Point(3, 49);
            this.lblLeftResultCenterY.Name = "lblLeftResultCenterY";
            this.lblLeftResultCenterY.Size = new System.Drawing.Size(58, 13);
            this.lblLeftResultCenterY.TabIndex = 0;
            this.lblLeftResultCenterY.Text = "~Center Y:";
            // 
            // lblLeftResultCenterX
            // 
            this.lblLeftResultCenterX.AutoSize = true;
            this.lblLeftResultCenterX.Location = new System.Drawing.Point(3, 24);
            this.lblLeftResultCenterX.Name = "lblLeftResultCenterX";
            this.lblLeftResultCenterX.Size = new System.Drawing.Size(58, 13);
            this.lblLeftResultCenterX.TabIndex = 0;
            this.lblLeftResultCenterX.Text = "~Center X:";
            // 
            // Cog2DSymbolResultEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpResultDecoded);
            this.Controls.Add(this.grpNominalGrid);
            this.Controls.Add(this.grpResultFound);
            this.Name = "Cog2DSymbolResultEditV2";
            this.Size = new System.Drawing.Size(475, 375);
            this.grpResultDecoded.ResumeLayout(false);
            this.grpResultDecoded.PerformLayout();
            this.grpNominalGrid.ResumeLayout(false);
            this.grpResultFound.ResumeLayout(false);
            this.grpResultFound.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary> 
        /// Creates a new instance of Cog2DSymbolResultEditV2 with default subject and 
        /// subject queuing feature off.
        ///</summary>
        public Cog2DSymbolResultEditV2()
            : this( false, false )
        {
        }

        /// <summary> 
        /// Creates a new instance of Cog2DSymbolResultEditV2 with default subject.
        ///</summary>
        /// <param name="subjectInUse">Whether shapes passed to this control can be used in a tool after calling Subject.</param>
        /// <param name="enableDelegateQueuing">Whether to queue delegates for user code.
        /// This should only be enabled for the V2 interface (the Finished event).</param>
        public Cog2DSymbolResultEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // InitializeComponent must run first, because LocalizeGUI and RegisterComponent use
            // the controls it creates and would hit null fields otherwise.
            InitializeComponent();
            LocalizeGUI();
            // The nested rectangle editor is registered with the base class only after it has been
            // constructed.
            RegisterComponent(this.shpRectangleAffineEdit, false, false);
            // The base constructor always receives false for subjectInUse, so the caller's value
            // is applied afterwards through the property.
            this.SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Looks up a localized string by key in the Cog2DSymbolResourceKeys resources through
        /// CogLocalizer.
        /// </summary>
        private string GString(string key)
        {
            return CogLocalizer.GetString(typeof(Cognex.VisionPro.TwoDSymbol.Implementation.Resources.Cog2DSymbolResourceKeys),key);
        }

        /// <summary>
        /// Replaces the "~" designer captions with localized text. Each label and its text box get
        /// the same tooltip key, so hovering over either one shows the same help.
        /// </summary>
        private void LocalizeGUI()
        {
            // Gui for the results section.
            this.lblLeftNumErrorsResult.Text = GString("RkPDF417Edit1032");
            this.mToolTips.SetToolTip(this.txtNumErrorsResult, GString("Rk2038"));
            this.mToolTips.SetToolTip(this.lblLeftNumErrorsResult, GString("Rk2038"));

            this.lblLeftNumErrorBitsResult.Text = GString("Rk2039");
            this.mToolTips.SetToolTip(this.txtNumErrorBitsResult, GString("Rk2040"));
            this.mToolTips.SetToolTip(this.lblLeftNumErrorBitsResult, GString("Rk2040"));

            this.grpResultFound.Text = GString("Rk2023");
            this.grpResultDecoded.Text = GString("Rk2033");
            this.grpNominalGrid.Text = GString("Rk2045");

            this.grpResultFound.Text = GString("Rk2023");

            // Gui for the results section.
            this.lblLeftResultCenterX.Text = GString("Rk2025");
            this.mToolTips.SetToolTip(this.txtResultCenterX, GString("Rk2026"));
            this.mToolTips.SetToolTip(this.lblLeftResultCenterX, GString("Rk2026"));

            this.lblLeftResultCenterY.Text = GString("Rk2027");
            this.mToolTips.SetToolTip(this.txtResultCenterY, GString("Rk2028"));
            this.mToolTips.SetToolTip(this.lblLeftResultCenterY, GString("Rk2028"));

            this.lblLeftResultScale.Text = GString("Rk2029");
            this.mToolTips.SetToolTip(this.txtResultScale, GString("Rk2030"));
            this.mToolTips.SetToolTip(this.lblLeftResultScale, GString("Rk2030"));

            this.lblResultScore.Text = GString("Rk2031");
            this.mToolTips.SetToolTip(this.txtResultScore, GString("Rk2032"));
            this.mToolTips.SetToolTip(this.lblResultScore, GString("Rk2032"));

            this.lblDecodedResult.Text = GString("RkPDF417Edit1039");
            this.mToolTips.SetToolTip(this.txtDecodedResult, GString("Rk2035"));
            this.mToolTips.SetToolTip(this.lblDecodedResult, GString("Rk2035"));

            this.lblString.Text = GString("RkPDF417Edit1041");
            this.mToolTips.SetToolTip(this.txtResultString, GString("Rk2036"));
            this.mToolTips.SetToolTip(this.lblString, GString("Rk2036"));

            // The grid group already got its caption above; here it only gets a tooltip.
            this.mToolTips.SetToolTip(this.grpNominalGrid, GString("Rk2046"));
        }

        #region Public Properties
        /// <summary>
        /// Gets or sets the 2D Symbol result subject.
        ///</summary>
        public Cog2DSymbolResult Subject
        {
            get
            {
                // The base subject is cast to Cog2DSymbolResult. A null subject comes back as
                // null, but an object of another type would throw InvalidCastException.
                return (Cog2DSymbolResult)GetSubject();
            }
            set
            {
                // The value goes straight to the base class, which stores it and drives
                // InitializeFromSubject.
                SetSubject(value);
            }
        }
        #endregion Public Properties

        /*
         * Implementation of base class and abstracts
         */
        #region ICogEditControl method overrides

        #region InitializeFromSubject

        /// <summary>
        /// Subclasses must override this method to fill in the UI to reflect the subject properties.
        /// You must always call base.InitializeFromSubject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            // The base implementation runs before the fields are filled, as the summary above
            // requires.
            base.InitializeFromSubject();
            RefreshControl();
        }
        #endregion

        private void RefreshControl()
        {
            AssertSafe();

            // With no subject, every field is emptied, including the grid editor, and nothing is
            // read from Subject.
            if ( Subject == null )
            {
                // Clear everything
                ClearControl();
                return;
            }

            // Location, scale and grid are shown only when the symbol was found. With "g6", a
            // value of 123.456789 shows as "123.457" and 1234567.0 shows as "1.23457E+06".
            if (Subject.Found)
            {
                txtResultCenterX.Text = Subject.LocationX.ToString("g6");
                txtResultCenterY.Text = Subject.LocationY.ToString("g6");
                txtResultScale.Text = Subject.Scale.ToString("g6");

                // Display Result Grid
                this.shpRectangleAffineEdit.Subject = Subject.ResultGrid;
            }
            else
            {
                txtResultCenterX.Text = "";
                txtResultCenterY.Text = "";
                txtResultScale.Text = "";
                // Clearing the editor's subject keeps an earlier result's grid from staying on
                // screen.
                this.shpRectangleAffineEdit.Subject = null;
            }

            // The score is shown whether or not the symbol was found.
            txtResultScore.Text = Subject.Score.ToString("g6");

            // The decoded status box shows one of two resource strings, chosen by Decoded. The
            // string and error counts are filled only when Decoded is true.
            if (Subject.Decoded)
            {
                txtDecodedResult.Text = GString("RkPDF417Edit1043");
                txtResultString.Text = Subject.DecodedString;
                // "g6" on an integer also switches to exponent form once it passes six digits, so
                // 1234567 would show as "1.23457E+06".
                txtNumErrorsResult.Text = Subject.NumErrors.ToString("g6");
                txtNumErrorBitsResult.Text = Subject.NumErrorBits.ToString("g6");
            }
            else
            {
                txtDecodedResult.Text = GString("RkPDF417Edit1044");
                txtResultString.Text = "";
                txtNumErrorsResult.Text = "";
                txtNumErrorBitsResult.Text = "";
            }
        }

        /// <summary>
        /// Unlike the not-decoded case, the status box here is left empty rather than given a
        /// resource string.
        /// </summary>
        private void ClearControl()
        {
            txtDecodedResult.Text = "";
            txtResultString.Text = "";
            txtResultCenterX.Text = "";
            txtResultCenterY.Text = "";
            txtResultScale.Text = "";
            txtResultScore.Text = "";
            txtNumErrorsResult.Text = "";
            txtNumErrorBitsResult.Text = "";

            // The grid editor's subject is cleared as well, so no rectangle stays displayed.
            this.shpRectangleAffineEdit.Subject = null;
        }
        #endregion
    }
}
