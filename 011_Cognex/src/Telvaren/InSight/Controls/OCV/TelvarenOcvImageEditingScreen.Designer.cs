namespace Cognex.Telvaren.InSight.Controls.OCV {
    using System;

    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.ComponentModel.Implementation;
    using Cognex.Telvaren.Controls;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.Geometry;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Imaging.Implementation;
    using Cognex.Telvaren.UserInterface;
    using Cognex.Telvaren.View;
    using Cognex.Telvaren.View.Implementation;

    using Cognex.InSight.Internal;

    internal class TelvarenOcvImageEditingScreen : TelvarenScreen {
        /// <summary>
        /// Holds a reference to the ImageBuffer that the user sees, and wants to change.
        /// </summary>
        public Cognex.InSight.Internal.ISolmetorImageBuffer Image { 
            get {
                Cognex.InSight.Internal.ISolmetorImageBuffer retVal = _image;
                
                // if the user has made modifications to the image buffer, return
                // the edited image instead of the original one
                if (ImageModified) {
                    try {
                        retVal = TelvarenOcvUtilities.ConvertITelvarenImageBufferToISolmetorImageBuffer(_imageView.Image.Buffer);
                    }
                    catch (Exception e) {
                        retVal = _image;
                        TelvarenApplication.LogCriticalException("ConvertITelvarenImageBufferToISolmetorImageBuffer", e);
                    }
                }
                
                return retVal;
            }
            set { 
                _image = value; 
                
                // update the ImageView with the image
                TelvarenImage image = TelvarenOcvUtilities.ConvertISolmetorImageBufferToTelvarenImage(_image);
                _imageView.Content = image;
                _editView.ZoomToFit();
            }
        }
        
        /// <summary>
        /// Has the user modified the image?
        /// This will be true after they make any change, but doesn't track
        /// how many times they have.
        /// </summary>
        public bool ImageModified { 
            get { 
                return (_commandManager.Modified || _commandManager.ExceededCommandLimit); 
            }
        }
        
        /// <summary>
        /// Flag for if the image is Read-Only.
        /// When set, the screen disables the Image Editing controls and
        /// shows a warning on the screen about being ReadOnly.
        /// </summary>
        public bool ImageIsReadOnly {
            get {
                return _imageIsReadOnly;
            }
            set {
                _imageIsReadOnly = value;
                optBlackWhite.Enabled = !_imageIsReadOnly;
                optCursor.Enabled = !_imageIsReadOnly;
                lblReadonlyWarning.Visible = _imageIsReadOnly;
            }
        }

        public TelvarenOcvImageEditingScreen(TelvarenOcvOcrFontTrainerScreen trainer) {
            InitializeComponent();
            _trainer = trainer;

            // the image view sits inside a zoom/pan view so the user can navigate while editing
            _imageView = new TelvarenImageView(new TelvarenNamedItem("Image", "Image", null));
            _editView = new TelvarenZoomPanControlView(new TelvarenNamedItem("ImageService", "ImageService", null));
            _editView.AddView(_imageView);
            telvarenImageEdit.View = _editView;

            optBlackWhite.SelectedIndex = 0;
            optCursor.SelectedIndex = 0;

            _setPixel = new TelvarenOcvImageSetPixelHandler(delegate(TelvarenVector2 pt, TelvarenColor color) {
                if (_imageView != null && _imageView.Image != null) {
                    _imageView.BeginUpdate();
                    try {
                        _imageView.Image.SetPixel((TelvarenVector2F)pt, color);
                        telvarenImageEdit.Invalidate();
                    }
                    catch (Exception e) {
                        TelvarenApplication.LogCriticalException("TelvarenOcvImageEditingScreen._setPixel", e);
                    }
                    _imageView.EndUpdate();
                }
            });

            UpdateUndoRedoButtons();
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);

            // compact layout for small screens
            if (Height < 480 && lblReadonlyWarning.Height != 60) {
                optBlackWhite.Height = 36;
                optBlackWhite.Left = Bounds.Width - 153;
                lblReadonlyWarning.Height = 60;
                lblReadonlyWarning.Left = Bounds.Width - 153;
                lblReadonlyWarning.Top = Bounds.Bottom - 181;
            }
        }

        /// <summary>
        /// Checks whether the given point lies outside of the image being edited.
        /// </summary>
        private bool PointIsOutsideImage(TelvarenVector2 pt) {
            TelvarenRectangle imageBounds = _imageView.Image.Bounds.Round();
            return !imageBounds.Contains(pt);
        }

        private TelvarenOcvImageEditMode ConvertIndexToMode(int index) {
            TelvarenOcvImageEditMode mode = (TelvarenOcvImageEditMode)(-1);
            switch (index) {
                case 0:
                    mode = TelvarenOcvImageEditMode.None;
                    break;
                case 1:
                    mode = TelvarenOcvImageEditMode.Pixel;
                    break;
            }
            return mode;
        }

        private TelvarenColor ConvertIndexToColor(int index) {
            TelvarenColor color = TelvarenColors.Empty;
            switch (index) {
                case 0:
                    color = TelvarenColors.Black;
                    break;
                case 1:
                    color = TelvarenColors.White;
                    break;
            }
            return color;
        }

        /// <summary>
        /// Sets the pixel under the mouse to the new color, recording the change
        /// in the edit history.
        /// </summary>
        private void ModifyPixel(TelvarenVector2F mousePt, TelvarenColor newColor) {
            try {
                TelvarenVector2 imagePt = ((ITelvarenTransform2D)_imageView.ClientToFrameTransform).MapPoint(mousePt).Floor();
                if (!PointIsOutsideImage(imagePt)) {
                    TelvarenColor oldColor = _imageView.Image.GetPixel((TelvarenVector2F)imagePt);
                    if (oldColor != newColor) {
                        TelvarenOcvImageEditPixel pixel = new TelvarenOcvImageEditPixel(oldColor, newColor, imagePt);
                        TelvarenOcvImageSetPixelsCommand command = new TelvarenOcvImageSetPixelsCommand(_setPixel, new TelvarenOcvImageEditPixel[] { pixel });
                        _commandManager.Add(command, true);
                        UpdateUndoRedoButtons();
                    }
                }
            }
            catch (Exception) {
            }
        }

        private void UpdateUndoRedoButtons() {
            btnUndo.Enabled = _commandManager.CanUndo;
            btnRedo.Enabled = _commandManager.CanRedo;
        }

        private void optCursor_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                if (optCursor.SelectedIndex > -1) {
                    _currentMode = ConvertIndexToMode(optCursor.SelectedIndex);
                }
            }
            catch (Exception ex) {
                TelvarenApplication.LogCriticalException("optCursor_SelectedIndexChanged", ex);
            }
        }

        private void optBlackWhite_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                if (optBlackWhite.SelectedIndex > -1) {
                    _currentColor = ConvertIndexToColor(optBlackWhite.SelectedIndex);
                    _currentBackColor = ConvertIndexToColor(1 - optBlackWhite.SelectedIndex);
                }
            }
            catch (Exception ex) {
                TelvarenApplication.LogCriticalException("optBlackWhite_SelectedIndexChanged", ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e) {
            Close(TelvarenDialogResult.OK);
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            Close(TelvarenDialogResult.Cancel);
        }

        private void btnUndo_Click(object sender, EventArgs e) {
            try {
                _commandManager.Undo();
                UpdateUndoRedoButtons();
            }
            catch (Exception ex) {
                TelvarenApplication.LogCriticalException("btnUndo_Click", ex);
            }
        }

        private void btnRedo_Click(object sender, EventArgs e) {
            try {
                _commandManager.Redo();
                UpdateUndoRedoButtons();
            }
            catch (Exception ex) {
                TelvarenApplication.LogCriticalException("btnRedo_Click", ex);
            }
        }

        private void telvarenImageEdit_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            try {
                telvarenImageEdit.Capture = true;
                telvarenImageEdit.Capture = MouseAction(e);
            }
            catch (Exception ex) {
                TelvarenApplication.LogCriticalException("telvarenImageEdit_MouseDown", ex);
            }
        }

        private void telvarenImageEdit_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            try {
                if (telvarenImageEdit.Capture) {
                    telvarenImageEdit.Capture = MouseAction(e);
                }
            }
            catch (Exception ex) {
                TelvarenApplication.LogCriticalException("telvarenImageEdit_MouseMove", ex);
            }
        }

        private void telvarenImageEdit_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            try {
                telvarenImageEdit.Capture = false;
            }
            catch (Exception ex) {
                TelvarenApplication.LogCriticalException("telvarenImageEdit_MouseUp", ex);
            }
        }

        /// <summary>
        /// Applies the current editing mode at the mouse position.
        /// The right mouse button draws with the background color.
        /// </summary>
        /// <returns>true if the mouse should stay captured.</returns>
        private bool MouseAction(System.Windows.Forms.MouseEventArgs e) {
            if (telvarenImageEdit.Capture && !ImageIsReadOnly && _currentMode == TelvarenOcvImageEditMode.Pixel) {
                ModifyPixel(new TelvarenVector2F(e.X, e.Y), 
                            e.Button == System.Windows.Forms.MouseButtons.Right ? _currentBackColor : _currentColor);
                return true;
            }
            return false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenOcvImageEditingScreen));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption3 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption4 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            this.optBlackWhite = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnUndo = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnRedo = new Cognex.Telvaren.Controls.TelvarenButton();
            this.telvarenImageEdit = new Cognex.Telvaren.Controls.TelvarenViewControl();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.optCursor = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.lblReadonlyWarning = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.telvarenLabel5 = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.SuspendLayout();
            // 
            // optBlackWhite
            // 
            resources.ApplyResources(this.optBlackWhite, "optBlackWhite");
            this.optBlackWhite.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.optBlackWhite.Border.Margin = 0;
            this.optBlackWhite.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption1.Image = null;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 0;
            telvarenSelectionOption2.Image = null;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 1;
            this.optBlackWhite.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2};
            this.optBlackWhite.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.optBlackWhite.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.optBlackWhite.MaxSelections = 2;
            this.optBlackWhite.Name = "optBlackWhite";
            this.optBlackWhite.RenderVertical = false;
            this.optBlackWhite.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.optBlackWhite.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.optBlackWhite.SelectedIndex = 0;
            this.optBlackWhite.SelectedValue = 0;
            this.optBlackWhite.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.optBlackWhite.SelectedIndexChanged += new System.EventHandler(this.optBlackWhite_SelectedIndexChanged);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = Resources.CheckMark;
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.btnOk.TextDecoration.DropShadow = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnUndo
            // 
            resources.ApplyResources(this.btnUndo, "btnUndo");
            this.btnUndo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnUndo.TelvarenDisabledImage = null;
            this.btnUndo.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnUndo.DisabledImage = null;
            this.btnUndo.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnUndo.Image = Resources.Undo;
            this.btnUndo.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnUndo.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnUndo.Latched = false;
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Pushed = false;
            this.btnUndo.PushedBackgroundImage = null;
            this.btnUndo.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.btnUndo.TextDecoration.DropShadow = true;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnRedo
            // 
            resources.ApplyResources(this.btnRedo, "btnRedo");
            this.btnRedo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnRedo.TelvarenDisabledImage = null;
            this.btnRedo.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnRedo.DisabledImage = null;
            this.btnRedo.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnRedo.Image = Resources.Redo;
            this.btnRedo.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnRedo.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRedo.Latched = false;
            this.btnRedo.Name = "btnRedo";
            this.btnRedo.Pushed = false;
            this.btnRedo.PushedBackgroundImage = null;
            this.btnRedo.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.btnRedo.TextDecoration.DropShadow = true;
            this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
            // 
            // telvarenImageEdit
            // 
            resources.ApplyResources(this.telvarenImageEdit, "telvarenImageEdit");
            this.telvarenImageEdit.BackColor = System.Drawing.Color.Gray;
            this.telvarenImageEdit.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.telvarenImageEdit.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.telvarenImageEdit.Name = "telvarenImageEdit";
            this.telvarenImageEdit.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.telvarenImageEdit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.telvarenImageEdit_MouseMove);
            this.telvarenImageEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.telvarenImageEdit_MouseDown);
            this.telvarenImageEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.telvarenImageEdit_MouseUp);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.btnCancel.TextDecoration.DropShadow = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // optCursor
            // 
            resources.ApplyResources(this.optCursor, "optCursor");
            this.optCursor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.optCursor.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption3.Image = Resources.Pointer;
            resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
            telvarenSelectionOption3.Value = 0;
            telvarenSelectionOption4.Image = Resources.Pen;
            resources.ApplyResources(telvarenSelectionOption4, "telvarenSelectionOption4");
            telvarenSelectionOption4.Value = 1;
            this.optCursor.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption3,
        telvarenSelectionOption4};
            this.optCursor.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.optCursor.MaxSelections = 2;
            this.optCursor.Name = "optCursor";
            this.optCursor.RenderVertical = false;
            this.optCursor.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.optCursor.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.optCursor.SelectedIndex = 0;
            this.optCursor.SelectedValue = 0;
            this.optCursor.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.optCursor.SelectedIndexChanged += new System.EventHandler(this.optCursor_SelectedIndexChanged);
            // 
            // lblReadonlyWarning
            // 
            resources.ApplyResources(this.lblReadonlyWarning, "lblReadonlyWarning");
            this.lblReadonlyWarning.BackColor = System.Drawing.Color.LightGray;
            this.lblReadonlyWarning.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblReadonlyWarning.Border.IndentSize = 2;
            this.lblReadonlyWarning.TelvarenImage = null;
            this.lblReadonlyWarning.ForeColor = System.Drawing.Color.DarkRed;
            this.lblReadonlyWarning.Image = null;
            this.lblReadonlyWarning.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblReadonlyWarning.Name = "lblReadonlyWarning";
            this.lblReadonlyWarning.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // telvarenLabel5
            // 
            resources.ApplyResources(this.telvarenLabel5, "telvarenLabel5");
            this.telvarenLabel5.BackColor = System.Drawing.Color.Transparent;
            this.telvarenLabel5.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.telvarenLabel5.Border.IndentSize = 0;
            this.telvarenLabel5.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.telvarenLabel5.TelvarenImage = null;
            this.telvarenLabel5.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenLabel5.Image = null;
            this.telvarenLabel5.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.telvarenLabel5.Name = "telvarenLabel5";
            this.telvarenLabel5.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // TelvarenOcvImageEditingScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.telvarenLabel5);
            this.Controls.Add(this.lblReadonlyWarning);
            this.Controls.Add(this.optCursor);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.telvarenImageEdit);
            this.Controls.Add(this.btnRedo);
            this.Controls.Add(this.btnUndo);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.optBlackWhite);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.Name = "TelvarenOcvImageEditingScreen";
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private Cognex.Telvaren.Controls.TelvarenSelector optBlackWhite;
        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        private Cognex.Telvaren.Controls.TelvarenButton btnUndo;
        private Cognex.Telvaren.Controls.TelvarenButton btnRedo;
        private Cognex.Telvaren.Controls.TelvarenViewControl telvarenImageEdit;
        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenSelector optCursor;
        internal Cognex.Telvaren.Controls.TelvarenLabel lblReadonlyWarning;
        internal Cognex.Telvaren.Controls.TelvarenLabel telvarenLabel5;
        #endregion

        /// <summary>
        /// This is the TelvarenView the image is contained in
        /// </summary>
        private readonly TelvarenImageView _imageView;

        /// <summary>
        /// This is the TelvarenView that contains the image being edited.  Allows
        /// the editing to take place while the user pans and zooms.
        /// </summary>
        private readonly TelvarenZoomPanControlView _editView;
        private TelvarenOcvOcrFontTrainerScreen _trainer;
        private Cognex.InSight.Internal.ISolmetorImageBuffer _image;

        /// <summary>
        /// Flag for if the image is Read-Only.  If so, the editing controls will be
        /// disabled and replaced with a warning.
        /// </summary>
        private bool _imageIsReadOnly;
        
        /// <summary>
        /// Color currently being drawn.
        /// </summary>
        private Cognex.Telvaren.Drawing.TelvarenColor _currentColor = TelvarenColors.Black;

        /// <summary>
        /// Background color currently being drawn.
        /// </summary>
        private Cognex.Telvaren.Drawing.TelvarenColor _currentBackColor = TelvarenColors.White;

        /// <summary>
        /// Enum used to decide what editing function to use on the image.
        /// </summary>
        private enum TelvarenOcvImageEditMode {
            None = 0,
            Pixel = 1
        }

        /// <summary>
        /// Holds the current mode being used when clicking or dragging on the image.
        /// </summary>
        private TelvarenOcvImageEditMode _currentMode;
        
        /// <summary>
        /// Handler which stores the function pointer for the function that actually
        /// modifies the pixel in the image.
        /// </summary>
        private readonly TelvarenOcvImageSetPixelHandler _setPixel;

        /// <summary>
        /// Represents the edit history for the image being edited
        /// </summary>
        private readonly TelvarenOcvImageEditCommandManager _commandManager = new TelvarenOcvImageEditCommandManager(500);
    }
}
