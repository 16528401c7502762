using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.CalibFix.Implementation.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.CalibFix
{
    /// <summary>
    /// Shows the computed uncalibrated-from-calibrated transform and the RMS error. While the
    /// subject is missing or not calibrated, the transform editor gets no subject and the RMS box
    /// is forced disabled.
    /// </summary>
    public class CogCalibCheckerboardTransformResultsEditV2 : CogEditControlBaseV2
    {
        public CogCalibCheckerboardTransformResultsEditV2() :
            this(false, false)
        {
        }

        public CogCalibCheckerboardTransformResultsEditV2(bool subjectInUse, bool enableDelegateQueuing) :
            base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            InitializeCustCalibrationTransform();
            InitializeTxtRmsError();
            LocalizeStrings();
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Initializes the user control from the subject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            RefreshCustCalibrationTransform();
            // Gates keep the subject they were created with. Each one is repointed here whenever a
            // new subject arrives.
            foreach (ICogGate gate in mGates)
            {
                gate.Subject = Subject;
            }
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            // Only the transform editor is refreshed here. The RMS box follows its property path
            // and the Calibrated gate.
            if ((e.StateFlags & csfTransformAndCalibrated) != 0)
            {
                RefreshCustCalibrationTransform();
            }
        }

        #region Initialization
        /// <summary>
        /// Initializes the calibration transform control
        /// </summary>
        private void InitializeCustCalibrationTransform()
        {
            // The transform editor is registered with this control and gets its subject from
            // RefreshCustCalibrationTransform, not from this control's subject.
            RegisterComponent(custCalibrationTransform);
        }

        /// <summary>
        /// Initializes the RMS error text box
        /// </summary>
        private void InitializeTxtRmsError()
        {
            // The formatter receives the raw value as a double and reformats it with six
            // significant digits. For example, 0.123456789 becomes "0.123457" and 1234567.8
            // becomes "1.23457E+06".
            mPropertyProvider.SetControlValueConverter(txtRmsError, new DoubleToStringFormatter());
            // The handler runs each time the subject's Calibrated value changes through the gate.
            CreateGate("Calibrated").Changed += delegate
            {
                // The box is disabled when there is no subject as well as when the subject is
                // uncalibrated.
                mPropertyProvider.SetForceDisabled(txtRmsError, Subject == null || !Subject.Calibrated);
                txtRmsError.BackColor = CogToolPropertyProvider.DefaultBackColor;
            };

        }
        #endregion
        #region Implementation
        /// <summary>
        ///  Refresh calibration transform (if subject was changed by something outside of the control)
        /// </summary>
        private void RefreshCustCalibrationTransform()
        {
            AssertSafe();
            // Null is passed whenever there is no subject or it is not calibrated. This way the
            // editor never holds a transform from an earlier calibration.
            custCalibrationTransform.SetSubjectAndInitialize(Subject != null && Subject.Calibrated ? ((CogCalibCheckerboard)GetSubject()).GetComputedUncalibratedFromCalibratedTransform() : null);
        }

        /// <summary>
        /// Creates a gate and returns it (as well as adds it to the local "gate" list for cleanup)
        /// </summary>
        /// <param name="path">the path of the subject to look at</param>
        /// <returns>a new ICogGate</returns>
        private ICogGate CreateGate(params string[] path)
        {
            AssertSafe();
            // Every gate goes into mGates. That is what lets InitializeFromSubject repoint it and
            // Dispose release it.
            ICogGate ret = new CogGate(this, Subject, path);
            mGates.Add(ret);
            return ret;
        }

        #endregion
        #region Private properties
        /// <summary>
        /// Get the Subject
        /// </summary>
        private CogCalibCheckerboard Subject
        {
            get { return GetSubject() as CogCalibCheckerboard; }
        }
        #endregion
        #region Localization
        /// <summary>
        /// Localize the string.
        /// </summary>
        /// <param name="key">The string key.</param>
        /// <returns>A localized string.</returns>
        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(CogResourceKeys), key);
        }

        /// <summary>
        /// Localize all the strings.
        /// </summary>
        private void LocalizeStrings()
        {
            grpCalibrationTransform.Text = LocalizeString(CogResourceKeys.RkCalibNPoint1035);
            lblRmsError.Text = LocalizeString(CogResourceKeys.RkCalibNPoint1053);
            mToolTips.SetToolTip(lblRmsError, LocalizeString(CogResourceKeys.RkCalibChecker1126));
            mToolTips.SetToolTip(txtRmsError, LocalizeString(CogResourceKeys.RkCalibChecker1126));
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Gates are disposed before the components and the base class.
                foreach (ICogGate gate in mGates)
                {
                    ((IDisposable)gate).Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Nested Types
        /// <summary>
        /// Type that will convert a double to a string and back
        /// </summary>
        private class DoubleToStringFormatter : ICogControlValueConverter
        {
            /// <summary>
            /// Convert a raw double value to a cooked string value
            /// </summary>
            /// <param name="rawValue">The raw value from the subject</param>
            /// <returns>The string that will be put in the control</returns>
            public object Convert(object rawValue)
            {
                // Text is read in the current culture's number format. A non-numeric value
                // throws.
                return System.Convert.ToDouble(rawValue).ToString("g6");
            }

            /// <summary>
            /// Convert a cooked string value to a raw double value
            /// </summary>
            /// <param name="cookedValue">The string value from the control</param>
            /// <returns>The double value that will be set in the control</returns>
            public object ConvertBack(object cookedValue)
            {
                return cookedValue;
            }
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpCalibrationTransform = new System.Windows.Forms.GroupBox();
            this.custCalibrationTransform = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2();
            this.lblRmsError = new System.Windows.Forms.Label();
            this.txtRmsError = new System.Windows.Forms.TextBox();
            this.grpCalibrationTransform.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCalibrationTransform
            // 
            this.grpCalibrationTransform.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grpCalibrationTransform.Controls.Add(this.custCalibrationTransform);
            this.grpCalibrationTransform.Location = new System.Drawing.Point(0, 0);
            this.grpCalibrationTransform.Name = "grpCalibrationTransform";
            this.grpCalibrationTransform.Padding = new System.Windows.Forms.Padding(9, 3, 9, 9);
            this.grpCalibrationTransform.Size = new System.Drawing.Size(473, 262);
            this.grpCalibrationTransform.TabIndex = 0;
            this.grpCalibrationTransform.TabStop = false;
            this.grpCalibrationTransform.Text = "~Calibration Transform";
            // 
            // custCalibrationTransform
            // 
            this.custCalibrationTransform.Dock = System.Windows.Forms.DockStyle.Fill;
            this.custCalibrationTransform.Location = new System.Drawing.Point(9, 16);
            this.custCalibrationTransform.Name = "custCalibrationTransform";
            this.custCalibrationTransform.Size = new System.Drawing.Size(455, 237);
            this.custCalibrationTransform.TabIndex = 0;
            // 
            // lblRmsError
            // 
            this.lblRmsError.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblRmsError.AutoSize = true;
            this.lblRmsError.Location = new System.Drawing.Point(0, 272);
            this.lblRmsError.Name = "lblRmsError";
            this.lblRmsError.Size = new System.Drawing.Size(66, 13);
            this.lblRmsError.TabIndex = 1;
            this.lblRmsError.Text = "~RMS Error:";
            // 
            // txtRmsError
            // 
            this.txtRmsError.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.txtRmsError.Location = new System.Drawing.Point(117, 268);
            this.txtRmsError.Name = "txtRmsError";
            this.mPropertyProvider.SetPath(this.txtRmsError, "ComputedRMSError");
            this.txtRmsError.Size = new System.Drawing.Size(94, 20);
            this.txtRmsError.TabIndex = 2;
            this.txtRmsError.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CogCalibCheckerboardTransformResultsEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtRmsError);
            this.Controls.Add(this.lblRmsError);
            this.Controls.Add(this.grpCalibrationTransform);
            this.Name = "CogCalibCheckerboardTransformResultsEditV2";
            this.Size = new System.Drawing.Size(473, 295);
            this.grpCalibrationTransform.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        /// <summary>
        /// State flags that signal a change of the transform or of the calibrated state
        /// </summary>
        private const long csfTransformAndCalibrated = 100663296L;

        private IContainer components;
        private GroupBox grpCalibrationTransform;
        private Label lblRmsError;
        private TextBox txtRmsError;
        private CogNonlinearTransformEditV2 custCalibrationTransform;

        /// <summary>
        /// Holds every gate from CreateGate so that it can be repointed and disposed. It is empty
        /// until the constructor runs InitializeTxtRmsError.
        /// </summary>
        private readonly List<ICogGate> mGates = new List<ICogGate>();
    }
}
