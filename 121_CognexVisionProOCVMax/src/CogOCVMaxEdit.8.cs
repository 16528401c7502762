/*
 * Copies settings from the OCVMax edit control's check boxes, spin boxes and radio buttons into
 * the edited tool's run parameters, reached through Subject.RunParams. Most numeric settings have
 * a private ...SetFromControl helper that reads one spin box and writes one parameter. Each helper
 * is reached from three events: ValueChanged, LostFocus, and a key press that KeyPressIsNewline
 * accepts. Every handler, either directly or through its helper, acts only when Subject is
 * non-null and UpdatingControl is false. The degree-of-freedom check boxes edit the key-search
 * DOFEnable flags by reading them, changing bits and writing them back, and the contrast-threshold
 * and XY-overlap controls keep the start-pose, image and key search stages equal unless the
 * matching "set individually" radio button is checked.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.OCVMax;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Cognex.VisionPro.OCVMax
{
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogOCVMaxEdit), "CogOCVMaxEdit.bmp")]
    public partial class CogOCVMaxEdit : CogToolEditControlBase
    {
        /// <summary>
        /// Commits the character accept threshold only for a key press that KeyPressIsNewline
        /// accepts. The event is not marked handled, so every key still reaches the spin box as
        /// usual.
        /// </summary>
        private void characterAcceptThresholdNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                if (KeyPressIsNewline(e))
                {
                    CharacterAcceptThresholdSetFromControl();
                }
            }
        }

        /// <summary>
        /// Switches the rotation degree of freedom of the key search on or off. DOFEnable is read
        /// once into dofConstants, only the Rotation bit is changed, and the result is written back
        /// at the end, so the other enabled degrees of freedom keep their state.
        /// </summary>
        private void characterAngleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CogOCVMaxSearchParams searchParams = Subject.RunParams.KeySearchParams;
                CogOCVMaxDOFConstants dofConstants = searchParams.DOFEnable;

                // When rotation is enabled, the range is symmetric about zero: the spin-box value,
                // passed through DegToRad, becomes Max and its negation becomes Min.
                if (characterAngleCheckBox.Checked)
                {
                    double rotationMax = DegToRad(Convert.ToDouble(characterAngleNumericUpDown.Value));
                    searchParams.SetDOFRotation(CogOCVMaxDOFAttributeConstants.Max, rotationMax);
                    // IIf evaluates both branches before it chooses one. The zero test stores a
                    // Min of +0.0 when Max is zero, where -1.0 * 0.0 would give -0.0. Example: if
                    // DegToRad returns 0.5, Max is 0.5 and Min is -0.5.
                    double rotationMin = Conversions.ToDouble(Interaction.IIf(0.0 == rotationMax, 0.0, -1.0 * rotationMax));
                    searchParams.SetDOFRotation(CogOCVMaxDOFAttributeConstants.Min, rotationMin);
                    dofConstants = dofConstants | CogOCVMaxDOFConstants.Rotation;
                }
                else
                {
                    // When rotation is disabled, the nominal rotation is set to 0.0 and the
                    // Rotation bit is cleared. The Max and Min written earlier are left as they
                    // were.
                    searchParams.SetDOFRotation(CogOCVMaxDOFAttributeConstants.Nominal, 0.0);
                    dofConstants &= ~CogOCVMaxDOFConstants.Rotation;
                }

                // This is the only write of the flags in this handler, so the property sees one
                // combined change rather than one change per bit.
                searchParams.DOFEnable = dofConstants;
            }
        }

        /// <summary>
        /// Switches uniform scale of the key search on or off. The range is multiplicative rather
        /// than symmetric: Max comes from the spin box and Min is its reciprocal, so a value of
        /// 1.25 gives Max 1.25 and Min 0.8.
        /// </summary>
        private void characterScaleUniformCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CogOCVMaxSearchParams searchParams = Subject.RunParams.KeySearchParams;
                CogOCVMaxDOFConstants dofConstants = searchParams.DOFEnable;

                if (characterScaleUniformCheckBox.Checked)
                {
                    double scaleMax = Convert.ToDouble(characterScaleUniformNumericUpDown.Value);
                    searchParams.SetDOFScale(CogOCVMaxDOFAttributeConstants.Max, scaleMax);
                    // A zero Max makes 1.0 / 0.0 evaluate to positive infinity in double
                    // arithmetic, with no exception. Because IIf evaluates both branches, that
                    // division still runs, and the zero test then selects 0.0 as Min.
                    double scaleMin = Conversions.ToDouble(Interaction.IIf(0.0 == scaleMax, 0.0, 1.0 / scaleMax));
                    searchParams.SetDOFScale(CogOCVMaxDOFAttributeConstants.Min, scaleMin);
                    dofConstants = dofConstants | CogOCVMaxDOFConstants.Scale;
                    // Enabling uniform Scale clears the ScaleX and ScaleY bits, so the flags
                    // written back here never enable uniform and per-axis scale together. The
                    // per-axis check boxes keep whatever Checked state they had.
                    dofConstants &= ~(CogOCVMaxDOFConstants.ScaleX | CogOCVMaxDOFConstants.ScaleY);
                }
                else
                {
                    // When uniform scale is disabled, the nominal scale is set to 1.0, the
                    // identity factor, and only the Scale bit is cleared.
                    searchParams.SetDOFScale(CogOCVMaxDOFAttributeConstants.Nominal, 1.0);
                    dofConstants &= ~CogOCVMaxDOFConstants.Scale;
                }

                searchParams.DOFEnable = dofConstants;
            }
        }

        /// <summary>
        /// Switches X scale of the key search on or off, using the same reciprocal range as uniform
        /// scale. For example, 2.0 in the spin box gives Max 2.0 and Min 0.5.
        /// </summary>
        private void characterScaleXCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CogOCVMaxSearchParams searchParams = Subject.RunParams.KeySearchParams;
                CogOCVMaxDOFConstants dofConstants = searchParams.DOFEnable;

                if (characterScaleXCheckBox.Checked)
                {
                    double scaleXMax = Convert.ToDouble(characterScaleXNumericUpDown.Value);
                    searchParams.SetDOFScaleX(CogOCVMaxDOFAttributeConstants.Max, scaleXMax);
                    double scaleXMin = Conversions.ToDouble(Interaction.IIf(0.0 == scaleXMax, 0.0, 1.0 / scaleXMax));
                    searchParams.SetDOFScaleX(CogOCVMaxDOFAttributeConstants.Min, scaleXMin);
                    dofConstants = dofConstants | CogOCVMaxDOFConstants.ScaleX;
                    // Enabling X scale clears the uniform Scale bit but leaves ScaleY alone, so X
                    // and Y scale can both be enabled at once.
                    dofConstants &= ~CogOCVMaxDOFConstants.Scale;
                }
                else
                {
                    // When X scale is disabled, the nominal X scale is set to 1.0 and only the
                    // ScaleX bit is cleared.
                    searchParams.SetDOFScaleX(CogOCVMaxDOFAttributeConstants.Nominal, 1.0);
                    dofConstants &= ~CogOCVMaxDOFConstants.ScaleX;
                }

                searchParams.DOFEnable = dofConstants;
            }
        }

        /// <summary>
        /// Y-axis counterpart of the X scale handler. It uses the same reciprocal Min and the same
        /// zero guard, and enabling it clears the uniform Scale bit while ScaleX keeps its state.
        /// </summary>
        private void characterScaleYCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CogOCVMaxSearchParams searchParams = Subject.RunParams.KeySearchParams;
                CogOCVMaxDOFConstants dofConstants = searchParams.DOFEnable;

                if (characterScaleYCheckBox.Checked)
                {
                    double scaleYMax = Convert.ToDouble(characterScaleYNumericUpDown.Value);
                    searchParams.SetDOFScaleY(CogOCVMaxDOFAttributeConstants.Max, scaleYMax);
                    double scaleYMin = Conversions.ToDouble(Interaction.IIf(0.0 == scaleYMax, 0.0, 1.0 / scaleYMax));
                    searchParams.SetDOFScaleY(CogOCVMaxDOFAttributeConstants.Min, scaleYMin);
                    dofConstants = dofConstants | CogOCVMaxDOFConstants.ScaleY;
                    dofConstants &= ~CogOCVMaxDOFConstants.Scale;
                }
                else
                {
                    searchParams.SetDOFScaleY(CogOCVMaxDOFAttributeConstants.Nominal, 1.0);
                    dofConstants &= ~CogOCVMaxDOFConstants.ScaleY;
                }

                searchParams.DOFEnable = dofConstants;
            }
        }

        /// <summary>
        /// Switches shear of the key search on or off, in the same way as rotation. The spin-box
        /// value goes through DegToRad to become Max, and its negation becomes Min.
        /// </summary>
        private void characterShearCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CogOCVMaxSearchParams searchParams = Subject.RunParams.KeySearchParams;
                CogOCVMaxDOFConstants dofConstants = searchParams.DOFEnable;

                if (characterShearCheckBox.Checked)
                {
                    double shearMax = DegToRad(Convert.ToDouble(characterShearNumericUpDown.Value));
                    searchParams.SetDOFShear(CogOCVMaxDOFAttributeConstants.Max, shearMax);
                    // Same zero guard as rotation: a zero Max gives a Min of +0.0 instead of -0.0.
                    double shearMin = Conversions.ToDouble(Interaction.IIf(0.0 == shearMax, 0.0, -1.0 * shearMax));
                    searchParams.SetDOFShear(CogOCVMaxDOFAttributeConstants.Min, shearMin);
                    dofConstants = dofConstants | CogOCVMaxDOFConstants.Shear;
                }
                else
                {
                    // When shear is disabled, the nominal shear is set to 0.0 and only the Shear
                    // bit is cleared.
                    searchParams.SetDOFShear(CogOCVMaxDOFAttributeConstants.Nominal, 0.0);
                    dofConstants &= ~CogOCVMaxDOFConstants.Shear;
                }

                searchParams.DOFEnable = dofConstants;
            }
        }

        /// <summary>
        /// Rewrites the rotation Max and Min from the spin box in the same way as the check-box
        /// handler, but leaves both DOFEnable and the check box unchanged. The range is therefore
        /// stored even while rotation is disabled. Subject is used without a null test, and every
        /// caller shown here checks it first.
        /// </summary>
        private void CharacterAngleSetFromControl()
        {
            CogOCVMaxSearchParams searchParams = Subject.RunParams.KeySearchParams;
            double rotationMax = DegToRad(Convert.ToDouble(characterAngleNumericUpDown.Value));
            searchParams.SetDOFRotation(CogOCVMaxDOFAttributeConstants.Max, rotationMax);
            double rotationMin = Conversions.ToDouble(Interaction.IIf(0.0 == rotationMax, 0.0, -1.0 * rotationMax));
            searchParams.SetDOFRotation(CogOCVMaxDOFAttributeConstants.Min, rotationMin);
        }

        /// <summary>
        /// First of three paths that commit the rotation range. LostFocus and an accepted key press
        /// run the same helper, so one edit can store the same range more than once.
        /// </summary>
        private void characterAngleNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CharacterAngleSetFromControl();
            }
        }

        private void characterAngleNumericUpDown_LostFocus(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CharacterAngleSetFromControl();
            }
        }

        /// <summary>
        /// Only a key press that KeyPressIsNewline accepts commits the value here. Typing alone
        /// waits for ValueChanged or LostFocus.
        /// </summary>
        private void characterAngleNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                if (KeyPressIsNewline(e))
                {
                    CharacterAngleSetFromControl();
                }
            }
        }

        /// <summary>
        /// Recomputes the uniform scale range from its spin box: Max is the value and Min is its
        /// reciprocal, or 0.0 when Max is zero. DOFEnable is not touched, so the range is written
        /// whether or not uniform scale is checked. Callers must have checked Subject first.
        /// </summary>
        private void CharacterScaleUniformSetFromControl()
        {
            CogOCVMaxSearchParams searchParams = Subject.RunParams.KeySearchParams;
            double scaleMax = Convert.ToDouble(characterScaleUniformNumericUpDown.Value);
            searchParams.SetDOFScale(CogOCVMaxDOFAttributeConstants.Max, scaleMax);
            double scaleMin = Conversions.ToDouble(Interaction.IIf(0.0 == scaleMax, 0.0, 1.0 / scaleMax));
            searchParams.SetDOFScale(CogOCVMaxDOFAttributeConstants.Min, scaleMin);
        }

        /// <summary>
        /// Each of the three uniform-scale handlers applies the same guard and then the same
        /// helper.
        /// </summary>
        private void characterScaleUniformNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CharacterScaleUniformSetFromControl();
            }
        }

        private void characterScaleUniformNumericUpDown_LostFocus(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CharacterScaleUniformSetFromControl();
            }
        }

        private void characterScaleUniformNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                if (KeyPressIsNewline(e))
                {
                    CharacterScaleUniformSetFromControl();
                }
            }
        }

        /// <summary>
        /// X-axis version of the reciprocal range update, with the same zero guard. It is
        /// independent of the ScaleX flag and of the check box.
        /// </summary>
        private void CharacterScaleXSetFromControl()
        {
            CogOCVMaxSearchParams searchParams = Subject.RunParams.KeySearchParams;
            double scaleXMax = Convert.ToDouble(characterScaleXNumericUpDown.Value);
            searchParams.SetDOFScaleX(CogOCVMaxDOFAttributeConstants.Max, scaleXMax);
            double scaleXMin = Conversions.ToDouble(Interaction.IIf(0.0 == scaleXMax, 0.0, 1.0 / scaleXMax));
            searchParams.SetDOFScaleX(CogOCVMaxDOFAttributeConstants.Min, scaleXMin);
        }

        private void characterScaleXNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CharacterScaleXSetFromControl();
            }
        }

        private void characterScaleXNumericUpDown_LostFocus(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CharacterScaleXSetFromControl();
            }
        }

        private void characterScaleXNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                if (KeyPressIsNewline(e))
                {
                    CharacterScaleXSetFromControl();
                }
            }
        }

        /// <summary>
        /// Y-axis version of the reciprocal range update. Example: 4.0 in the spin box gives Max
        /// 4.0 and Min 0.25.
        /// </summary>
        private void CharacterScaleYSetFromControl()
        {
            CogOCVMaxSearchParams searchParams = Subject.RunParams.KeySearchParams;
            double scaleYMax = Convert.ToDouble(characterScaleYNumericUpDown.Value);
            searchParams.SetDOFScaleY(CogOCVMaxDOFAttributeConstants.Max, scaleYMax);
            double scaleYMin = Conversions.ToDouble(Interaction.IIf(0.0 == scaleYMax, 0.0, 1.0 / scaleYMax));
            searchParams.SetDOFScaleY(CogOCVMaxDOFAttributeConstants.Min, scaleYMin);
        }

        private void characterScaleYNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CharacterScaleYSetFromControl();
            }
        }

        private void characterScaleYNumericUpDown_LostFocus(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CharacterScaleYSetFromControl();
            }
        }

        private void characterScaleYNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                if (KeyPressIsNewline(e))
                {
                    CharacterScaleYSetFromControl();
                }
            }
        }

        /// <summary>
        /// Recomputes the symmetric shear range through DegToRad without changing DOFEnable. Like
        /// the other helpers it depends on the caller's Subject check.
        /// </summary>
        private void CharacterShearSetFromControl()
        {
            CogOCVMaxSearchParams searchParams = Subject.RunParams.KeySearchParams;
            double shearMax = DegToRad(Convert.ToDouble(characterShearNumericUpDown.Value));
            searchParams.SetDOFShear(CogOCVMaxDOFAttributeConstants.Max, shearMax);
            double shearMin = Conversions.ToDouble(Interaction.IIf(0.0 == shearMax, 0.0, -1.0 * shearMax));
            searchParams.SetDOFShear(CogOCVMaxDOFAttributeConstants.Min, shearMin);
        }

        private void characterShearNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CharacterShearSetFromControl();
            }
        }

        private void characterShearNumericUpDown_LostFocus(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                CharacterShearSetFromControl();
            }
        }

        private void characterShearNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                if (KeyPressIsNewline(e))
                {
                    CharacterShearSetFromControl();
                }
            }
        }

        /// <summary>
        /// Stores the spin-box value as the confusion threshold at index 0, then refreshes
        /// confusionDataGrid so the grid is redrawn against the new threshold.
        /// </summary>
        private void ConfusionThresholdSetFromControl()
        {
            Subject.RunParams.SetConfusionThreshold(0, Convert.ToDouble(confusionThresholdNumericUpDown.Value));
            // The object returned by ControlUpdate brackets the grid refresh and is disposed right
            // after it.
            IDisposable disposable = ControlUpdate();
            confusionDataGrid.Refresh();
            disposable.Dispose();
        }

        private void confusionThresholdNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ConfusionThresholdSetFromControl();
            }
        }

        private void confusionThresholdNumericUpDown_LostFocus(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ConfusionThresholdSetFromControl();
            }
        }

        private void confusionThresholdNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                if (KeyPressIsNewline(e))
                {
                    ConfusionThresholdSetFromControl();
                }
            }
        }

        /// <summary>
        /// Stores the confidence threshold at index 0. Unlike the confusion threshold, no grid
        /// refresh follows.
        /// </summary>
        private void ConfidenceThresholdSetFromControl()
        {
            Subject.RunParams.SetConfidenceThreshold(0, Convert.ToDouble(confidenceThresholdNumericUpDown.Value));
        }

        private void confidenceThresholdNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ConfidenceThresholdSetFromControl();
            }
        }

        private void confidenceThresholdNumericUpDown_LostFocus(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                ConfidenceThresholdSetFromControl();
            }
        }

        private void confidenceThresholdNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                if (KeyPressIsNewline(e))
                {
                    ConfidenceThresholdSetFromControl();
                }
            }
        }

        /// <summary>
        /// The check box sets both TimeoutEnabled and whether the timeout spin box can be edited,
        /// so the timeout value can only be changed while the timeout is enabled.
        /// </summary>
        private void timeoutEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                Subject.RunParams.TimeoutEnabled = timeoutEnabledCheckBox.Checked;
                timeoutNumericUpDown.Enabled = timeoutEnabledCheckBox.Checked;
            }
        }

        /// <summary>
        /// Writes Timeout whatever TimeoutEnabled is. A disabled spin box normally raises no user
        /// edits, so in practice this runs while the timeout is enabled.
        /// </summary>
        private void TimeoutSetFromControl()
        {
            Subject.RunParams.Timeout = Convert.ToDouble(timeoutNumericUpDown.Value);
        }

        private void timeoutNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                TimeoutSetFromControl();
            }
        }

        private void timeoutNumericUpDown_LostFocus(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                TimeoutSetFromControl();
            }
        }

        private void timeoutNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                if (KeyPressIsNewline(e))
                {
                    TimeoutSetFromControl();
                }
            }
        }

        /// <summary>
        /// Writes the early-accept threshold straight from its spin box, with no range or
        /// cross-check against the early-fail threshold.
        /// </summary>
        private void EarlyAcceptThresholdSetFromControl()
        {
            Subject.RunParams.EarlyAcceptThreshold = Convert.ToDouble(earlyAcceptThresholdNumericUpDown.Value);
        }

        private void earlyAcceptThresholdNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                EarlyAcceptThresholdSetFromControl();
            }
        }

        private void earlyAcceptThresholdNumericUpDown_LostFocus(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                EarlyAcceptThresholdSetFromControl();
            }
        }

        private void earlyAcceptThresholdNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                if (KeyPressIsNewline(e))
                {
                    EarlyAcceptThresholdSetFromControl();
                }
            }
        }

        /// <summary>
        /// Writes the early-fail threshold from earlyFailThresholdNumericUpDown. The three handlers
        /// below reach it through the same guard as the other settings.
        /// </summary>
        private void EarlyFailSetFromControl()
        {
            Subject.RunParams.EarlyFailThreshold = Convert.ToDouble(earlyFailThresholdNumericUpDown.Value);
        }

        private void earlyFailNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                EarlyFailSetFromControl();
            }
        }

        private void earlyFailNumericUpDown_LostFocus(object sender, EventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                EarlyFailSetFromControl();
            }
        }

        private void earlyFailNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Subject != null && !UpdatingControl)
            {
                if (KeyPressIsNewline(e))
                {
                    EarlyFailSetFromControl();
                }
            }
        }

        /// <summary>
        /// Unlike the helpers above, this one does its own checks on Subject, RunParams,
        /// StartPoseSearchParams and UpdatingControl, so its three event handlers call it with no
        /// guard. The new value is always stored in the start-pose stage first.
        /// </summary>
        private void StartPoseSearchContrastThresholdSetFromControl()
        {
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.StartPoseSearchParams != null && !UpdatingControl)
            {
                double newVal = Convert.ToDouble(startPoseSearchContrastThresholdNumericUpDown.Value);
                Subject.RunParams.StartPoseSearchParams.ContrastThreshold = newVal;
                // In linked mode, meaning the individual radio is not checked, the value is also
                // copied into the image and key stages and shown in their spin boxes. Example:
                // entering 12 here leaves all three stages and all three spin boxes at 12. Each
                // copy is skipped when that stage's parameters are null.
                if (!contrastThresholdSetIndividuallyRadioButton.Checked)
                {
                    if (Subject.RunParams.ImageSearchParams != null)
                    {
                        Subject.RunParams.ImageSearchParams.ContrastThreshold = newVal;
                        // Setting NumericUpDown.Value outside its Minimum to Maximum range throws
                        // ArgumentOutOfRangeException. The image and key contrast spin boxes must
                        // therefore accept any value the start-pose spin box can hold.
                        imageSearchContrastThresholdNumericUpDown.Value = (decimal)newVal;
                    }
                    if (Subject.RunParams.KeySearchParams != null)
                    {
                        Subject.RunParams.KeySearchParams.ContrastThreshold = newVal;
                        keySearchContrastThresholdNumericUpDown.Value = (decimal)newVal;
                    }
                }
            }
        }

        /// <summary>
        /// No guard is needed here, because the helper makes all the checks itself.
        /// </summary>
        private void startPoseSearchContrastThreshold_ValueChanged(object sender, EventArgs e)
        {
            StartPoseSearchContrastThresholdSetFromControl();
        }

        private void startPoseSearchContrastThreshold_LostFocus(object sender, EventArgs e)
        {
            StartPoseSearchContrastThresholdSetFromControl();
        }

        /// <summary>
        /// Commits only when KeyPressIsNewline accepts the key. The helper still applies its own
        /// checks.
        /// </summary>
        private void startPoseSearchContrastThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPressIsNewline(e))
            {
                StartPoseSearchContrastThresholdSetFromControl();
            }
        }

        /// <summary>
        /// XY-overlap counterpart of the start-pose contrast helper. It stores the value in the
        /// start-pose stage and, unless the XY individual radio is checked, copies it into the
        /// image and key stages and their spin boxes.
        /// </summary>
        private void StartPoseSearchXYOverlapSetFromControl()
        {
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.StartPoseSearchParams != null && !UpdatingControl)
            {
                double newVal = Convert.ToDouble(startPoseSearchXYOverlapNumericUpDown.Value);
                Subject.RunParams.StartPoseSearchParams.XYOverlap = newVal;
                if (!xyOverlapSetIndividuallyRadioButton.Checked)
                {
                    if (Subject.RunParams.ImageSearchParams != null)
                    {
                        Subject.RunParams.ImageSearchParams.XYOverlap = newVal;
                        // Same range rule as for contrast: the image and key overlap spin boxes
                        // must accept every value the start-pose overlap spin box allows.
                        imageSearchXYOverlapNumericUpDown.Value = (decimal)newVal;
                    }
                    if (Subject.RunParams.KeySearchParams != null)
                    {
                        Subject.RunParams.KeySearchParams.XYOverlap = newVal;
                        keySearchXYOverlapNumericUpDown.Value = (decimal)newVal;
                    }
                }
            }
        }

        private void startPoseSearchXYOverlap_ValueChanged(object sender, EventArgs e)
        {
            StartPoseSearchXYOverlapSetFromControl();
        }

        private void startPoseSearchXYOverlap_LostFocus(object sender, EventArgs e)
        {
            StartPoseSearchXYOverlapSetFromControl();
        }

        private void startPoseSearchXYOverlap_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPressIsNewline(e))
            {
                StartPoseSearchXYOverlapSetFromControl();
            }
        }

        /// <summary>
        /// Image-stage contrast helper with its own checks. In linked mode it copies the value into
        /// the start-pose and key parameter objects only, and leaves the start-pose and key spin
        /// boxes at the values they show.
        /// </summary>
        private void ImageSearchContrastThresholdSetFromControl()
        {
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.ImageSearchParams != null && !UpdatingControl)
            {
                double newVal = Convert.ToDouble(imageSearchContrastThresholdNumericUpDown.Value);
                Subject.RunParams.ImageSearchParams.ContrastThreshold = newVal;
                // Linking depends only on the individual radio, not on which stage radio is
                // checked. An edit from any enabled stage box therefore spreads to the other
                // stages.
                if (!contrastThresholdSetIndividuallyRadioButton.Checked)
                {
                    if (Subject.RunParams.StartPoseSearchParams != null)
                    {
                        Subject.RunParams.StartPoseSearchParams.ContrastThreshold = newVal;
                    }
                    if (Subject.RunParams.KeySearchParams != null)
                    {
                        Subject.RunParams.KeySearchParams.ContrastThreshold = newVal;
                    }
                }
            }
        }

        /// <summary>
        /// These three handlers run the helper with no guard of their own.
        /// </summary>
        private void imageSearchContrastThreshold_ValueChanged(object sender, EventArgs e)
        {
            ImageSearchContrastThresholdSetFromControl();
        }

        private void imageSearchContrastThreshold_LostFocus(object sender, EventArgs e)
        {
            ImageSearchContrastThresholdSetFromControl();
        }

        private void imageSearchContrastThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPressIsNewline(e))
            {
                ImageSearchContrastThresholdSetFromControl();
            }
        }

        /// <summary>
        /// Image-stage XY-overlap helper. In linked mode it copies the value into the start-pose
        /// and key parameter objects only, skipping any stage whose parameters are null, and
        /// assigns no other spin box.
        /// </summary>
        private void ImageSearchXYOverlapSetFromControl()
        {
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.ImageSearchParams != null && !UpdatingControl)
            {
                double newVal = Convert.ToDouble(imageSearchXYOverlapNumericUpDown.Value);
                Subject.RunParams.ImageSearchParams.XYOverlap = newVal;
                if (!xyOverlapSetIndividuallyRadioButton.Checked)
                {
                    if (Subject.RunParams.StartPoseSearchParams != null)
                    {
                        Subject.RunParams.StartPoseSearchParams.XYOverlap = newVal;
                    }
                    if (Subject.RunParams.KeySearchParams != null)
                    {
                        Subject.RunParams.KeySearchParams.XYOverlap = newVal;
                    }
                }
            }
        }

        private void imageSearchXYOverlap_ValueChanged(object sender, EventArgs e)
        {
            ImageSearchXYOverlapSetFromControl();
        }

        private void imageSearchXYOverlap_LostFocus(object sender, EventArgs e)
        {
            ImageSearchXYOverlapSetFromControl();
        }

        private void imageSearchXYOverlap_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPressIsNewline(e))
            {
                ImageSearchXYOverlapSetFromControl();
            }
        }

        /// <summary>
        /// Key-stage contrast helper. It always stores the value in the key stage and, in linked
        /// mode, also in the start-pose and image stages. The other spin boxes are not reassigned.
        /// </summary>
        private void KeySearchContrastThresholdSetFromControl()
        {
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.KeySearchParams != null && !UpdatingControl)
            {
                double newVal = Convert.ToDouble(keySearchContrastThresholdNumericUpDown.Value);
                Subject.RunParams.KeySearchParams.ContrastThreshold = newVal;
                if (!contrastThresholdSetIndividuallyRadioButton.Checked)
                {
                    if (Subject.RunParams.StartPoseSearchParams != null)
                    {
                        Subject.RunParams.StartPoseSearchParams.ContrastThreshold = newVal;
                    }
                    if (Subject.RunParams.ImageSearchParams != null)
                    {
                        Subject.RunParams.ImageSearchParams.ContrastThreshold = newVal;
                    }
                }
            }
        }

        private void keySearchContrastThreshold_ValueChanged(object sender, EventArgs e)
        {
            KeySearchContrastThresholdSetFromControl();
        }

        private void keySearchContrastThreshold_LostFocus(object sender, EventArgs e)
        {
            KeySearchContrastThresholdSetFromControl();
        }

        private void keySearchContrastThreshold_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPressIsNewline(e))
            {
                KeySearchContrastThresholdSetFromControl();
            }
        }

        /// <summary>
        /// Key-stage XY-overlap helper with the same checks and linking as the key contrast helper,
        /// applied to XYOverlap.
        /// </summary>
        private void KeySearchXYOverlapSetFromControl()
        {
            if (Subject != null && Subject.RunParams != null && Subject.RunParams.KeySearchParams != null && !UpdatingControl)
            {
                double newVal = Convert.ToDouble(keySearchXYOverlapNumericUpDown.Value);
                Subject.RunParams.KeySearchParams.XYOverlap = newVal;
                if (!xyOverlapSetIndividuallyRadioButton.Checked)
                {
                    if (Subject.RunParams.StartPoseSearchParams != null)
                    {
                        Subject.RunParams.StartPoseSearchParams.XYOverlap = newVal;
                    }
                    if (Subject.RunParams.ImageSearchParams != null)
                    {
                        Subject.RunParams.ImageSearchParams.XYOverlap = newVal;
                    }
                }
            }
        }

        private void keySearchXYOverlap_ValueChanged(object sender, EventArgs e)
        {
            KeySearchXYOverlapSetFromControl();
        }

        private void keySearchXYOverlap_LostFocus(object sender, EventArgs e)
        {
            KeySearchXYOverlapSetFromControl();
        }

        private void keySearchXYOverlap_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPressIsNewline(e))
            {
                KeySearchXYOverlapSetFromControl();
            }
        }

        /// <summary>
        /// WinForms raises CheckedChanged both for the radio that loses the check and for the one
        /// that gains it. The Checked test makes only the newly selected radio act. Choosing the
        /// start-pose stage as the source enables only its spin box and copies its stored contrast
        /// threshold into the image and key stages.
        /// </summary>
        private void startPoseSearchContrastThreshold_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && Subject.RunParams != null && !UpdatingControl)
            {
                if (startPoseSearchContrastThresholdRadioButton.Checked)
                {
                    startPoseSearchContrastThresholdNumericUpDown.Enabled = true;
                    imageSearchContrastThresholdNumericUpDown.Enabled = false;
                    keySearchContrastThresholdNumericUpDown.Enabled = false;
                    if (Subject.RunParams.StartPoseSearchParams != null)
                    {
                        // The value copied out is the one already stored in the start-pose
                        // parameters, not the spin box's current text. Nothing is copied when
                        // StartPoseSearchParams is null.
                        double newVal = Subject.RunParams.StartPoseSearchParams.ContrastThreshold;
                        if (Subject.RunParams.ImageSearchParams != null)
                        {
                            Subject.RunParams.ImageSearchParams.ContrastThreshold = newVal;
                        }
                        if (Subject.RunParams.KeySearchParams != null)
                        {
                            Subject.RunParams.KeySearchParams.ContrastThreshold = newVal;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the start-pose stage as the XY-overlap source: only its spin box stays enabled,
        /// and its stored overlap is copied into the image and key stages when those are present.
        /// </summary>
        private void startPoseSearchXYOverlap_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && Subject.RunParams != null && !UpdatingControl)
            {
                if (startPoseSearchXYOverlapRadioButton.Checked)
                {
                    startPoseSearchXYOverlapNumericUpDown.Enabled = true;
                    imageSearchXYOverlapNumericUpDown.Enabled = false;
                    keySearchXYOverlapNumericUpDown.Enabled = false;
                    if (Subject.RunParams.StartPoseSearchParams != null)
                    {
                        double newVal = Subject.RunParams.StartPoseSearchParams.XYOverlap;
                        if (Subject.RunParams.ImageSearchParams != null)
                        {
                            Subject.RunParams.ImageSearchParams.XYOverlap = newVal;
                        }
                        if (Subject.RunParams.KeySearchParams != null)
                        {
                            Subject.RunParams.KeySearchParams.XYOverlap = newVal;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the image stage as the contrast source. Its spin box is the only enabled one,
        /// and its stored threshold overwrites the start-pose and key values; their spin boxes are
        /// not updated here.
        /// </summary>
        private void imageSearchContrastThreshold_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && Subject.RunParams != null && !UpdatingControl)
            {
                if (imageSearchContrastThresholdRadioButton.Checked)
                {
                    startPoseSearchContrastThresholdNumericUpDown.Enabled = false;
                    imageSearchContrastThresholdNumericUpDown.Enabled = true;
                    keySearchContrastThresholdNumericUpDown.Enabled = false;
                    if (Subject.RunParams.ImageSearchParams != null)
                    {
                        double newVal = Subject.RunParams.ImageSearchParams.ContrastThreshold;
                        if (Subject.RunParams.StartPoseSearchParams != null)
                        {
                            Subject.RunParams.StartPoseSearchParams.ContrastThreshold = newVal;
                        }
                        if (Subject.RunParams.KeySearchParams != null)
                        {
                            Subject.RunParams.KeySearchParams.ContrastThreshold = newVal;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the image stage as the XY-overlap source. Only its spin box stays enabled, and
        /// its stored overlap is copied into the start-pose and key stages.
        /// </summary>
        private void imageSearchXYOverlap_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && Subject.RunParams != null && !UpdatingControl)
            {
                if (imageSearchXYOverlapRadioButton.Checked)
                {
                    startPoseSearchXYOverlapNumericUpDown.Enabled = false;
                    imageSearchXYOverlapNumericUpDown.Enabled = true;
                    keySearchXYOverlapNumericUpDown.Enabled = false;
                    if (Subject.RunParams.ImageSearchParams != null)
                    {
                        double newVal = Subject.RunParams.ImageSearchParams.XYOverlap;
                        if (Subject.RunParams.StartPoseSearchParams != null)
                        {
                            Subject.RunParams.StartPoseSearchParams.XYOverlap = newVal;
                        }
                        if (Subject.RunParams.KeySearchParams != null)
                        {
                            Subject.RunParams.KeySearchParams.XYOverlap = newVal;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the key stage as the contrast source. Only its spin box stays enabled, and its
        /// stored threshold is copied into the start-pose and image stages when those are non-null.
        /// </summary>
        private void keySearchContrastThreshold_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && Subject.RunParams != null && !UpdatingControl)
            {
                if (keySearchContrastThresholdRadioButton.Checked)
                {
                    startPoseSearchContrastThresholdNumericUpDown.Enabled = false;
                    imageSearchContrastThresholdNumericUpDown.Enabled = false;
                    keySearchContrastThresholdNumericUpDown.Enabled = true;
                    if (Subject.RunParams.KeySearchParams != null)
                    {
                        double newVal = Subject.RunParams.KeySearchParams.ContrastThreshold;
                        if (Subject.RunParams.StartPoseSearchParams != null)
                        {
                            Subject.RunParams.StartPoseSearchParams.ContrastThreshold = newVal;
                        }
                        if (Subject.RunParams.ImageSearchParams != null)
                        {
                            Subject.RunParams.ImageSearchParams.ContrastThreshold = newVal;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the key stage as the XY-overlap source. Only its spin box stays enabled, and its
        /// stored overlap overwrites the start-pose and image values.
        /// </summary>
        private void keySearchXYOverlap_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && Subject.RunParams != null && !UpdatingControl)
            {
                if (keySearchXYOverlapRadioButton.Checked)
                {
                    startPoseSearchXYOverlapNumericUpDown.Enabled = false;
                    imageSearchXYOverlapNumericUpDown.Enabled = false;
                    keySearchXYOverlapNumericUpDown.Enabled = true;
                    if (Subject.RunParams.KeySearchParams != null)
                    {
                        double newVal = Subject.RunParams.KeySearchParams.XYOverlap;
                        if (Subject.RunParams.StartPoseSearchParams != null)
                        {
                            Subject.RunParams.StartPoseSearchParams.XYOverlap = newVal;
                        }
                        if (Subject.RunParams.ImageSearchParams != null)
                        {
                            Subject.RunParams.ImageSearchParams.XYOverlap = newVal;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Individual mode enables all three contrast spin boxes and copies nothing, so each stage
        /// keeps the value it had. Nothing happens here when this radio becomes unchecked; the
        /// copying is done by the stage radio handlers above when one of them becomes checked.
        /// </summary>
        private void contrastThresholdSetIndividually_CheckedChanged(object sender, EventArgs e)
        {
            if (Subject != null && Subject.RunParams != null && !UpdatingControl)
            {
                if (contrastThresholdSetIndividuallyRadioButton.Checked)
                {
                    startPoseSearchContrastThresholdNumericUpDown.Enabled = true;
                    imageSearchContrastThresholdNumericUpDown.Enabled = true;
                    keySearchContrastThresholdNumericUpDown.Enabled = true;
                }
            }
        }
    }
}
