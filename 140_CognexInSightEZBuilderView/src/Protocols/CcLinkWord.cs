/*
 * Describes a CC-Link word buffer that acts as an input or output buffer on the
 * FormatInputOutputBuffer base, with the role fixed by a constructor flag. Each read of MaxBytes
 * fetches the current CC-Link settings from the camera through
 * CcLinkSettingsController.GetSettings. It turns them into a count of 4 words per occupied
 * station, then doubles that into bytes. The input and output calculations are identical, so the
 * flag does not change the result.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.ExplorerPlugin;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class CcLinkWord : FormatInputOutputBuffer, IFormatInputBufferProtocol, IFormatOutputBufferProtocol
    {
        /// <summary>
        /// Set once in the constructor; chooses the input or output calculation in MaxBytes.
        /// </summary>
        private bool mInputBuffer;

        public CcLinkWord(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, bool InputBuffer)
            : base(easyBuilderSystem, cellRange, Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("InputWord"),
                Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("OutputWord"))
        {
            this.mInputBuffer = InputBuffer;
        }

        #region IProtocolResultOperator Members

        public override string BrowseName
        {
            get { return Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("CC-Link-WordBuffers"); }
        }

        public override string DisplayName
        {
            get { return Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("CC-Link-WordBuffers"); }
        }

        #endregion

        #region IFormatBuffer Overridden Methods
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
        /// A fixed 256-byte limit per entry, independent of the CC-Link settings read for MaxBytes.
        /// </summary>
        public override int MaxBytesPerEntry
        {
            get { return 256; }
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
            // Arguments go by ref, so the defaults above remain wherever GetSettings does not
            // assign them.
            CcLinkSettingsController.GetSettings(mEasyBuilderSystem.InSight,
                ref prmUseAlternateValues,
                ref prmAlternateLinkTableSize,
                ref prmAlternateMaxLinkScansPerSec,
                ref prmAlternateStationNumber,
                ref prmAlternateStationOccupancy,
                ref prmAlternateNumberOfStations);
            int max_words_per_station = 4;
            // Table size 1 gives 4 words per occupied station, 2 multiplies that by the number of
            // stations, and any other value keeps 4 words; occupancy 2 gives 8 words, occupancy 2
            // with 3 stations gives 24.
            if (prmAlternateLinkTableSize == 1)
                max_words_per_station = 4 * prmAlternateStationOccupancy;
            else if (prmAlternateLinkTableSize == 2)
                max_words_per_station = 4 * (prmAlternateStationOccupancy * prmAlternateNumberOfStations);

            // Two bytes per word, so 8, 24 and the default 4 words become 16, 48 and 8 bytes.
            return max_words_per_station * 2;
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
            int max_words_per_station = 4;
            if (prmAlternateLinkTableSize == 1)
                max_words_per_station = 4 * prmAlternateStationOccupancy;
            else if (prmAlternateLinkTableSize == 2)
                max_words_per_station = 4 * (prmAlternateStationOccupancy * prmAlternateNumberOfStations);

            // Same result as the input calculation, with no division applied to the output size.
            return max_words_per_station * 2;
        }
        #endregion
    }
}
