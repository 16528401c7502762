/*
 * Describes a CC-Link bit buffer that acts as either an input or an output buffer on the
 * FormatInputOutputBuffer base, with the role fixed by a constructor flag. Each read of MaxBytes
 * fetches the current CC-Link settings from the camera through
 * CcLinkSettingsController.GetSettings. It derives a size from the link table size, station
 * occupancy and station count, returning it directly for input and divided by 8 for output.
 */
using System.Security;
using System.Collections;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.ExplorerPlugin;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public class CcLinkBit : FormatInputOutputBuffer, IFormatInputBufferProtocol,
        IFormatOutputBufferProtocol
	{
        /// <summary>
        /// Set once in the constructor; true selects the input size calculation in MaxBytes, false
        /// the output one.
        /// </summary>
        private bool mInputBuffer;

        /// <summary>
        /// Both localized labels, input and output, go to the base constructor whatever InputBuffer
        /// is; only the stored flag decides the role.
        /// </summary>
        public CcLinkBit(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, bool InputBuffer)
            : base(easyBuilderSystem, cellRange, Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("InputBit"),
            Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("OutputBit"))
        {
            this.mInputBuffer = InputBuffer;
        }

        #region IProtocolResultOperator Members

        public override string BrowseName
        {
            get { return Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("CC-Link-BitBuffers"); }
        }

        public override string DisplayName
        {
            get { return Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("CC-Link-BitBuffers"); }
        }

        #endregion

        #region IFormatBuffer Overridden Methods
        /// <summary>
        /// Recomputed on every read, so a change in the camera's CC-Link settings is reflected
        /// without recreating the object.
        /// </summary>
        public override int MaxBytes
        {
            get
            {
                if (this.mInputBuffer)
                    return this.CalculateInputBufferSize();
                else
                    return this.CalculateOutputBufferSize();
            }
        }

        /// <summary>
        /// The props table is neither read nor written here; saving only calls the inherited
        /// RestoreAllInputs.
        /// </summary>
        public override void Save(Hashtable props)
        {
            RestoreAllInputs();
        }

        public override void Restore(Hashtable props)
        {
            // Nothing to do...
        }
        #endregion

        #region Helper Methods
        private int CalculateInputBufferSize()
        {
            bool prmUseAlternateValues = true;
            int prmAlternateLinkTableSize = 1;
            int prmAlternateMaxLinkScansPerSec = 5000;
            int prmAlternateStationNumber = 1;
            int prmAlternateStationOccupancy = 1;
            int prmAlternateNumberOfStations = 1;
            // The locals are passed by ref, so any value GetSettings leaves unassigned keeps the
            // default set above.
            CcLinkSettingsController.GetSettings(mEasyBuilderSystem.InSight,
                ref prmUseAlternateValues,
                ref prmAlternateLinkTableSize,
                ref prmAlternateMaxLinkScansPerSec,
                ref prmAlternateStationNumber,
                ref prmAlternateStationOccupancy,
                ref prmAlternateNumberOfStations);

            int max_bytes_per_station = 16;
            // A table size of 1 uses occupancy alone, 2 multiplies occupancy by the station count,
            // and any other value keeps 16; for example occupancy 2 gives 32*2-16 = 48, and
            // occupancy 2 with 3 stations gives 32*6-16 = 176.
            if (prmAlternateLinkTableSize == 1)
                max_bytes_per_station = 32 * prmAlternateStationOccupancy - 16;
            else if (prmAlternateLinkTableSize == 2)
                max_bytes_per_station = 32 * (prmAlternateStationOccupancy * prmAlternateNumberOfStations) - 16;

            return max_bytes_per_station;
        }

        private int CalculateOutputBufferSize()
        {
            bool prmUseAlternateValues = true;
            int prmAlternateLinkTableSize = 1;
            int prmAlternateMaxLinkScansPerSec = 5000;
            int prmAlternateStationNumber = 1;
            int prmAlternateStationOccupancy = 1;
            int prmAlternateNumberOfStations = 1;
            CcLinkSettingsController.GetSettings(mEasyBuilderSystem.InSight,
                ref prmUseAlternateValues,
                ref prmAlternateLinkTableSize,
                ref prmAlternateMaxLinkScansPerSec,
                ref prmAlternateStationNumber,
                ref prmAlternateStationOccupancy,
                ref prmAlternateNumberOfStations);
            
            int max_bytes_per_station = 16;
            if (prmAlternateLinkTableSize == 1)
                max_bytes_per_station = 32 * prmAlternateStationOccupancy - 16;
            else if (prmAlternateLinkTableSize == 2)
                max_bytes_per_station = 32 * (prmAlternateStationOccupancy * prmAlternateNumberOfStations) - 16;

            // Integer division by 8 of the same figure, so 48 becomes 6, 176 becomes 22 and the
            // default 16 becomes 2.
            return (max_bytes_per_station / 8);
        }
        #endregion
    }
}
