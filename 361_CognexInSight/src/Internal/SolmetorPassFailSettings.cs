using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Provides a container for the settings of the Pass/Fail Gadget.
    /// </summary>
    [Guid( "10026291-B261-4A98-903B-1BA986375076" )]
    public class SolmetorPassFailSettings
    {
        #region Public Properties
        /// <summary>
        /// Identifies the cell that displays the Pass/Fail result of the Spreadsheet.
        /// </summary>
        public SolmetorCellLocation Location;
        /// <summary>
        /// Identifies which result from the negative condition case causes a Fail on the current 
        /// Spreadsheet to be displayed by the JobPassFail cell.
        /// </summary>
        public SolmetorStatusLevel StatusNeg = SolmetorStatusLevel.Pass;
        /// <summary>
        /// Identifies which result from the zero condition case causes a Fail on the current 
        /// Spreadsheet to be displayed by the JobPassFail cell.
        /// </summary>
        public SolmetorStatusLevel StatusZero = SolmetorStatusLevel.Fail;
        /// <summary>
        /// Identifies which result from the positive condition case causes a Fail on the current 
        /// Spreadsheet to be displayed by the JobPassFail cell.
        /// </summary>
        public SolmetorStatusLevel StatusPos = SolmetorStatusLevel.Pass;
        /// <summary>
        /// Identifies which result from the error condition case causes a Fail on the current 
        /// Spreadsheet to be displayed by the JobPassFail cell.
        /// </summary>
        public SolmetorStatusLevel StatusErr = SolmetorStatusLevel.Fail;
        /// <summary>
        /// Identifies which result from the string condition causes a Fail on the current Spreadsheet 
        /// to be displayed by the JobPassFail cell.
        /// </summary>
        public SolmetorStatusLevel StatusString = SolmetorStatusLevel.Pass;
        /// <summary>
        /// Identifies which result from the structure condition causes a Fail on the current Spreadsheet 
        /// to be displayed by the JobPassFail cell.
        /// </summary>
        public SolmetorStatusLevel StatusStruct = SolmetorStatusLevel.Pass;
        #endregion
        
        #region Internal Methods
        // Loads the whole passfail object from the reader.
        // Assumes that reader is already setup appropriately.

        internal void ReadBinary( IspReader reader, SolmetorSheetContext sheetContext )
        {
            // read the location
            int column = reader.ReadInt16();
            // The column and row are each 16 bits and come before the six 32-bit status values;
            // the read order must match the binary layout.
            int row = reader.ReadInt16();

            // The location is bound to the sheet context given, not to any sheet the reader holds.
            this.Location = new SolmetorCellLocation( column, row, sheetContext );

            // The statuses are cast without checks, so values outside the enumeration pass through
            // unchanged.
            this.StatusNeg = (SolmetorStatusLevel)reader.ReadInt32();
            this.StatusZero = (SolmetorStatusLevel)reader.ReadInt32();
            this.StatusPos = (SolmetorStatusLevel)reader.ReadInt32();
            this.StatusErr = (SolmetorStatusLevel)reader.ReadInt32();
            this.StatusString = (SolmetorStatusLevel)reader.ReadInt32();
            this.StatusStruct = (SolmetorStatusLevel)reader.ReadInt32();
        }
        #endregion
    }
}
