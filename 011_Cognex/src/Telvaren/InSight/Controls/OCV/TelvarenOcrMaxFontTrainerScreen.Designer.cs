#pragma warning disable 1591

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    partial class TelvarenOcrMaxFontTrainerScreen
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        internal Cognex.Telvaren.Controls.TelvarenButton btnRelabel;
        internal Cognex.Telvaren.Controls.TelvarenButton btnDeleteCharacter;
        internal Cognex.Telvaren.Controls.TelvarenListBox lstModelInstances;
        internal Cognex.Telvaren.Controls.TelvarenListBox lstModelLetters;
        private Cognex.Telvaren.Controls.TelvarenButton btnOK;
        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenLabel telvarenLabel8;
        private Cognex.Telvaren.Controls.TelvarenSelector _selTrainingMode;
        internal Cognex.Telvaren.Controls.TelvarenButton btnTrain;
        internal Cognex.Telvaren.Controls.TelvarenLabel lblTrainString;
        internal Cognex.Telvaren.Controls.TelvarenButton btnEdit;
        internal Cognex.Telvaren.Controls.TelvarenButton btnDeleteAll;
        internal Cognex.Telvaren.Controls.TelvarenLabel lblCharactersInstances;
        internal Cognex.Telvaren.Controls.TelvarenLabel lblFontsCharacters;
        private Cognex.Telvaren.Controls.TelvarenLabel txtTrainingString;
        internal Cognex.Telvaren.Controls.TelvarenLabel telvarenLabel1;
        private Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel mcp_Controls;
        internal Cognex.Telvaren.Controls.TelvarenButton btnAutoTune;
        private Cognex.Telvaren.Controls.TelvarenViewControl telvarenDisplay;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                if (_ocrMaxFontTrainer != null)
                    _ocrMaxFontTrainer.OnDispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenOcrMaxFontTrainerScreen));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption3 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            this.btnRelabel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnDeleteCharacter = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lstModelInstances = new Cognex.Telvaren.Controls.TelvarenListBox();
            this.lstModelLetters = new Cognex.Telvaren.Controls.TelvarenListBox();
            this.btnOK = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.telvarenLabel8 = new Cognex.Telvaren.Controls.TelvarenLabel();
            this._selTrainingMode = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.btnTrain = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblTrainString = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnEdit = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnDeleteAll = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblCharactersInstances = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblFontsCharacters = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.txtTrainingString = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.telvarenLabel1 = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.mcp_Controls = new Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel();
            this.btnAutoTune = new Cognex.Telvaren.Controls.TelvarenButton();
            this.telvarenDisplay = new Cognex.Telvaren.Controls.TelvarenViewControl();
            this.mcp_Controls.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRelabel
            // 
            resources.ApplyResources(this.btnRelabel, "btnRelabel");
            this.btnRelabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnRelabel.Border.IndentSize = 2;
            this.btnRelabel.TelvarenDisabledImage = null;
            this.btnRelabel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRelabel.DisabledImage = null;
            this.btnRelabel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnRelabel.Image = global::Cognex.Telvaren.InSight.Resources.RelabelOcvSegment;
            this.btnRelabel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.btnRelabel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRelabel.Latched = false;
            this.btnRelabel.Name = "btnRelabel";
            this.btnRelabel.Pushed = false;
            this.btnRelabel.PushedBackgroundImage = null;
            this.btnRelabel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            this.btnRelabel.TextDecoration.DropShadow = true;
            this.btnRelabel.Click += new System.EventHandler(this.btnRelabel_Click);
            // 
            // btnDeleteCharacter
            // 
            resources.ApplyResources(this.btnDeleteCharacter, "btnDeleteCharacter");
            this.btnDeleteCharacter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnDeleteCharacter.Border.IndentSize = 2;
            this.btnDeleteCharacter.TelvarenDisabledImage = null;
            this.btnDeleteCharacter.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnDeleteCharacter.DisabledImage = null;
            this.btnDeleteCharacter.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDeleteCharacter.Image = global::Cognex.Telvaren.InSight.Resources.DeleteCharacterInstance;
            this.btnDeleteCharacter.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.btnDeleteCharacter.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnDeleteCharacter.Latched = false;
            this.btnDeleteCharacter.Name = "btnDeleteCharacter";
            this.btnDeleteCharacter.Pushed = false;
            this.btnDeleteCharacter.PushedBackgroundImage = null;
            this.btnDeleteCharacter.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            this.btnDeleteCharacter.TextDecoration.DropShadow = true;
            this.btnDeleteCharacter.Click += new System.EventHandler(this.btnDeleteCharacter_Click);
            // 
            // lstModelInstances
            // 
            this.lstModelInstances.AllowSelection = true;
            resources.ApplyResources(this.lstModelInstances, "lstModelInstances");
            this.lstModelInstances.BackColor = System.Drawing.Color.Gainsboro;
            this.lstModelInstances.Border.IndentSize = 6;
            this.lstModelInstances.Border.Inset = true;
            this.lstModelInstances.Border.Size = 2;
            this.lstModelInstances.ForeColor = System.Drawing.Color.DarkGreen;
            this.lstModelInstances.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.lstModelInstances.MultipleSelection = false;
            this.lstModelInstances.Name = "lstModelInstances";
            this.lstModelInstances.RowHeight = 50F;
            this.lstModelInstances.ScrollBarWidth = 50;
            this.lstModelInstances.ShowGrid = false;
            this.lstModelInstances.SingleSelection = true;
            this.lstModelInstances.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            this.lstModelInstances.SelectionChanged += new System.EventHandler(this.lstModelInstances_SelectionChanged);
            // 
            // lstModelLetters
            // 
            this.lstModelLetters.AllowSelection = true;
            resources.ApplyResources(this.lstModelLetters, "lstModelLetters");
            this.lstModelLetters.BackColor = System.Drawing.Color.Gainsboro;
            this.lstModelLetters.Border.IndentSize = 6;
            this.lstModelLetters.Border.Inset = true;
            this.lstModelLetters.Border.Size = 2;
            this.lstModelLetters.ForeColor = System.Drawing.Color.DarkGreen;
            this.lstModelLetters.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.lstModelLetters.MultipleSelection = false;
            this.lstModelLetters.Name = "lstModelLetters";
            this.lstModelLetters.RowHeight = 50F;
            this.lstModelLetters.ScrollBarWidth = 50;
            this.lstModelLetters.ShowGrid = false;
            this.lstModelLetters.SingleSelection = true;
            this.lstModelLetters.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            this.lstModelLetters.SelectionChanged += new System.EventHandler(this.lstModelLetters_SelectionChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(80)))), ((int)(((byte)(89)))));
            this.btnOK.TelvarenDisabledImage = null;
            this.btnOK.DisabledImage = null;
            this.btnOK.Image = global::Cognex.Telvaren.InSight.Resources.CheckMark;
            this.btnOK.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.btnOK.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOK.Latched = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Pushed = false;
            this.btnOK.PushedBackgroundImage = null;
            this.btnOK.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.btnOK.TextDecoration.DropShadow = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(80)))), ((int)(((byte)(89)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.Image = global::Cognex.Telvaren.InSight.Resources.XMark;
            this.btnCancel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // telvarenLabel8
            // 
            resources.ApplyResources(this.telvarenLabel8, "telvarenLabel8");
            this.telvarenLabel8.BackColor = System.Drawing.Color.Transparent;
            this.telvarenLabel8.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.telvarenLabel8.Border.IndentSize = 0;
            this.telvarenLabel8.Border.Margin = 0;
            this.telvarenLabel8.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.telvarenLabel8.Border.Size = 0;
            this.telvarenLabel8.TelvarenImage = null;
            this.telvarenLabel8.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenLabel8.Image = null;
            this.telvarenLabel8.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.telvarenLabel8.Name = "telvarenLabel8";
            this.telvarenLabel8.TabStop = false;
            this.telvarenLabel8.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.telvarenLabel8.TextDecoration.DropShadow = true;
            // 
            // _selTrainingMode
            // 
            resources.ApplyResources(this._selTrainingMode, "_selTrainingMode");
            this._selTrainingMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this._selTrainingMode.Border.IndentSize = 2;
            this._selTrainingMode.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption1.Image = global::Cognex.Telvaren.InSight.Resources.TrainAllOcvCharacters;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 0;
            telvarenSelectionOption2.Image = global::Cognex.Telvaren.InSight.Resources.TrainNewOcvCharacters;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 1;
            telvarenSelectionOption3.Image = global::Cognex.Telvaren.InSight.Resources.TrainSelectedOCRMaxCharacters;
            resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
            telvarenSelectionOption3.Value = 2;
            this._selTrainingMode.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
            telvarenSelectionOption1,
            telvarenSelectionOption2,
            telvarenSelectionOption3};
            this._selTrainingMode.DisabledForeColor = System.Drawing.Color.Gray;
            this._selTrainingMode.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this._selTrainingMode.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this._selTrainingMode.MaxSelections = 3;
            this._selTrainingMode.Name = "_selTrainingMode";
            this._selTrainingMode.RenderVertical = false;
            this._selTrainingMode.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this._selTrainingMode.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this._selTrainingMode.SelectedIndex = 0;
            this._selTrainingMode.SelectedValue = 0;
            this._selTrainingMode.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this._selTrainingMode.TextDecoration.DropShadow = true;
            this._selTrainingMode.SelectedIndexChanged += new System.EventHandler(this.selTrainingMode_SelectedIndexChanged);
            // 
            // btnTrain
            // 
            resources.ApplyResources(this.btnTrain, "btnTrain");
            this.btnTrain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnTrain.Border.IndentSize = 2;
            this.btnTrain.TelvarenDisabledImage = null;
            this.btnTrain.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnTrain.DisabledImage = null;
            this.btnTrain.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnTrain.Image = global::Cognex.Telvaren.InSight.Resources.AddCharactersToOcvFontTab;
            this.btnTrain.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.btnTrain.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnTrain.Latched = false;
            this.btnTrain.Name = "btnTrain";
            this.btnTrain.Pushed = false;
            this.btnTrain.PushedBackgroundImage = null;
            this.btnTrain.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            this.btnTrain.TextDecoration.DropShadow = true;
            this.btnTrain.Click += new System.EventHandler(this.btnTrain_Click);
            // 
            // lblTrainString
            // 
            resources.ApplyResources(this.lblTrainString, "lblTrainString");
            this.lblTrainString.BackColor = System.Drawing.Color.Transparent;
            this.lblTrainString.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblTrainString.Border.IndentSize = 0;
            this.lblTrainString.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.lblTrainString.TelvarenImage = null;
            this.lblTrainString.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTrainString.Image = null;
            this.lblTrainString.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.lblTrainString.Name = "lblTrainString";
            this.lblTrainString.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEdit.Border.IndentSize = 2;
            this.btnEdit.TelvarenDisabledImage = null;
            this.btnEdit.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEdit.DisabledImage = null;
            this.btnEdit.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEdit.Image = global::Cognex.Telvaren.InSight.Resources.OcvEditString;
            this.btnEdit.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.btnEdit.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEdit.Latched = false;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Pushed = false;
            this.btnEdit.PushedBackgroundImage = null;
            this.btnEdit.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            this.btnEdit.TextDecoration.DropShadow = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDeleteAll
            // 
            resources.ApplyResources(this.btnDeleteAll, "btnDeleteAll");
            this.btnDeleteAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnDeleteAll.Border.IndentSize = 2;
            this.btnDeleteAll.TelvarenDisabledImage = null;
            this.btnDeleteAll.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnDeleteAll.DisabledImage = null;
            this.btnDeleteAll.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDeleteAll.Image = global::Cognex.Telvaren.InSight.Resources.DeleteOcvFont;
            this.btnDeleteAll.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.btnDeleteAll.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnDeleteAll.Latched = false;
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Pushed = false;
            this.btnDeleteAll.PushedBackgroundImage = null;
            this.btnDeleteAll.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            this.btnDeleteAll.TextDecoration.DropShadow = true;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // lblCharactersInstances
            // 
            this.lblCharactersInstances.BackColor = System.Drawing.Color.Transparent;
            this.lblCharactersInstances.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblCharactersInstances.Border.IndentSize = 0;
            this.lblCharactersInstances.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.lblCharactersInstances.TelvarenImage = null;
            resources.ApplyResources(this.lblCharactersInstances, "lblCharactersInstances");
            this.lblCharactersInstances.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblCharactersInstances.Image = null;
            this.lblCharactersInstances.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.lblCharactersInstances.Name = "lblCharactersInstances";
            this.lblCharactersInstances.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            // 
            // lblFontsCharacters
            // 
            this.lblFontsCharacters.BackColor = System.Drawing.Color.Transparent;
            this.lblFontsCharacters.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblFontsCharacters.Border.IndentSize = 0;
            this.lblFontsCharacters.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.lblFontsCharacters.TelvarenImage = null;
            resources.ApplyResources(this.lblFontsCharacters, "lblFontsCharacters");
            this.lblFontsCharacters.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblFontsCharacters.Image = null;
            this.lblFontsCharacters.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.lblFontsCharacters.Name = "lblFontsCharacters";
            this.lblFontsCharacters.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            // 
            // txtTrainingString
            // 
            resources.ApplyResources(this.txtTrainingString, "txtTrainingString");
            this.txtTrainingString.BackColor = System.Drawing.Color.Gainsboro;
            this.txtTrainingString.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.txtTrainingString.Border.IndentSize = 1;
            this.txtTrainingString.Border.Margin = 1;
            this.txtTrainingString.TelvarenImage = null;
            this.txtTrainingString.DoubleClickEnabled = true;
            this.txtTrainingString.ForeColor = System.Drawing.Color.Black;
            this.txtTrainingString.Image = null;
            this.txtTrainingString.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.txtTrainingString.Name = "txtTrainingString";
            this.txtTrainingString.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.txtTrainingString.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // telvarenLabel1
            // 
            resources.ApplyResources(this.telvarenLabel1, "telvarenLabel1");
            this.telvarenLabel1.BackColor = System.Drawing.Color.Transparent;
            this.telvarenLabel1.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.telvarenLabel1.Border.IndentSize = 0;
            this.telvarenLabel1.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.telvarenLabel1.TelvarenImage = null;
            this.telvarenLabel1.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenLabel1.Image = null;
            this.telvarenLabel1.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.telvarenLabel1.Name = "telvarenLabel1";
            this.telvarenLabel1.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            // 
            // mcp_Controls
            // 
            resources.ApplyResources(this.mcp_Controls, "mcp_Controls");
            this.mcp_Controls.BackColor = System.Drawing.Color.Transparent;
            this.mcp_Controls.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.mcp_Controls.Border.IndentSize = 0;
            this.mcp_Controls.Border.Margin = 0;
            this.mcp_Controls.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.mcp_Controls.Border.Size = 0;
            this.mcp_Controls.Controls.Add(this.btnRelabel);
            this.mcp_Controls.Controls.Add(this.btnAutoTune);
            this.mcp_Controls.Controls.Add(this.btnTrain);
            this.mcp_Controls.Controls.Add(this.btnDeleteCharacter);
            this.mcp_Controls.Controls.Add(this.btnDeleteAll);
            this.mcp_Controls.HorizontalGap = 2;
            this.mcp_Controls.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.mcp_Controls.Name = "mcp_Controls";
            this.mcp_Controls.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Top | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            this.mcp_Controls.VerticalGap = 2;
            // 
            // btnAutoTune
            // 
            resources.ApplyResources(this.btnAutoTune, "btnAutoTune");
            this.btnAutoTune.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnAutoTune.Border.IndentSize = 2;
            this.btnAutoTune.TelvarenDisabledImage = null;
            this.btnAutoTune.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnAutoTune.DisabledImage = null;
            this.btnAutoTune.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnAutoTune.Image = global::Cognex.Telvaren.InSight.Resources.AutoTuneTab;
            this.btnAutoTune.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.btnAutoTune.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnAutoTune.Latched = false;
            this.btnAutoTune.Name = "btnAutoTune";
            this.btnAutoTune.Pushed = false;
            this.btnAutoTune.PushedBackgroundImage = null;
            this.btnAutoTune.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            this.btnAutoTune.TextDecoration.DropShadow = true;
            this.btnAutoTune.Click += new System.EventHandler(this.btnAutoTune_Click);
            // 
            // telvarenDisplay
            // 
            resources.ApplyResources(this.telvarenDisplay, "telvarenDisplay");
            this.telvarenDisplay.BackColor = System.Drawing.Color.Transparent;
            this.telvarenDisplay.ForeColor = System.Drawing.Color.Black;
            this.telvarenDisplay.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Middle | Cognex.Telvaren.Drawing.TelvarenAlignment.Right)));
            this.telvarenDisplay.Name = "telvarenDisplay";
            this.telvarenDisplay.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.Top | Cognex.Telvaren.Drawing.TelvarenAlignment.Center)));
            // 
            // TelvarenOcrMaxFontTrainerScreen
            // 
            this.BackgroundImage = global::Cognex.Telvaren.InSight.Resources.DiamondPlate;
            this.Controls.Add(this.telvarenDisplay);
            this.Controls.Add(this.lstModelInstances);
            this.Controls.Add(this.mcp_Controls);
            this.Controls.Add(this.txtTrainingString);
            this.Controls.Add(this.lblCharactersInstances);
            this.Controls.Add(this.lblFontsCharacters);
            this.Controls.Add(this.telvarenLabel1);
            this.Controls.Add(this.lblTrainString);
            this.Controls.Add(this._selTrainingMode);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.telvarenLabel8);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.lstModelLetters);
            this.Name = "TelvarenOcrMaxFontTrainerScreen";
            resources.ApplyResources(this, "$this");
            this.Closed += new System.EventHandler(this.TelvarenOcrMaxFontTrainerScreen_Closed);
            this.mcp_Controls.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
