/*
 * Edits an import calibration through two drop-down lists, one for the file and one for the units.
 * Assigning CalibrationMethod loads the file list behind a leading none entry, selects the stored
 * file, shows the method's error string and sets the units. Each user change is written back to
 * the method (OnImport for a file, the Units property for units) and marks the control Dirty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Resources;


namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public partial class ImportCalibrationControl : UserControl, ICalibrationMethodControl
    {
        private IImportCalibration mCalibrationMethod;
        private bool mActive = false;
        private bool mDirty = false;

        public ImportCalibrationControl()
        {
            InitializeComponent();
            InitializeUnitsDropDown();
        }

        /// <summary>
        /// The units are cast to and from CalibrationUnits by list index, so these items must stay
        /// in the enum's numeric order.
        /// </summary>
        private void InitializeUnitsDropDown()
        {
            cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Microns);
            cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Millimeters);
            cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Centimeters);
            cboUnits.Items.Add(EZBuilderView.Resources.EZBuilderView.Inches);
        }

        public IImportCalibration CalibrationMethod
        {
            get => mCalibrationMethod;
            set
            {
                mCalibrationMethod = value;
                if (mCalibrationMethod != null)
                {
                    string selectedFile = mCalibrationMethod.FileName;
                    // The list is rebuilt on every assignment, and index 0 is always the none
                    // entry ahead of the method's files.
                    cboFileName.Items.SafeClear();
                    cboFileName.Items.Add(EZBuilderView.Resources.EZBuilderView.NoneMethod);
                    cboFileName.Items.AddRange(mCalibrationMethod.GetFileList());
                    int nSelectedIndex = 0;
                    // The search starts at 1 so the none entry is never matched, and with no match
                    // the selection stays at 0. For example, files a.cxd and b.cxd with FileName
                    // b.cxd give index 2.
                    for (int i = 1; i < cboFileName.Items.Count; i++)
                    {
                        if (cboFileName.Items[i].Text.Equals(selectedFile))
                        {
                            nSelectedIndex = i;
                            break;
                        }
                    }
                    cboFileName.SelectedIndex = nSelectedIndex;
                    errorProvider.SetError(cboFileName, mCalibrationMethod.ErrorString);

                    Units = mCalibrationMethod.Units;
                }
            }
        }

        /// <summary>
        /// Empty for the none entry at index 0 and for no selection at index -1; otherwise the
        /// selected item as a string.
        /// </summary>
        private string FileName
        {
            get
            {
                string fileName = string.Empty;
                if (cboFileName.SelectedIndex > 0)
                {
                    fileName = cboFileName.SelectedItem.ToString();
                }
                return fileName;
            }
        }

        private CalibrationUnits Units
        {
            get => (CalibrationUnits)cboUnits.SelectedIndex;
            set => cboUnits.SelectedIndex = (int)mCalibrationMethod.Units;
        }

        private void cboFileName_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (mCalibrationMethod != null)
            {
                // The import runs as soon as a file is selected, and the error string is read
                // again afterwards so the error icon reflects that import.
                mCalibrationMethod.OnImport(FileName);
                Dirty = true;
                errorProvider.SetError(cboFileName, mCalibrationMethod.ErrorString);
            }
        }

        private void cboUnits_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (mCalibrationMethod != null)
            {
                mCalibrationMethod.Units = (CalibrationUnits)cboUnits.SelectedIndex;
                Dirty = true;
            }
        }

        public bool Active
        {
            get => mActive;
            set => mActive = value;
        }

        /// <summary>
        /// Both selection handlers set this flag, and nothing in this control clears it.
        /// </summary>
        public bool Dirty
        {
            get => mDirty;
            set => mDirty = value;
        }
    }
}
