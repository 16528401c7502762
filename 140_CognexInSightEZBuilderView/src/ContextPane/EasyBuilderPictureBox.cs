/*
 * Shows an EasyBuilder tool's model image with its trained-feature graphics drawn over it, next to
 * a train button. The control subscribes to the system's ResultsChanged event. Each change
 * rebuilds the marked image from the current result graphics, unless live acquisition is on, and
 * then refreshes the button's enabled state and text. The table layout gives the full width either
 * to the picture or to the "image not available" label, depending on whether a model image was
 * found. The nested format provider styles trained-feature cells, and the control disposes each
 * bitmap it replaces in the picture box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public class EasyBuilderPictureBox : UserControl, IHaveLayoutConstraints
    {
        #region Members
        /// <summary>
        /// Graphics from the trained-features cell are drawn only when their Id equals this value;
        /// see IsGraphicVisible.
        /// </summary>
        private const int TrainedFeaturesGraphicId = -2;

        private readonly string TrainText = EZBuilderView.Resources.EZBuilderView.Train;
        private readonly string EditModelRegionText = EZBuilderView.Resources.EZBuilderView.ModelRegion;

        private readonly EventHandler mTrainButtonHandler;
        private readonly EasyBuilderTool mTool;
        private EasyBuilderSystem mEasyBuilderSystem;
        private readonly CellFormatProvider mCellFormatProvider;
        /// <summary>
        /// Set by UpdatePictureBox and read by UpdateLayout, including from OnLoad; it stays false
        /// until a model image has been found.
        /// </summary>
        private bool mIsImageDisplayed;

        private IContainer components;
        private Cognex.InSight.Controls.UI.Button btnTrain;
        private PictureBox pictureBox;
        private Cognex.InSight.Controls.UI.Label lblImageNotAvailable;
        private TableLayoutPanel tableLayoutPanel1;
        #endregion Members

        #region Construction
        /// <summary>
        /// Builds the child controls and the format provider only, leaving the tool, system and
        /// handler unset; the public constructor chains here first.
        /// </summary>
        internal EasyBuilderPictureBox()
        {
            InitializeComponent();

            mCellFormatProvider = new CellFormatProvider(this);
        }

        public EasyBuilderPictureBox(EasyBuilderSystem system, EasyBuilderTool tool, EventHandler trainButtonHandler)
            : this()
        {
            // Assigning through the property also subscribes to ResultsChanged, so later result
            // updates reach UpdateResults.
            EasyBuilderSystem = system;
            mTool = tool;
            mTrainButtonHandler = trainButtonHandler;
            UpdateButtonText();
            UpdateTrainEnabled();
            // The click handler receives the button as sender, so the tag lets it reach the tool.
            btnTrain.Tag = tool;
            UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                // DoDispose runs only on the disposing path, where managed objects may still be
                // touched.
                DoDispose();
            }
            base.Dispose(disposing);
        }

        private void DoDispose()
        {
            // Assigning null through the property unsubscribes from ResultsChanged, so the system
            // stops calling back into a disposed control.
            EasyBuilderSystem = null;
            btnTrain?.Dispose();
            // SetImage(null) disposes the bitmap currently shown.
            SetImage(null);
            lblImageNotAvailable.Dispose();
        }
        #endregion Construction

        #region Properties

        private EasyBuilderSystem EasyBuilderSystem
        {
            get { return mEasyBuilderSystem; }
            // The old system is detached before the new one is attached, so reassigning the same
            // instance still leaves exactly one subscription.
            set
            {
                if (mEasyBuilderSystem != null)
                    mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;

                mEasyBuilderSystem = value;

                if (mEasyBuilderSystem != null)
                    mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;
            }
        }
        #endregion Properties

        #region Events Management
        private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
        {
            UpdateResults();
        }
        #endregion Events Management

        #region Private Methods

        private bool IsFromTrainedFeaturesCell(SolmetorCellLocation location)
        {
            if (mTool == null)
                return false;

            return mTool.TrainedFeaturesLocation == location;
        }

        /// <summary>
        /// Crosses and null are rejected before the Id test, so only non-cross graphics whose Id is
        /// -2 are drawn.
        /// </summary>
        private bool IsGraphicVisible(SolmetorGraphic graphic)
        {
            if (graphic is SolmetorGraphicCross)
                return false;

            if (graphic == null)
                return false;

            return graphic.Id == TrainedFeaturesGraphicId;
        }

        private void UpdateResults()
        {
            // With no system or no connected InSight object, nothing is updated, including the
            // button.
            if (mEasyBuilderSystem?.InSight == null)
                return;

            // During live acquisition the current picture is kept, but the button state and text
            // below are still refreshed.
            if (!mEasyBuilderSystem.InSightLiveAcquisition)
            {
                var markedGraphics = new List<SolmetorDisplayableGraphic>();
                var imageGraphics = mEasyBuilderSystem.InSight.Results.Graphics;
                SolmetorGraphicImage modelImage = null;

                // If several image graphics sit at the model location, the last one in the result
                // list wins.
                foreach (SolmetorGraphic graphic in imageGraphics)
                {
                    var location = graphic.CellLocation;

                    // The image test comes first, so a graphic that is an image at the model
                    // location never reaches the trained-features branch.
                    if ((location == mTool.ModelImageLocation) && (graphic is SolmetorGraphicImage))
                    {
                        modelImage = (SolmetorGraphicImage)graphic;
                    }
                    else if (IsFromTrainedFeaturesCell(location) && IsGraphicVisible(graphic))
                    {
                        var cell = mEasyBuilderSystem.GetCell(location);
                        SolmetorDisplayableGraphic dgraphic = mEasyBuilderSystem.Display.InteractiveGraphics.GetDisplayableGraphic(graphic, cell, null);
                        // Overrides the graphic's color with the green of the trained-features
                        // format.
                        dgraphic.Color = mCellFormatProvider.TrainedFeaturesFormat.ForeColor;
                        markedGraphics.Add(dgraphic);
                    }
                }
                // A null modelImage hides the picture and shows the "not available" label instead.
                UpdatePictureBox(modelImage, markedGraphics);
            }
            UpdateTrainEnabled();
            UpdateButtonText();
        }

        private void UpdateButtonText()
        {
            // For example, ModelRegionEnabled true gives the Train text; false gives the model
            // region text.
            string newText = mTool.ModelRegionEnabled ? TrainText : EditModelRegionText;

            if (btnTrain.Text != newText)
                btnTrain.Text = newText;
        }

        private void btnTrain_Click(object sender, EventArgs e)
        {
            // The text is refreshed after the handler so it reflects any change the handler made
            // to ModelRegionEnabled.
            mTrainButtonHandler?.Invoke(sender, e);
            UpdateButtonText();
        }

        private void UpdatePictureBox(SolmetorGraphicImage image, IEnumerable<SolmetorDisplayableGraphic> graphics)
        {
            if (image != null)
            {
                // The creator draws the graphics onto the model image, and the format provider
                // gives each graphic its cell's style.
                var creator = new SolmetorMarkedImageCreator(image.Image, graphics, mEasyBuilderSystem.InSight);
                creator.CellFormatProvider = mCellFormatProvider;
                SetImage(creator.CreateImage());
                lblImageNotAvailable.Visible = false;
                pictureBox.Visible = true;
                mIsImageDisplayed = true;
            }
            else
            {
                SetImage(null);
                pictureBox.Visible = false;
                lblImageNotAvailable.Visible = true;
                mIsImageDisplayed = false;
            }
            UpdateLayout();
        }

        /// <summary>
        /// The old image is detached before it is disposed, so the PictureBox never holds a
        /// disposed image. Every image passed in becomes owned by this control.
        /// </summary>
        private void SetImage(Image image)
        {
            var currentImage = pictureBox.Image;

            if (currentImage != null)
            {
                pictureBox.Image = null;
                currentImage.Dispose();
            }

            pictureBox.Image = image;
        }

        private void UpdateLayout()
        {
            int pictureBoxIndex = tableLayoutPanel1.GetColumn(pictureBox);
            // Despite its name, this is the label's column, which the designer puts at 0; the
            // picture box is at 1.
            int trainButtonIndex = tableLayoutPanel1.GetColumn(lblImageNotAvailable);

            // Suspending layout makes both column-style changes apply in a single layout pass.
            tableLayoutPanel1.SuspendLayout();

            if (mIsImageDisplayed)
            {
                // With an image, the picture column takes 100 percent of the spare width and the
                // label column shrinks to its content.
                tableLayoutPanel1.ColumnStyles[pictureBoxIndex] = new ColumnStyle(SizeType.Percent, 100);
                tableLayoutPanel1.ColumnStyles[trainButtonIndex] = new ColumnStyle(SizeType.AutoSize);
            }
            else
            {
                tableLayoutPanel1.ColumnStyles[trainButtonIndex] = new ColumnStyle(SizeType.Percent, 100);
                tableLayoutPanel1.ColumnStyles[pictureBoxIndex] = new ColumnStyle(SizeType.AutoSize);
            }

            tableLayoutPanel1.ResumeLayout(true);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Applies the column styles once the handle exists; before any results arrive,
            // mIsImageDisplayed is false, so the label column gets the width.
            UpdateLayout();
        }

        private void UpdateTrainEnabled()
        {
            // Training needs every condition at once: the tool allows training, the tool is
            // enabled, the sensor is connected and live acquisition is off.
            btnTrain.Enabled = mTool.TrainEnabled && mTool.EnabledStatus && EasyBuilderSystem.InSight.State == SolmetorInSightState.Connected
                && !EasyBuilderSystem.InSightLiveAcquisition;
        }
        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Moves the button from its designer cell (row 0, column 2) to row 1 of column 1, the
        /// picture box's column.
        /// </summary>
        public void UpdateTrainButtonPositionForLiteUI()
        {
            const int liteUITrainButtonRow = 1;
            const int liteUITrainButtonColumn = 1;

            tableLayoutPanel1.SetRow(btnTrain, liteUITrainButtonRow);
            tableLayoutPanel1.SetColumn(btnTrain, liteUITrainButtonColumn);
        }
        #endregion Public Methods

        #region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Asks the hosting layout to let the buttons size themselves.
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// The designer places the label in column 0, the picture box in column 1 and the train
        /// button in column 2 of row 0.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EasyBuilderPictureBox));
            this.btnTrain = new Cognex.InSight.Controls.UI.Button();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.lblImageNotAvailable = new Cognex.InSight.Controls.UI.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.btnTrain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblImageNotAvailable)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnTrain
            // 
            this.btnTrain.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnTrain, "btnTrain");
            this.btnTrain.Name = "btnTrain";
            this.btnTrain.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnTrain.Click += new System.EventHandler(this.btnTrain_Click);
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // lblImageNotAvailable
            // 
            resources.ApplyResources(this.lblImageNotAvailable, "lblImageNotAvailable");
            this.lblImageNotAvailable.BackColor = System.Drawing.Color.Transparent;
            this.lblImageNotAvailable.Name = "lblImageNotAvailable";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnTrain, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblImageNotAvailable, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // EasyBuilderPictureBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "EasyBuilderPictureBox";
            ((System.ComponentModel.ISupportInitialize)(this.btnTrain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblImageNotAvailable)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region CellFormatProvider
        /// <summary>
        /// Supplies per-cell drawing formats to the marked-image creator, giving the
        /// trained-features cell a distinct style.
        /// </summary>
        class CellFormatProvider : ISolmetorCellFormatProvider
        {
            private readonly EasyBuilderPictureBox mPictureBox;
            private readonly SolmetorCellFormat mTrainedFeaturesFormat;
            private readonly SolmetorCellFormat mDefaultFormat;

            public CellFormatProvider(EasyBuilderPictureBox pictureBox)
            {
                mPictureBox = pictureBox;
                // Both formats span the entire job, so the only thing that tells them apart is
                // which cell asked.
                mDefaultFormat = new SolmetorCellFormat(SolmetorCellRange.EntireJob);

                mTrainedFeaturesFormat = new SolmetorCellFormat(SolmetorCellRange.EntireJob)
                {
                    LineWidth = 2,
                    ForeColor = SolmetorColorHelper.InSightToARGB(InSightColors.GREEN)
                };
            }

            /// <summary>
            /// Asks the owning control whether the location is the tool's trained-features cell; if
            /// there is no tool, the default format is returned.
            /// </summary>
            public SolmetorCellFormat GetCellFormat(SolmetorCellLocation location)
            {
                if (mPictureBox.IsFromTrainedFeaturesCell(location))
                    return mTrainedFeaturesFormat;

                return mDefaultFormat;
            }

            public SolmetorCellFormat TrainedFeaturesFormat
            {
                get { return mTrainedFeaturesFormat; }
            }
        }
        #endregion
    }
}
