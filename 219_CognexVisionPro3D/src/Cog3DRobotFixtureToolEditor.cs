using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Linq;

using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
    /// <remarks>
    /// The subject type of this tool is <see cref="Cog3DRobotFixtureTool"/>.
    /// </remarks>
    [ToolboxItem(true)]
    public partial class Cog3DRobotFixtureToolEditor : CogToolEditControlBaseV2
    {
        /// <summary>
        /// We provide a default constructor since this is user control to be dragged
        /// on a form in the designer.
        /// </summary>
        public Cog3DRobotFixtureToolEditor()
            : base(false)
        {
            InitializeComponent();

            // We don't support these operations.
            tbbElectric.Visible = false;
        }

        /// <summary>
        /// Gets or sets the subject for this edit control. The type of the subject must be Cog3DRobotFixtureTool or a subclass of Cog3DRobotFixtureTool.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Cog3DRobotFixtureTool Subject
        {
            get
            {
                // The as-cast yields null when the subject is not a Cog3DRobotFixtureTool, so
                // callers must null-check.
                return this.GetSubject() as Cog3DRobotFixtureTool;
            }
            set
            {
                this.SetSubject(value);
            }
        }

        /// <summary>
        /// Configure the edit control based on the current values of the 
        /// subject's properties.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            this.SetupTrainingTab();
        }

        /// <summary>
        /// This method is an event handler for SubjectValuesChanged.
        /// </summary>
        protected override void SubjectValuesChanged(Object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            this.SetupTrainingTab();
        }

        /// <summary>This event handler is called when the value of Subject.InUse changes.</summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();

            Boolean enable = false;

            // Loading a calibration is allowed only while a subject exists and is not in use.
            if (this.Subject != null && this.SubjectInUse == false)
            {
                enable = true;
            }

            this.btnLoadCalib.Enabled = enable;
        }

        /// <summary>
        /// Enable or disable controls based upon the current state of the subject and 
        /// the training parameters.
        /// </summary>
        private void SetupTrainingTab()
        {
            AssertSafe();
            if (Subject != null)
            {
                // Detach the pose handler while the boxes are filled from the subject. Otherwise
                // each assignment would fire ImagingPose_valueChanged and write back a pose built
                // from partly updated boxes.
                this.numImagingX.ValueChanged -= new System.EventHandler(this.ImagingPose_valueChanged);
                this.numImagingY.ValueChanged -= new System.EventHandler(this.ImagingPose_valueChanged);
                this.numImagingZ.ValueChanged -= new System.EventHandler(this.ImagingPose_valueChanged);
                this.numImagingRx.ValueChanged -= new System.EventHandler(this.ImagingPose_valueChanged);
                this.numImagingRy.ValueChanged -= new System.EventHandler(this.ImagingPose_valueChanged);
                this.numImagingRz.ValueChanged -= new System.EventHandler(this.ImagingPose_valueChanged);

                if (Subject.ImagingPose != null)
                {
                    Cog3DEulerPELVILIA EulerAngles = Subject.ImagingPose.Rotation.GetEulerPELVILIA();
                    numImagingX.Value = (decimal)Subject.ImagingPose.Translation.X;
                    numImagingY.Value = (decimal)Subject.ImagingPose.Translation.Y;
                    numImagingZ.Value = (decimal)Subject.ImagingPose.Translation.Z;
                    numImagingRx.Value = (decimal)CogMisc.RadToDeg(EulerAngles.X);
                    // Ry is clamped to ±89.99 before assignment because numImagingRy only accepts
                    // about ±89.9999999, and setting a NumericUpDown Value outside
                    // Minimum..Maximum throws. Euler PELVILIA decomposition can return exactly ±90
                    // degrees near gimbal lock. For example, 90.0 is shown as 89.99.
                    if ((decimal)CogMisc.RadToDeg(EulerAngles.Y) >= 90)
                        numImagingRy.Value = 89.99m;
                    else if ((decimal)CogMisc.RadToDeg(EulerAngles.Y) <= -90)
                        numImagingRy.Value = -89.99m;
                    else
                        numImagingRy.Value = (decimal)CogMisc.RadToDeg(EulerAngles.Y);
                    numImagingRz.Value = (decimal)CogMisc.RadToDeg(EulerAngles.Z);
                }
                if(Subject.Calibration != null)
                {
                    Cog3DMatrix3x3 matrix = Subject.Calibration.GetMatrix();
                    Cog3DVect3 translation = Subject.Calibration.Translation;

                    lblCalib00.Text = matrix.GetElement(0,0).ToString("0.000");
                    lblCalib01.Text = matrix.GetElement(0,1).ToString("0.000");
                    lblCalib02.Text = matrix.GetElement(0,2).ToString("0.000");

                    lblCalib10.Text = matrix.GetElement(1,0).ToString("0.000");
                    lblCalib11.Text = matrix.GetElement(1,1).ToString("0.000");
                    lblCalib12.Text = matrix.GetElement(1,2).ToString("0.000");

                    lblCalib20.Text = matrix.GetElement(2,0).ToString("0.000");
                    lblCalib21.Text = matrix.GetElement(2,1).ToString("0.000");
                    lblCalib22.Text = matrix.GetElement(2,2).ToString("0.000");

                    lblCalibX.Text = translation.X.ToString("0.000");
                    lblCalibY.Text = translation.Y.ToString("0.000");
                    lblCalibZ.Text = translation.Z.ToString("0.000");
                }

                //Setup the stitch mode selection
                switch (Subject.StitchMode)
                {
                    case Cog3DRobotFixtureStitchModeConstants.StationaryCamera:
                        cmbStitchMode.SelectedIndex = 0;
                        break;
                    case Cog3DRobotFixtureStitchModeConstants.MovingCamera:
                        cmbStitchMode.SelectedIndex = 1;
                        break;
                    case Cog3DRobotFixtureStitchModeConstants.MultiCamera:
                        cmbStitchMode.SelectedIndex = 2;
                        break;
                    // Any unrecognised mode is shown as Multi-Camera, the same fallback the combo
                    // handler uses.
                    default:
                        cmbStitchMode.SelectedIndex = 2;
                        break;
                }


                // Reattach only after all six boxes hold the subject's values, so later user edits
                // flow back to Subject.ImagingPose.
                this.numImagingX.ValueChanged += new System.EventHandler(this.ImagingPose_valueChanged);
                this.numImagingY.ValueChanged += new System.EventHandler(this.ImagingPose_valueChanged);
                this.numImagingZ.ValueChanged += new System.EventHandler(this.ImagingPose_valueChanged);
                this.numImagingRx.ValueChanged += new System.EventHandler(this.ImagingPose_valueChanged);
                this.numImagingRy.ValueChanged += new System.EventHandler(this.ImagingPose_valueChanged);
                this.numImagingRz.ValueChanged += new System.EventHandler(this.ImagingPose_valueChanged);
            }

            Boolean enable = false;

            if (this.Subject != null)
            {
                enable = true;
            }

            this.btnLoadCalib.Enabled = enable;

            //** Calling Select() on the last selected control clears the text cursor so that
            //** values typed directly into a numeric up down are committed.

            Control activeControl = mainSplitContainer.ActiveControl;
            // Clearing and reselecting the active control commits a value typed into a
            // NumericUpDown but not yet confirmed.
            mainSplitContainer.ActiveControl = null;
            if(activeControl!=null)
                activeControl.Select();
        }

        /// <summary>
        /// Grabs a double value from a previously validated xml document. Throws various XmlExceptions if
        /// the cast or parse value fails.
        /// </summary>
        /// <param name="documentToParseFrom"></param>
        /// <param name="elementName"></param>
        /// <returns></returns>
        private double parseDoubleFromXmlElement(XDocument documentToParseFrom, String elementName)
        {
            double outputDouble;

            // Takes the first element with this name anywhere in the document, so nesting is
            // ignored and later duplicates are silently skipped.
            XElement element = documentToParseFrom.Descendants(elementName).FirstOrDefault();
            if(element == null)
            {
                throw new System.Xml.XmlException("An element with the name \'" + elementName + "\' was expected but not found within the loaded xml document.");
            }

            // Values are parsed with the invariant culture, so '.' decimals are read the same
            // whatever the machine's decimal separator is.
            if(!double.TryParse(element.Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out outputDouble))
            {
                throw new System.Xml.XmlException("The " + elementName + " element was expected" +
                                                  " to contain a value that could be parsed to a double value" +
                                                  " but the parse failed. The string value was \'" + element.Value + "\'.");
            }
            return outputDouble;
        }

        /// <summary>
        /// Loads the calibration transform from the file that the user selects.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLoadCalib_Click(object sender, EventArgs e)
        {
            // Both guards repeat the button's enable rule, because the handler can be reached
            // while the state changes.
            if (this.Subject == null) return;
            if (this.SubjectInUse == true) return;

            // Configure the dialog so that it finds the XML Calibration files
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "XML Calibration Files|*.xml";
            openDialog.Title = "Select a Calibration File";

            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                String filePath = openDialog.FileName;
                // Make sure the file exists
                if (File.Exists(filePath))
                {
                    //Ensure the file is an xml file
                    if (!Path.GetExtension(filePath).Equals(".xml", StringComparison.CurrentCultureIgnoreCase))
                    {
                        MessageBox.Show("Error! The file chosen must be an xml file. File cannot be loaded.");
                    }
                    else //Acquire the data from the file and load the matrix and calibration transform
                    {
                        try
                        {
                            // Load the file
                            XDocument calIndxStream;
                            // The reader is disposed right after loading, so the file is not kept
                            // locked.
                            using (var reader = System.Xml.XmlReader.Create(filePath))
                            {
                                calIndxStream = XDocument.Load(reader);
                            }

                            // Create matrix from doubles and a translation on file parse value.
                            var matrixDoubles = new List<double>();
                            // Elements are named Matrix00 to Matrix22, row index first. They are
                            // collected row by row, so matrixDoubles[3*i + j] is row i, column j,
                            // matching the constructor's argument order.
                            for (int i = 0; i < 3; i++)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    String elementName = "Matrix" + i + j;
                                    double matrixDouble = parseDoubleFromXmlElement(calIndxStream, elementName);
                                    matrixDoubles.Add(matrixDouble);
                                }
                            }
                            Cog3DMatrix3x3 matrix = new Cog3DMatrix3x3(matrixDoubles[0], matrixDoubles[1], matrixDoubles[2],
                                                                       matrixDoubles[3], matrixDoubles[4], matrixDoubles[5],
                                                                       matrixDoubles[6], matrixDoubles[7], matrixDoubles[8]);

                            // Create transform from doubles on file parse value.
                            double tranX = parseDoubleFromXmlElement(calIndxStream, "TranslationX");
                            double tranY = parseDoubleFromXmlElement(calIndxStream, "TranslationY");
                            double tranZ = parseDoubleFromXmlElement(calIndxStream, "TranslationZ");
                            Cog3DVect3 translation = new Cog3DVect3(tranX, tranY, tranZ);

                            // The calibration is replaced only after all twelve values have
                            // parsed. A missing or bad element throws before this line and leaves
                            // the previous calibration untouched.
                            Subject.Calibration = new Cog3DTransformLinear(matrix, translation);
                        }
                        catch
                        {
                            // Any failure, whether I/O, malformed XML or a missing or unparsable
                            // element, ends here with one generic message.
                            MessageBox.Show("Error loading calibration file!");
                        }
                    }
                }
            }

            // This runs whether or not a file was loaded, so a cancelled dialog still refreshes
            // the labels from the current calibration. Subject is non-null because of the early
            // return above.
            if (Subject.Calibration != null)
            {
                Cog3DMatrix3x3 matrix = Subject.Calibration.GetMatrix();
                Cog3DVect3 translation = Subject.Calibration.Translation;

                // Values are shown with three decimals. For example, 0.70710678 displays as 0.707.
                lblCalib00.Text = matrix.GetElement(0, 0).ToString("0.000");
                lblCalib01.Text = matrix.GetElement(0, 1).ToString("0.000");
                lblCalib02.Text = matrix.GetElement(0, 2).ToString("0.000");

                lblCalib10.Text = matrix.GetElement(1, 0).ToString("0.000");
                lblCalib11.Text = matrix.GetElement(1, 1).ToString("0.000");
                lblCalib12.Text = matrix.GetElement(1, 2).ToString("0.000");

                lblCalib20.Text = matrix.GetElement(2, 0).ToString("0.000");
                lblCalib21.Text = matrix.GetElement(2, 1).ToString("0.000");
                lblCalib22.Text = matrix.GetElement(2, 2).ToString("0.000");

                lblCalibX.Text = translation.X.ToString("0.000");
                lblCalibY.Text = translation.Y.ToString("0.000");
                lblCalibZ.Text = translation.Z.ToString("0.000");
            }
        }

        /// <summary>
        /// Event handler for the stitch mode combo box
        /// </summary>
        private void cmbStitchMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index order must match the Items list in the designer: 0 Stationary, 1 Moving, 2
            // Multi-Camera.
            switch (cmbStitchMode.SelectedIndex)
            {
                case 0:
                    Subject.StitchMode = Cog3DRobotFixtureStitchModeConstants.StationaryCamera;
                    break;
                case 1:
                    Subject.StitchMode = Cog3DRobotFixtureStitchModeConstants.MovingCamera;
                    break;
                case 2:
                    Subject.StitchMode = Cog3DRobotFixtureStitchModeConstants.MultiCamera;
                    break;
                default:
                    Subject.StitchMode = Cog3DRobotFixtureStitchModeConstants.MultiCamera;
                    break;
            }

            //** disable the default cam ui elements if the tool is in
            //** multicam mode
            if(Subject.StitchMode == Cog3DRobotFixtureStitchModeConstants.MultiCamera)
            {
                numImagingX.Enabled = false;
                numImagingY.Enabled = false;
                numImagingZ.Enabled = false;
                numImagingRx.Enabled = false;
                numImagingRy.Enabled = false;
                numImagingRz.Enabled = false;
            }
            else
            {
                numImagingX.Enabled = true;
                numImagingY.Enabled = true;
                numImagingZ.Enabled = true;
                numImagingRx.Enabled = true;
                numImagingRy.Enabled = true;
                numImagingRz.Enabled = true;
            }
        }


        /// IMAGING POSE UI STUFF
        private void ImagingPose_valueChanged(object sender, EventArgs e)
        {
            // The whole pose is rebuilt from all six boxes on every change. Angles are entered in
            // degrees and converted to radians, so Rx = 180 becomes π.
            Cog3DVect3 Translation = new Cog3DVect3((double)numImagingX.Value, (double)numImagingY.Value, (double)numImagingZ.Value);
            Cog3DEulerPELVILIA Euler =
                new Cog3DEulerPELVILIA(CogMisc.DegToRad((double)numImagingRx.Value),
                                  CogMisc.DegToRad((double)numImagingRy.Value),
                                  CogMisc.DegToRad((double)numImagingRz.Value));

            // The Euler PELVILIA angles become a rotation, and together with the translation they form
            // a new rigid ImagingPose. The previous transform is replaced, not modified.
            Cog3DTransformRotation Rotation = new Cog3DTransformRotation(Euler);
            Subject.ImagingPose = new Cog3DTransformRigid(Rotation, Translation);
        }

        /// <summary>
        /// Selecting all text on enter and click lets a typed value replace the old one instead of
        /// being inserted into it.
        /// </summary>
        private void NumImagingX_Enter(Object sender, EventArgs e)
        {
            numImagingX.Select(0, numImagingX.Text.Length);
        }

        private void NumImagingX_Click(object sender, EventArgs e)
        {
            numImagingX.Select(0, numImagingX.Text.Length);
        }

        private void NumImagingY_Enter(Object sender, EventArgs e)
        {
            numImagingY.Select(0, numImagingY.Text.Length);
        }

        private void NumImagingY_Click(object sender, EventArgs e)
        {
            numImagingY.Select(0, numImagingY.Text.Length);
        }

        private void NumImagingZ_Enter(Object sender, EventArgs e)
        {
            numImagingZ.Select(0, numImagingZ.Text.Length);
        }

        private void NumImagingZ_Click(object sender, EventArgs e)
        {
            numImagingZ.Select(0, numImagingZ.Text.Length);
        }

        private void NumImagingRx_Enter(Object sender, EventArgs e)
        {
            numImagingRx.Select(0, numImagingRx.Text.Length);
        }

        private void NumImagingRx_Click(object sender, EventArgs e)
        {
            numImagingRx.Select(0, numImagingRx.Text.Length);
        }

        private void NumImagingRy_Enter(Object sender, EventArgs e)
        {
            numImagingRy.Select(0, numImagingRy.Text.Length);
        }

        private void NumImagingRy_Click(object sender, EventArgs e)
        {
            numImagingRy.Select(0, numImagingRy.Text.Length);
        }

        private void NumImagingRz_Enter(Object sender, EventArgs e)
        {
            numImagingRz.Select(0, numImagingRz.Text.Length);
        }

        private void NumImagingRz_Click(object sender, EventArgs e)
        {
            numImagingRz.Select(0, numImagingRz.Text.Length);
        }
    }
}
