/*
 * A fixed dialog that flips or rotates one shape about the centre of its enclosing rectangle. A
 * caller assigns ShapeModel, may set ShowToolTips, and may subscribe to Change. When OK is
 * pressed, btnOK_Click maps the shape through three linear transforms, stores the result back in
 * ShapeModel, then raises Change with the old and new shapes. Cancel, and OK with no shape set,
 * close the form without touching ShapeModel or raising Change.
 */
using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    public partial class FFlip : Form
    {
        /// <summary>
        /// Shape being edited; on OK it is replaced by the shape returned from the final Map call,
        /// so reading ShapeModel after the dialog closes yields the transformed shape.
        /// </summary>
        private Cognex.VisionPro.ICogShape mShapeModel;
        public Cognex.VisionPro.ICogShape ShapeModel
        {
            get { return mShapeModel; }
            set { mShapeModel = value; }
        }

        /// <summary>
        /// Write-only switch; the chained assignment sets Active on all seven tooltips to the same
        /// value, so the hints are turned on or off together.
        /// </summary>
        public bool ShowToolTips
        {
            set
            {
                toolTipCancel.Active = toolTipOK.Active = toolTipFlipHorizontal.Active = toolTipFlipVertical.Active = toolTipRotate90.Active = toolTipRotate180.Active = toolTipRotate270.Active = value;
            }
        }
        
        /// <summary>
        /// Raised at most once per OK press, only when a shape was set, and after ShapeModel
        /// already holds the new shape.
        /// </summary>
        public event ChangeDelegate Change;
        public delegate void ChangeDelegate(Cognex.VisionPro.ICogShape oldShape, Cognex.VisionPro.ICogShape newShape);

        public FFlip()
        {
            // InitializeComponent must run first because it creates the controls whose placeholder
            // texts LoadLocalizedResources overwrites.
            InitializeComponent();
            LoadLocalizedResources();
        }
        private void LoadLocalizedResources()
        {
            this.btnOK.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipBtnOK");
            this.btnCancel.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipBtnCancel");
            this.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipTitle");

            this.groupBox1.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipGrFlipOrRotate");
            this.rbFlipHorizontal.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipRbFlipHorizontal");
            this.rbFlipVertical.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipRbFlipVertical");
            this.rbRotate90.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipRbRotate90");
            this.rbRotate180.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipRbRotate180");
            this.rbRotate270.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipRbRotate270");

            this.toolTipOK.SetToolTip(this.btnOK, Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipOK"));
            this.toolTipCancel.SetToolTip(this.btnCancel, Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipCancel"));
            this.toolTipFlipHorizontal.SetToolTip(this.rbFlipHorizontal, Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipFlipHorizontal"));
            this.toolTipFlipVertical.SetToolTip(this.rbFlipVertical, Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipFlipVertical"));
            this.toolTipRotate90.SetToolTip(this.rbRotate90, Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipRotate90"));
            this.toolTipRotate180.SetToolTip(this.rbRotate180, Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipRotate180"));
            this.toolTipRotate270.SetToolTip(this.rbRotate270, Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFFlipRotate270"));
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (mShapeModel != null)
            {
                // The original is kept so its enclosing-rectangle centre can be read again for the
                // move back, and so Change can receive it.
                Cognex.VisionPro.ICogShape oldShape = mShapeModel;

                Cognex.VisionPro.CogTransform2DLinear tx = new Cognex.VisionPro.CogTransform2DLinear();
                // Step one moves the shape so its enclosing rectangle's centre lands on the
                // origin, which makes the next transform act about that centre; for example, a
                // centre of (100, 50) gives a translation of (-100, -50).
                tx.TranslationX = -oldShape.EnclosingRectangle(Cognex.VisionPro.CogCopyShapeConstants.All).CenterX;
                tx.TranslationY = -oldShape.EnclosingRectangle(Cognex.VisionPro.CogCopyShapeConstants.All).CenterY;
                Cognex.VisionPro.ICogShape newShape = oldShape.Map(tx, Cognex.VisionPro.CogCopyShapeConstants.All);

                if (rbFlipHorizontal.Checked)
                {
                    // The flip cases reuse tx, but this call resets every parameter, including
                    // translation to zero, so the centering shift is not applied a second time.
                    tx.SetScalingAspectRotationSkewTranslation(1, 1, CogMisc.DegToRad(180), CogMisc.DegToRad(180), 0, 0);
                }
                else if (rbFlipVertical.Checked)
                {
                    tx.SetScalingAspectRotationSkewTranslation(1, 1, CogMisc.DegToRad(0), CogMisc.DegToRad(180), 0, 0);
                }
                else if (rbRotate90.Checked)
                {
                    // Rotations start from a fresh transform, so only the rotation is set and the
                    // centering translation is dropped.
                    tx = new Cognex.VisionPro.CogTransform2DLinear();
                    tx.Rotation = CogMisc.DegToRad(90);
                }
                else if (rbRotate180.Checked)
                {
                    tx = new Cognex.VisionPro.CogTransform2DLinear();
                    tx.Rotation = CogMisc.DegToRad(180);
                }
                else if (rbRotate270.Checked)
                {
                    tx = new Cognex.VisionPro.CogTransform2DLinear();
                    tx.Rotation = CogMisc.DegToRad(270);
                }
                // Step two applies the chosen flip or rotation to the centred shape.
                newShape = newShape.Map(tx, Cognex.VisionPro.CogCopyShapeConstants.All);

                tx = new Cognex.VisionPro.CogTransform2DLinear();
                // Step three shifts back by the same centre, (+100, +50) in the example, so the
                // result is transformed about the original centre rather than about the origin.
                tx.TranslationX = oldShape.EnclosingRectangle(Cognex.VisionPro.CogCopyShapeConstants.All).CenterX;
                tx.TranslationY = oldShape.EnclosingRectangle(Cognex.VisionPro.CogCopyShapeConstants.All).CenterY;
                mShapeModel = newShape.Map(tx, Cognex.VisionPro.CogCopyShapeConstants.All);

                if (Change != null)
                {
                    // Handlers receive the untouched original and the newly stored shape.
                    Change(oldShape, mShapeModel);
                }

            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
