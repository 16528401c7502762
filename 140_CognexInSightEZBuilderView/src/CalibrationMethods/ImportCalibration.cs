/*
 * Imports a calibration from a file stored on the sensor. GetFileList offers the sensor files
 * whose names end in Calib.cxd. OnImport strips that suffix, writes the rest into the file name
 * cell, clicks the import button cell and asks for new results, after which the tool's message can
 * be read through ErrorString. FileName adds the suffix back, and Units reads or sets the units
 * list box cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public class ImportCalibration : EasyBuilderCalibration, IImportCalibration
    {
        /// <summary>
        /// Each location is Invalid when the snippet has no cell with that tag; OnImport does
        /// nothing unless both the file name and import cells exist.
        /// </summary>
        SolmetorCellLocation mFileNameLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mUnitsLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mImportLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mErrorStringLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Shared by FileName, GetFileList and OnImport so stored names and listed names stay in
        /// the same form.
        /// </summary>
        private const string FileNameSuffix = "Calib.cxd";

        internal ImportCalibration(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid) 
            : base(easyBuilderSystem, cellRange, guid)
        {
            mFileNameLocation = FindTaggedLocation("FileName");
            mUnitsLocation = FindTaggedLocation("Units");
            mImportLocation = FindTaggedLocation("Import");
            mErrorStringLocation = FindTaggedLocation("ErrorString");
        }

        public override string BrowseName
        {
            get
            {
                return "Import";
            }
        }

        public override string DisplayName
        {
            get
            {
                return EZBuilderView.Resources.EZBuilderView.ImportCalibration;
            }
        }

        public override List<Control> GetEditControls()
        {
            List<Control> controls = new List<Control>();

            ImportCalibrationControl importControl = new ImportCalibrationControl();
            // Unlike GridCalibration, a new control is created on every call and none is kept.
            importControl.CalibrationMethod = this;
            controls.Add(importControl);
            return controls;
        }

        /// <summary>
        /// Error message from the EZImportCalibration tool.
        /// Note that this object does not (cannot) maintain the error message itself-- 
        /// it is produced by the tool in response to mImportLocation.
        /// </summary>
        public string ErrorString
        {
            get
            {
                string s = mEasyBuilderSystem.GetCellString(mErrorStringLocation);
                // A missing message is returned as an empty string, never null.
                if (s == null)
                    s = string.Empty;
                return s;
            }
        }

        /// <summary>
        /// This module uses a specified file name instead of a random temporary name. 
        /// The corresponding special suffix that identifies the file as a calibration is appended.
        /// </summary>
        public string FileName
        {
            get
            {
                // Example: a cell holding Part1 gives Part1Calib.cxd.
                return string.Format("{0}{1}", mEasyBuilderSystem.GetCellEditString(mFileNameLocation), FileNameSuffix);
            }
        }

        /// <summary>
        /// Returns the list of calibration files on the sensor.
        /// </summary>
        public string[] GetFileList()
        {
            List<string> dosFiles = new List<string>();
            try
            {
                string[] files = mEasyBuilderSystem.InSight.File.GetFileList();
                // Only names ending in the suffix are kept; the match is case-sensitive under the
                // current culture.
                dosFiles.AddRange(files.Where(file => file.EndsWith(FileNameSuffix)));
            }
            catch (Exception ex)
            {
                // On failure the error is shown to the user and whatever was collected, normally
                // nothing, is returned instead of throwing.
                SolmetorAction.ShowError(ex);
            }
            return dosFiles.ToArray();
        }

        /// <summary>
        /// The units of the imported calibration object.
        /// </summary>
        public CalibrationUnits Units
        {
            get
            {
                // PIXELS is the fallback when the cell is missing, no results exist, or the cell
                // is not a list box.
                CalibrationUnits units = CalibrationUnits.PIXELS;
                if (mUnitsLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox listBox = mEasyBuilderSystem.InSight.Results.Cells[mUnitsLocation] as SolmetorCellListBox;
                    if (listBox != null)
                        units = (CalibrationUnits)listBox.Value;
                }
                return units;
            }
            set
            {
                if (mUnitsLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellListBox listBox = mEasyBuilderSystem.InSight.Results.Cells[mUnitsLocation] as SolmetorCellListBox;
                    if (listBox != null)
                        mEasyBuilderSystem.InSight.SetListBoxIndex(mUnitsLocation, (int)value);
                }
            }            
        }

        public void OnImport(string fileName)
        {
            if (mFileNameLocation.IsValid && mImportLocation.IsValid)
            {
                // Example: Part1Calib.cxd becomes Part1, so FileName later reads Part1Calib.cxd
                // again; a name without the suffix is written as given.
                if (fileName.EndsWith(FileNameSuffix))
                    fileName = fileName.Substring(0, fileName.Length - FileNameSuffix.Length);
                mEasyBuilderSystem.SetCellEditString(mFileNameLocation, fileName);
                mEasyBuilderSystem.InSight.ClickButton(mImportLocation);
                mEasyBuilderSystem.UpdateResults();
            }
        }
    }
}
