namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    partial class AutoTuneSettingsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoTuneSettingsControl));
            this.tableLayoutPanelSettings = new System.Windows.Forms.TableLayoutPanel();
            this.labelAutoSaveFileName = new Cognex.Controls.Label();
            this.numericUpDownNumResults = new Cognex.InSight.Controls.UI.NumericEdit();
            this.labelNumResults = new Cognex.Controls.Label();
            this.labelParameterSteps = new Cognex.Controls.Label();
            this.numericUpDownParameterSteps = new Cognex.InSight.Controls.UI.NumericEdit();
            this.buttonLockParams = new Cognex.InSight.Controls.UI.Button();
            this.textBoxAutoSaveFileName = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParameterSteps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonLockParams)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanelSettings
            // 
            resources.ApplyResources(this.tableLayoutPanelSettings, "tableLayoutPanelSettings");
            this.tableLayoutPanelSettings.Controls.Add(this.labelAutoSaveFileName, 0, 2);
            this.tableLayoutPanelSettings.Controls.Add(this.numericUpDownNumResults, 1, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.labelNumResults, 0, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.labelParameterSteps, 0, 1);
            this.tableLayoutPanelSettings.Controls.Add(this.numericUpDownParameterSteps, 1, 1);
            this.tableLayoutPanelSettings.Controls.Add(this.buttonLockParams, 1, 3);
            this.tableLayoutPanelSettings.Controls.Add(this.textBoxAutoSaveFileName, 1, 2);
            this.tableLayoutPanelSettings.Name = "tableLayoutPanelSettings";
            // 
            // labelAutoSaveFileName
            // 
            resources.ApplyResources(this.labelAutoSaveFileName, "labelAutoSaveFileName");
            this.labelAutoSaveFileName.BackColor = System.Drawing.Color.Transparent;
            this.labelAutoSaveFileName.Name = "labelAutoSaveFileName";
            // 
            // numericUpDownNumResults
            // 
            resources.ApplyResources(this.numericUpDownNumResults, "numericUpDownNumResults");
            this.numericUpDownNumResults.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumResults.Name = "numericUpDownNumResults";
            this.numericUpDownNumResults.RootElement.MinSize = new System.Drawing.Size(0, 20);
            this.numericUpDownNumResults.TabStop = false;
            this.numericUpDownNumResults.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumResults.ValueChanged += new System.EventHandler(this.numericUpDownNumResults_ValueChanged);
            // 
            // labelNumResults
            // 
            resources.ApplyResources(this.labelNumResults, "labelNumResults");
            this.labelNumResults.BackColor = System.Drawing.Color.Transparent;
            this.labelNumResults.Name = "labelNumResults";
            // 
            // labelParameterSteps
            // 
            resources.ApplyResources(this.labelParameterSteps, "labelParameterSteps");
            this.labelParameterSteps.BackColor = System.Drawing.Color.Transparent;
            this.labelParameterSteps.Name = "labelParameterSteps";
            // 
            // numericUpDownParameterSteps
            // 
            resources.ApplyResources(this.numericUpDownParameterSteps, "numericUpDownParameterSteps");
            this.numericUpDownParameterSteps.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownParameterSteps.Name = "numericUpDownParameterSteps";
            this.numericUpDownParameterSteps.RootElement.MinSize = new System.Drawing.Size(0, 20);
            this.numericUpDownParameterSteps.TabStop = false;
            this.numericUpDownParameterSteps.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownParameterSteps.ValueChanged += new System.EventHandler(this.numericUpDownParameterSteps_ValueChanged);
            // 
            // buttonLockParams
            // 
            resources.ApplyResources(this.buttonLockParams, "buttonLockParams");
            this.buttonLockParams.Name = "buttonLockParams";
            this.buttonLockParams.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.buttonLockParams.Click += new System.EventHandler(this.buttonLockParams_Click);
            // 
            // textBoxAutoSaveFileName
            // 
            resources.ApplyResources(this.textBoxAutoSaveFileName, "textBoxAutoSaveFileName");
            this.textBoxAutoSaveFileName.Name = "textBoxAutoSaveFileName";
            this.textBoxAutoSaveFileName.TextChanged += new System.EventHandler(this.textBoxAutoSaveFileName_TextChanged);
            this.textBoxAutoSaveFileName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxAutoSaveFileName_KeyPress);
            // 
            // AutoTuneSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelSettings);
            this.Name = "AutoTuneSettingsControl";
            this.tableLayoutPanelSettings.ResumeLayout(false);
            this.tableLayoutPanelSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownParameterSteps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonLockParams)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSettings;
        private Cognex.Controls.Label labelParameterSteps;
        private Cognex.InSight.Controls.UI.NumericEdit numericUpDownParameterSteps;
        private Cognex.InSight.Controls.UI.Button buttonLockParams;
        private Cognex.InSight.Controls.UI.NumericEdit numericUpDownNumResults;
        private Cognex.Controls.Label labelNumResults;
        private Cognex.Controls.Label labelAutoSaveFileName;
        private System.Windows.Forms.TextBox textBoxAutoSaveFileName;
    }
}
