namespace Cognex.VisionPro.OCVMax
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Display;
    using Cognex.VisionPro.Implementation;

    public partial class CogOCVMaxEdit : CogToolEditControlBase
    {
        /// <summary>
        /// Handle a change to the checked state of the region 
        /// radio button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void regionRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the radio button that becomes checked acts. The one being unchecked fires too,
            // but fails the Checked test, so each switch is handled once.
            if (Subject != null
                && !UpdatingControl
                && regionRadioButton.Checked == true)
            {
                // These defaults are used only when there is no input image. They give a rectangle
                // half the size of a 640 by 480 frame, centred on that frame.
                double centerX = 320;
                double centerY = 240;
                double lengthX = 320;
                double lengthY = 240;

                if (Subject.InputImage != null)
                {
                    int imageWidth = Subject.InputImage.Width;
                    int imageHeight = Subject.InputImage.Height;
                    // The rectangle is centred with half the image's width and height. For
                    // example, 1000 by 600 gives a centre of (500, 300) and sides of 500 by 300,
                    // so the rectangle covers the middle quarter of the image.
                    centerX = 0.5 * imageWidth;
                    centerY = 0.5 * imageHeight;
                    lengthX = 0.5 * imageWidth;
                    lengthY = 0.5 * imageHeight;
                }
                CogRectangleAffine rect = new CogRectangleAffine();
                rect.SetCenterLengthsRotationSkew(centerX, centerY,
                    lengthX, lengthY, 0, 0);
                rect.Interactive = true;
                // Only translation and size handles are enabled: All with the Rotation and Skew
                // bits masked off. The rectangle is created with 0 rotation and 0 skew, so it
                // stays axis-aligned while the user drags it.
                rect.GraphicDOFEnable = (CogRectangleAffineDOFConstants)
                    ((int)CogRectangleAffineDOFConstants.All &
                    (~(int)CogRectangleAffineDOFConstants.Rotation) &
                    (~(int)CogRectangleAffineDOFConstants.Skew));

                // Clearing RunPose switches the editors to ImageSearchParams, because every setter
                // checks RunPose == null. This is done before the region is assigned, as the
                // existing note says.
                Subject.RunParams.RunPose = null;

                // Assign the new region after the run params are set up.
                Subject.Region = rect;
            }
        }

        /// <summary>
        /// Handle a change to the checked state of the whole image region 
        /// radio button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wholeImageRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl && wholeImageRadioButton.Checked == true)
            {
                // The whole-image choice also clears RunPose, so edits go to ImageSearchParams. A
                // null Region means the search is not limited to a rectangle.
                Subject.RunParams.RunPose = null;
                Subject.Region = null;
            }
        }

        /// <summary>
        /// Update the uncertainty-in-x parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ImageShiftXSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
                Subject.RunParams.ImageSearchParams,
                Subject.RunParams.StartPoseSearchParams)).UncertaintyX
                = System.Convert.ToDouble(imageShiftXNumericUpDown.Value);
        }

        /// <summary>
        /// Handle a change to the value of the image center shift x numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageShiftXNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            // The value is pushed on ValueChanged, on LostFocus and on Enter. This catches text
            // typed into the box that ValueChanged may not have committed yet. Writing the same
            // value again just repeats the assignment.
            if (Subject != null && !UpdatingControl)
            {
                ImageShiftXSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the image center shift x numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageShiftXNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageShiftXSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the image center shift x numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageShiftXNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // KeyPressIsNewline limits this to Enter, so ordinary typing does not push a partly
            // entered number.
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ImageShiftXSetFromControl();
            }
        }

        /// <summary>
        /// Update the uncertainty-in-y parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ImageShiftYSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
               Subject.RunParams.ImageSearchParams,
               Subject.RunParams.StartPoseSearchParams)).UncertaintyY
                = System.Convert.ToDouble(imageShiftYNumericUpDown.Value);
        }

        /// <summary>
        /// Handle a change to the value of the image center shift y numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageShiftYNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageShiftYSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the image center shift y numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageShiftYNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageShiftYSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the image center shift y numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageShiftYNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ImageShiftYSetFromControl();
            }
        }

        /// <summary>
        /// Update the accept threshold parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ImageAcceptThresholdSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
               Subject.RunParams.ImageSearchParams,
               Subject.RunParams.StartPoseSearchParams)).AcceptThreshold
                = System.Convert.ToDouble(imageAcceptThresholdNumericUpDown.Value);
        }

        /// <summary>
        /// Handle a change to the value of the image accept threshold numeric 
        /// up/down control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageAcceptThresholdNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageAcceptThresholdSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the image accept threshold numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageAcceptThresholdNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageAcceptThresholdSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the image accept threshold numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageAcceptThresholdNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ImageAcceptThresholdSetFromControl();
            }
        }

        /// <summary>
        /// Update the angle nominal parameters after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ImageAngleNominalSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null, Subject.RunParams.ImageSearchParams, Subject.RunParams.StartPoseSearchParams)).SetDOFRotation(CogOCVMaxDOFAttributeConstants.Nominal, DegToRad((double)this.imageAngleNominalNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the image angle nominal numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageAngleNominalNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageAngleNominalSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the image angle nominal numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageAngleNominalNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageAngleNominalSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the image angle nominal numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageAngleNominalNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ImageAngleNominalSetFromControl();
            }
        }

        /// <summary>
        /// Update the scale uniform nominal parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ImageScaleUniformNominalSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
                Subject.RunParams.ImageSearchParams,
                Subject.RunParams.StartPoseSearchParams)).SetDOFScale(CogOCVMaxDOFAttributeConstants.Nominal,
                System.Convert.ToDouble(imageScaleUniformNominalNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the image scale uniform nominal numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScaleUniformNominalNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageScaleUniformNominalSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the image scale uniform nominal numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScaleUniformNominalNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageScaleUniformNominalSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the image scale uniform nominal numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScaleUniformNominalNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ImageScaleUniformNominalSetFromControl();
            }
        }
        /// <summary>
        /// Update the scale x nominal parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ImageScaleXNominalSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
                Subject.RunParams.ImageSearchParams,
                Subject.RunParams.StartPoseSearchParams)).SetDOFScaleX(CogOCVMaxDOFAttributeConstants.Nominal,
                System.Convert.ToDouble(imageScaleXNominalNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the image scale x nominal numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScaleXNominalNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageScaleXNominalSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the image scale x nominal numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScaleXNominalNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageScaleXNominalSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the image scale x nominal numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScaleXNominalNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ImageScaleXNominalSetFromControl();
            }
        }

        /// <summary>
        /// Update the scale y nominal parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ImageScaleYNominalSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
                Subject.RunParams.ImageSearchParams,
                Subject.RunParams.StartPoseSearchParams)).SetDOFScaleY(CogOCVMaxDOFAttributeConstants.Nominal,
                System.Convert.ToDouble(imageScaleYNominalNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the image scale y nominal numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScaleYNominalNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageScaleYNominalSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the image scale y nominal numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScaleYNominalNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageScaleYNominalSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the image scale y nominal numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageScaleYNominalNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ImageScaleYNominalSetFromControl();
            }
        }

        /// <summary>
        /// Update the shear nominal parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ImageShearNominalSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
                Subject.RunParams.ImageSearchParams,
                Subject.RunParams.StartPoseSearchParams)).SetDOFShear(CogOCVMaxDOFAttributeConstants.Nominal,
                DegToRad((double)this.imageShearNominalNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the image shear nominal numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageShearNominalNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageShearNominalSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the image shear nominal numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageShearNominalNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ImageShearNominalSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the image shear nominal numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imageShearNominalNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ImageShearNominalSetFromControl();
            }
        }

        /// <summary>
        /// Update the angle min parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void AngleMinSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
                Subject.RunParams.ImageSearchParams,
                Subject.RunParams.StartPoseSearchParams)).SetDOFRotation(CogOCVMaxDOFAttributeConstants.Minimum,
                DegToRad((double)this.angleMinNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the angle min numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void angleMinNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                AngleMinSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the angle min numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void angleMinNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                AngleMinSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the angle min numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void angleMinNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                AngleMinSetFromControl();
            }
        }

        /// <summary>
        /// Update the scale uniform min parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void UniformScaleMinSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null, Subject.RunParams.ImageSearchParams, Subject.RunParams.StartPoseSearchParams)).SetDOFScale(CogOCVMaxDOFAttributeConstants.Minimum, System.Convert.ToDouble(uniformScaleMinNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the scale uniform min numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uniformScaleMinNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                UniformScaleMinSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the scale uniform min numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uniformScaleMinNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                UniformScaleMinSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the scale uniform min numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uniformScaleMinNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                UniformScaleMinSetFromControl();
            }
        }

        /// <summary>
        /// Update the scale x min parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ScaleXMinSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null, Subject.RunParams.ImageSearchParams, Subject.RunParams.StartPoseSearchParams)).SetDOFScaleX(CogOCVMaxDOFAttributeConstants.Minimum, System.Convert.ToDouble(scaleXMinNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the scale x min numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleXMinNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ScaleXMinSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the scale x min numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleXMinNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ScaleXMinSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the scale x min numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleXMinNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ScaleXMinSetFromControl();
            }
        }

        /// <summary>
        /// Update the scale y min parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ScaleYMinSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null, Subject.RunParams.ImageSearchParams, Subject.RunParams.StartPoseSearchParams)).SetDOFScaleY(CogOCVMaxDOFAttributeConstants.Minimum, System.Convert.ToDouble(scaleYMinNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the scale y min numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleYMinNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ScaleYMinSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the scale y min numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleYMinNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ScaleYMinSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the scale y min numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleYMinNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ScaleYMinSetFromControl();
            }
        }

        /// <summary>
        /// Update the shear min parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ShearMinSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null, Subject.RunParams.ImageSearchParams, Subject.RunParams.StartPoseSearchParams)).SetDOFShear(CogOCVMaxDOFAttributeConstants.Minimum, DegToRad((double)this.shearMinNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the shear min numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shearMinNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ShearMinSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the shear min numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shearMinNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ShearMinSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the shear min numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shearMinNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ShearMinSetFromControl();
            }
        }

        /// <summary>
        /// Update the angle max parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void AngleMaxSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null, Subject.RunParams.ImageSearchParams, Subject.RunParams.StartPoseSearchParams)).SetDOFRotation(CogOCVMaxDOFAttributeConstants.Maximum, DegToRad((double)this.angleMaxNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the angle max numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void angleMaxNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                AngleMaxSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the angle max numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void angleMaxNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                AngleMaxSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the angle max numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void angleMaxNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                AngleMaxSetFromControl();
            }
        }

        /// <summary>
        /// Update the scale uniform max parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void UniformScaleMaxSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null, Subject.RunParams.ImageSearchParams, Subject.RunParams.StartPoseSearchParams)).SetDOFScale(CogOCVMaxDOFAttributeConstants.Maximum, System.Convert.ToDouble(uniformScaleMaxNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the scale uniform max numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uniformScaleMaxNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                UniformScaleMaxSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the scale uniform max numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uniformScaleMaxNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                UniformScaleMaxSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the scale uniform max numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uniformScaleMaxNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                UniformScaleMaxSetFromControl();
            }
        }

        /// <summary>
        /// Update the scale x max parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ScaleXMaxSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null, Subject.RunParams.ImageSearchParams, Subject.RunParams.StartPoseSearchParams)).SetDOFScaleX(CogOCVMaxDOFAttributeConstants.Maximum, System.Convert.ToDouble(scaleXMaxNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the scale x max numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleXMaxNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ScaleXMaxSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the scale x max numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleXMaxNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ScaleXMaxSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the scale x max numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleXMaxNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ScaleXMaxSetFromControl();
            }
        }

        /// <summary>
        /// Update the scale y max parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ScaleYMaxSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null, Subject.RunParams.ImageSearchParams, Subject.RunParams.StartPoseSearchParams)).SetDOFScaleY(CogOCVMaxDOFAttributeConstants.Maximum, System.Convert.ToDouble(scaleYMaxNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the scale y max numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleYMaxNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ScaleYMaxSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the scale y max numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleYMaxNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ScaleYMaxSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the scale y max numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleYMaxNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ScaleYMaxSetFromControl();
            }
        }

        /// <summary>
        /// Update the shear max parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void ShearMaxSetFromControl()
        {
            // Update the RunParams section.
            //
            ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null, Subject.RunParams.ImageSearchParams, Subject.RunParams.StartPoseSearchParams)).SetDOFShear(CogOCVMaxDOFAttributeConstants.Maximum, DegToRad((double)this.shearMaxNumericUpDown.Value));
        }

        /// <summary>
        /// Handle a change to the value of the shear max numeric up/down
        /// control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shearMaxNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ShearMaxSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the shear max numeric up/down control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shearMaxNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ShearMaxSetFromControl();
            }
        }

        /// <summary>
        /// Handle a keypress event while the shear max numeric up/down 
        /// control has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shearMaxNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                ShearMaxSetFromControl();
            }
        }

        /// <summary>
        /// Handle a click to the angle nominal range button.  This button toggles
        /// whether to search at a nominal angle or over an angle range.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void angleNominalRangeButton_Click(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                // Pick the parameter set that the text boxes edit: ImageSearchParams when there is
                // no run pose, otherwise StartPoseSearchParams. Interaction.IIf evaluates both
                // branches before choosing, so both properties are read on every call, and the
                // result comes back as object and has to be cast.
                CogOCVMaxSearchParams SearchParams = ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
                    Subject.RunParams.ImageSearchParams,
                    Subject.RunParams.StartPoseSearchParams));

                // DOFEnable is copied into a local, changed there, and written back once per
                // click. Each branch does the write-back itself before it updates the caption.
                CogOCVMaxDOFConstants DOFEnable = SearchParams.DOFEnable;
                // Suppress asynchronous changes while updating the control.
                //
                using (ControlUpdate())
                {
                    // The button caption holds the current mode. "<<" means nominal, so a click
                    // turns on the Angle range bit; any other caption is taken as range mode and
                    // clears the bit. If the caption and the DOFEnable bit fall out of step, the
                    // click sets the mode from the caption, not from the bit.
                    if (Operators.CompareString(angleNominalRangeButton.Text, "<<", false) == 0)
                    {
                        DOFEnable = DOFEnable | CogOCVMaxDOFConstants.Angle;
                        SearchParams.DOFEnable = DOFEnable;

                        angleNominalRangeButton.Text = ">>";
                    }
                    else
                    {
                        // Clearing a flag goes through an int complement because the enum has no ~
                        // operator. Every other DOF bit is kept.
                        DOFEnable = DOFEnable & ((CogOCVMaxDOFConstants)(~(int)CogOCVMaxDOFConstants.Angle));
                        SearchParams.DOFEnable = DOFEnable;

                        angleNominalRangeButton.Text = "<<";
                    }
                }
            }
        }

        /// <summary>
        /// Handle a click to the uniform scale nominal range button.  This button toggles
        /// whether to search at a nominal uniform scale or over a uniform scale range.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void uniformScaleNominalRangeButton_Click(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CogOCVMaxSearchParams SearchParams = ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
                    Subject.RunParams.ImageSearchParams,
                    Subject.RunParams.StartPoseSearchParams));

                CogOCVMaxDOFConstants DOFEnable = SearchParams.DOFEnable;
                // Suppress asynchronous changes while updating the control.
                //
                using (ControlUpdate())
                {
                    if (Operators.CompareString(uniformScaleNominalRangeButton.Text, "<<", false) == 0)
                    {
                        // Uniform scale and separate X/Y scale exclude each other. Turning on the
                        // uniform range clears both the ScaleX and ScaleY bits, so at most one
                        // kind of scale search is active.
                        DOFEnable = DOFEnable | CogOCVMaxDOFConstants.UniformScale;
                        // Suppress Other DOFs
                        DOFEnable = DOFEnable & ((CogOCVMaxDOFConstants)(~(int)CogOCVMaxDOFConstants.ScaleX));
                        DOFEnable = DOFEnable & ((CogOCVMaxDOFConstants)(~(int)CogOCVMaxDOFConstants.ScaleY));
                        SearchParams.DOFEnable = DOFEnable;

                        // Set Scale X and Y = 1.00 as part of nominal settup
                        SearchParams.SetDOFScaleX(0, 1.0);
                        // With X/Y scale off, their nominals are set back to 1.0 so that no
                        // earlier anisotropic scale stays in the search. The first argument, 0, is
                        // passed straight through as the attribute selector.
                        SearchParams.SetDOFScaleY(0, 1.0);

                        uniformScaleNominalRangeButton.Text = ">>";
                    }
                    else
                    {
                        // Leaving uniform-scale range mode only clears its own bit. ScaleX and
                        // ScaleY stay off, and their nominals keep the 1.0 that was set when the
                        // uniform range was turned on.
                        DOFEnable = DOFEnable & ((CogOCVMaxDOFConstants)(~(int)CogOCVMaxDOFConstants.UniformScale));
                        SearchParams.DOFEnable = DOFEnable;

                        uniformScaleNominalRangeButton.Text = "<<";
                    }
                }
            }
        }

        /// <summary>
        /// Handle a click to the scale x nominal range button.  This button toggles
        /// whether to search at a nominal x scale or over an x scale range.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleXNominalRangeButton_Click(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CogOCVMaxSearchParams SearchParams = ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
                    Subject.RunParams.ImageSearchParams,
                    Subject.RunParams.StartPoseSearchParams));

                CogOCVMaxDOFConstants DOFEnable = SearchParams.DOFEnable;
                // Suppress asynchronous changes while updating the control.
                //
                using (ControlUpdate())
                {
                    if (Operators.CompareString(scaleXNominalRangeButton.Text, "<<", false) == 0)
                    {
                        // Turning on the X scale range clears UniformScale, keeping the same
                        // exclusion as the uniform-scale button. ScaleY is left as it is, so X and
                        // Y can both be ranged.
                        DOFEnable = DOFEnable | CogOCVMaxDOFConstants.ScaleX;
                        // Suppress Uniform scales
                        DOFEnable = DOFEnable & ((CogOCVMaxDOFConstants)(~(int)CogOCVMaxDOFConstants.UniformScale));
                        SearchParams.DOFEnable = DOFEnable;

                        // Reset the nominal scale to 1.0
                        SearchParams.SetDOFScale(0, 1.0);

                        scaleXNominalRangeButton.Text = ">>";
                    }
                    else

                    {
                        // Going back to nominal X scale clears only the ScaleX bit. UniformScale
                        // is not turned back on, so after this neither kind of scale may be ranged
                        // until a button sets one again.
                        DOFEnable = DOFEnable & ((CogOCVMaxDOFConstants)(~(int)CogOCVMaxDOFConstants.ScaleX));
                        SearchParams.DOFEnable = DOFEnable;

                        scaleXNominalRangeButton.Text = "<<";
                    }
                }
            }
        }

        /// <summary>
        /// Handle a click to the scale y nominal range button.  This button toggles
        /// whether to search at a nominal y scale or over a y scale range.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleYNominalRangeButton_Click(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CogOCVMaxSearchParams SearchParams = ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
                    Subject.RunParams.ImageSearchParams,
                    Subject.RunParams.StartPoseSearchParams));

                CogOCVMaxDOFConstants DOFEnable = SearchParams.DOFEnable;
                // Suppress asynchronous changes while updating the control.
                //
                using (ControlUpdate())
                {
                    if (Operators.CompareString(scaleYNominalRangeButton.Text, "<<", false) == 0)
                    {
                        // Suppress Uniform scales
                        DOFEnable = DOFEnable | CogOCVMaxDOFConstants.ScaleY;
                        // The ScaleY bit is set first and then UniformScale is cleared, the same
                        // exclusion rule as for ScaleX.
                        DOFEnable = DOFEnable & ((CogOCVMaxDOFConstants)(~(int)CogOCVMaxDOFConstants.UniformScale));
                        SearchParams.DOFEnable = DOFEnable;

                        // Set the nominals
                        SearchParams.SetDOFScale(0, 1.0);

                        scaleYNominalRangeButton.Text = ">>";
                    }
                    else

                    {
                        DOFEnable = DOFEnable & ((CogOCVMaxDOFConstants)(~(int)CogOCVMaxDOFConstants.ScaleY));
                        SearchParams.DOFEnable = DOFEnable;

                        scaleYNominalRangeButton.Text = "<<";
                    }
                }
            }
        }

        /// <summary>
        /// Handle a click to the shear nominal range button.  This button toggles
        /// whether to search at a nominal shear or over a shear range.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void shearNominalRangeButton_Click(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CogOCVMaxSearchParams SearchParams = ((CogOCVMaxSearchParams)Interaction.IIf(Subject.RunParams.RunPose == null,
                    Subject.RunParams.ImageSearchParams,
                    Subject.RunParams.StartPoseSearchParams));

                CogOCVMaxDOFConstants DOFEnable = SearchParams.DOFEnable;
                // Suppress asynchronous changes while updating the control.
                //
                using (ControlUpdate())
                {
                    if (Operators.CompareString(shearNominalRangeButton.Text, "<<", false) == 0)
                    {
                        // The shear range bit is handled on its own; it has no exclusions, unlike
                        // the scale bits.
                        DOFEnable = DOFEnable | CogOCVMaxDOFConstants.Shear;
                        SearchParams.DOFEnable = DOFEnable;

                        shearNominalRangeButton.Text = ">>";
                    }
                    else

                    {
                        DOFEnable = DOFEnable & ((CogOCVMaxDOFConstants)(~(int)CogOCVMaxDOFConstants.Shear));
                        SearchParams.DOFEnable = DOFEnable;

                        shearNominalRangeButton.Text = "<<";
                    }
                }
            }
        }

        /// <summary>
        /// Handle a change to the font-tuning checkbox by setting the text and
        /// wildcard tuning checkboxes to the same state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fontTuneAfterTrainCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                // Suppress asynchronous changes while updating the control.
                //
                using (this.ControlUpdate())
                {
                    // The font, text and wildcard tuning boxes always move together. ControlUpdate
                    // keeps the partner boxes' own CheckedChanged handlers from firing back
                    // through the UpdatingControl guard.
                    textTuneAfterTrainCheckbox.Checked = fontTuneAfterTrainCheckbox.Checked;
                    wildcardsTuneAfterTrainCheckBox.Checked = fontTuneAfterTrainCheckbox.Checked;
                }
            }
        }

        /// <summary>
        /// Handle a change to the text-tuning checkbox by setting the font and
        /// wildcard tuning checkboxes to the same state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textTuneAfterTrainCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                // Suppress asynchronous changes while updating the control.
                //
                using (this.ControlUpdate())
                {
                    // The same three-way sync as the font checkbox, started from the text box
                    // instead. The wildcard box has no handler shown here.
                    fontTuneAfterTrainCheckbox.Checked = textTuneAfterTrainCheckbox.Checked;
                    wildcardsTuneAfterTrainCheckBox.Checked = textTuneAfterTrainCheckbox.Checked;
                }
            }
        }
        /// <summary>
        /// Update the character x uncertainty parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void CharacterShiftXSetFromControl()
        {
            // Update the Interactive Params.
            Subject.RunParams.KeySearchParams.UncertaintyX
                = System.Convert.ToDouble(characterShiftXNumericUpDown.Value);
        }
        
        /// <summary>
        /// Handle a change to the value of the character x uncertainty control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void characterShiftXNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                this.CharacterShiftXSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the character x uncertainty control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void characterShiftXNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                this.CharacterShiftXSetFromControl();
            }
        }
        
        /// <summary>
        /// Handle a keypress event while the character x uncertainty control
        /// has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void characterShiftXNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                this.CharacterShiftXSetFromControl();
            }
        }

        /// <summary>
        /// Update the character y uncertainty parameter after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void CharacterShiftYSetFromControl()
        {
            // Update the Interactive Params.
            Subject.RunParams.KeySearchParams.UncertaintyY
                = System.Convert.ToDouble(characterShiftYNumericUpDown.Value);
        }
        
        /// <summary>
        /// Handle a change to the value of the character y uncertainty control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void characterShiftYNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                this.CharacterShiftYSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the character y uncertainty control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void characterShiftYNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                this.CharacterShiftYSetFromControl();
            }
        }
        
        /// <summary>
        /// Handle a keypress event while the character y uncertainty control
        /// has the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void characterShiftYNumericUpDown_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl && this.KeyPressIsNewline(e))
            {
                this.CharacterShiftYSetFromControl();
            }
        }
        /// <summary>
        /// Update the character accept threshold after reading a new value 
        /// from the control.  Do not call while updating the control.
        /// </summary>
        private void CharacterAcceptThresholdSetFromControl()
        {
            // Update the Interactive Params.
            Subject.RunParams.KeySearchParams.AcceptThreshold
                = System.Convert.ToDouble(characterAcceptThresholdNumericUpDown.Value);
        }

        /// <summary>
        /// Handle a change to the value of the character threshold control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void characterAcceptThresholdNumericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            // The character threshold is pushed on ValueChanged and LostFocus only; there is no
            // Enter handler for it here.
            if (Subject != null && !UpdatingControl)
            {
                this.CharacterAcceptThresholdSetFromControl();
            }
        }

        /// <summary>
        /// Handle the event of the character threshold control
        /// losing the input focus.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void characterAcceptThresholdNumericUpDown_LostFocus(object sender, System.EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                this.CharacterAcceptThresholdSetFromControl();
            }
        }
    }
}
