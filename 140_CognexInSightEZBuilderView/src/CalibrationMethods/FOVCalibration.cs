/*
 * Represents a field-of-view calibration step that the user cannot edit directly. The constructor
 * locates the snippet cells tagged Units and Dimension and publishes them at once under the
 * symbolic tags FOV.Units and FOV.Width. UpdateSymbolicTags later republishes them after the base
 * class has handled its own tags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
    public class FOVCalibration : EasyBuilderCalibration
    {
        /// <summary>
        /// Both locations stay Invalid when the constructor finds no cell with the matching tag.
        /// </summary>
        SolmetorCellLocation mUnitsLocation = SolmetorCellLocation.Invalid;
        SolmetorCellLocation mDimensionLocation = SolmetorCellLocation.Invalid;
        
        public FOVCalibration(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
            mUnitsLocation   = FindTaggedLocation("Units");
            mDimensionLocation = FindTaggedLocation("Dimension");
          
            // Called after both lookups because it reads the two location fields.
            UpdateSymbolicTags(false);
        }

        public override string BrowseName
        {
            get
            {
                return "FOVCalibration";
            }
        }

        public override string DisplayName
        {
            get
            {
                return ""; //No edit controls so no display name
            }
        }

        public override List<Control> GetEditControls()
        { 
            //No Edit Controls. Calculated from external spec & Auto-Calibration
            return new List<Control>();
        }

        public override void UpdateSymbolicTags(bool forceUpdate)
        {
            base.UpdateSymbolicTags(forceUpdate);
            // With no system the base tags are still handled, but the two FOV tags are skipped.
            if (mEasyBuilderSystem != null)
            {
                // Generic symbolic tags
                mEasyBuilderSystem.SetSymbolicTag(mUnitsLocation, "FOV.Units", EZBuilderView.Resources.EZBuilderView.FOVUnits, forceUpdate);
                mEasyBuilderSystem.SetSymbolicTag(mDimensionLocation, "FOV.Width", EZBuilderView.Resources.EZBuilderView.FOVWidth, forceUpdate);               
            }            
        }
    }
}
