/*
 * Implements the CC-Link protocol on top of the shared CC-Link buffer base. It names the protocol,
 * puts a CC-Link settings control at the head of the edit controls, and supplies a nested
 * size-limitation object. That object reads the camera's CC-Link settings through the InSight
 * connection on every size query. It turns the model and station counts into byte limits for the
 * four bit and word buffers, and caps only the two input limits at 64 bytes.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Cognex.InSight.EZBuilderView.Protocols
{
    public class CcLink : CcLinkBasedProtocol
    {
        /// <summary>
        /// The base constructor calls FetchSizeLimitation before this body runs, so that override
        /// can rely only on state the base classes have already set up.
        /// </summary>
        public CcLink(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {

        }

        /// <summary>
        /// A fixed string, unlike DisplayName, which comes from the resource strings.
        /// </summary>
        public override string BrowseName
        {
            get { return "CC-Link"; }
        }

        public override string DisplayName
        {
            get { return Resources.EZBuilderView.SetupComm_Protocol_CcLink; }
        }

        /// <summary>
        /// Called once, from the base constructor. The returned object keeps the system reference
        /// and reads the settings again on each query, so later changes to the camera's CC-Link
        /// settings show up in the buffer limits.
        /// </summary>
        protected override ICcLinkSizeLimitation FetchSizeLimitation()
        {
            return new CcLinkSizeLimitations(mEasyBuilderSystem);
        }


        /// <summary>
        /// Inserting at index 0 puts the communications settings control ahead of the four buffer
        /// controls the base class has already added to the list.
        /// </summary>
        protected override void AddEditControls(List<Control> list)
        {
            CcLinkControl ccLinkControl = new CcLinkControl();
            ccLinkControl.Text = Resources.EZBuilderView.CclinkCommunicationsSettings;
            ccLinkControl.InSight = mEasyBuilderSystem.InSight;
            list.Insert(0, ccLinkControl);
        }

        /// <summary>
        /// Every property recomputes from freshly read settings; nothing is cached between calls.
        /// </summary>
        class CcLinkSizeLimitations : ICcLinkSizeLimitation
        {
            /// <summary>
            /// The system whose InSight connection is passed to
            /// CcLinkSettingsController.GetSettings in every calculation.
            /// </summary>
            private EasyBuilderSystem mEasyBuilderSystem;

            public CcLinkSizeLimitations(EasyBuilderSystem easyBuilderSystem)
            {
                mEasyBuilderSystem = easyBuilderSystem;
            }

            int ICcLinkSizeLimitation.MaxInputBitBytes
            {
                get
                {
                    // Clamped to 64 bytes; with model 2, 4 reserved and 8 occupied stations the
                    // raw size is 126, so 64 is returned.
                    int bufferSize = this.CalculateInputBitBufferSize();

                    if (bufferSize > 64)
                        bufferSize = 64;

                    return bufferSize;
                }
            }

            /// <summary>
            /// Same 64-byte cap as the bit input; model 2 with 4 reserved and 4 occupied stations
            /// gives 128 raw bytes, returned as 64.
            /// </summary>
            int ICcLinkSizeLimitation.MaxInputWordBytes
            {
                get
                {
                    int bufferSize = this.CalculateInputWordBufferSize();

                    if (bufferSize > 64)
                        bufferSize = 64;

                    return bufferSize;
                }
            }

            /// <summary>
            /// No cap is applied to either output size; the calculated value is returned as is.
            /// </summary>
            int ICcLinkSizeLimitation.MaxOutputBitBytes
            {
                get { return this.CalculateOutputBitBufferSize(); }
            }

            int ICcLinkSizeLimitation.MaxOutputWordBytes
            {
                get { return this.CalculateOutputWordBufferSize(); }
            }

            private int CalculateInputBitBufferSize()
            {
                // These defaults are used whenever GetSettings throws, giving model 1 with one
                // station, so the input bit size is 2.
                Boolean remote = true;
                int settingsModel = 1;
                int settingsResponseMs = 5000;
                int settingsStation = 1;
                int settingsReservedStations = 1;
                int settingsOccupiedStations = 1;

                try
                {
                    // GetSettings fills the six locals through ref; only the model and the two
                    // station counts affect the result.
                    CcLinkSettingsController.GetSettings(mEasyBuilderSystem.InSight, ref remote, ref settingsModel, ref settingsResponseMs, ref settingsStation, ref settingsReservedStations, ref settingsOccupiedStations);
                }
                catch
                {

                }

                // Each station adds 32 bits, less 16 overall, counted in bytes; model 1 with 2
                // reserved stations gives 48 / 8 = 6. Any model other than 1 or 2 gives 2.
                switch (settingsModel)
                {
                    case 1:
                        {
                            // Model 1 counts reserved stations only: 1 station gives (32 - 16) / 8
                            // = 2, and 4 stations give 112 / 8 = 14.
                            return (32 * settingsReservedStations - 16) / 8;
                        }

                    case 2:
                        {
                            // Model 2 multiplies reserved by occupied stations: 2 and 2 give (128
                            // - 16) / 8 = 14.
                            return (32 * (settingsReservedStations * settingsOccupiedStations) - 16) / 8;
                        }

                    default:
                        {
                            return 2;
                        }
                }
            }

            /// <summary>
            /// Gives 8 bytes per station unit: 4 times the station count, doubled. Model 2 uses
            /// reserved times occupied stations as the count.
            /// </summary>
            private int CalculateInputWordBufferSize()
            {
                Boolean remote = true;
                int settingsModel = 1;
                int settingsResponseMs = 5000;
                int settingsStation = 1;
                int settingsReservedStations = 1;
                int settingsOccupiedStations = 1;

                // This call has no try/catch, unlike the bit calculation, so an exception from
                // GetSettings reaches whoever reads MaxInputWordBytes.
                CcLinkSettingsController.GetSettings(mEasyBuilderSystem.InSight, ref remote, ref settingsModel, ref settingsResponseMs, ref settingsStation, ref settingsReservedStations, ref settingsOccupiedStations);

                // The initial 4 is kept for any model other than 1 or 2, giving 8 bytes.
                int multiplier = 4;
                if (settingsModel == 1)
                {
                    multiplier = 4 * settingsReservedStations;
                }
                else if (settingsModel == 2)
                {
                    multiplier = 4 * (settingsReservedStations * settingsOccupiedStations);
                }

                // Model 1 with 3 reserved stations gives a multiplier of 12 and a result of 24
                // bytes.
                return multiplier * 2;
            }

            /// <summary>
            /// Same station formula as the input bit size; model 1 with 1 reserved station gives
            /// 16 / 8 = 2.
            /// </summary>
            private int CalculateOutputBitBufferSize()
            {
                Boolean remote = true;
                int settingsModel = 1;
                int settingsResponseMs = 5000;
                int settingsStation = 1;
                int settingsReservedStations = 1;
                int settingsOccupiedStations = 1;

                try
                {
                    // Exceptions are swallowed here as in the input bit calculation, so this
                    // method always returns a value.
                    CcLinkSettingsController.GetSettings(mEasyBuilderSystem.InSight, ref remote, ref settingsModel, ref settingsResponseMs, ref settingsStation, ref settingsReservedStations, ref settingsOccupiedStations);

                }
                catch
                {

                }

                switch (settingsModel)
                {
                    case 1:
                        {
                            return (32 * settingsReservedStations - 16) / 8;
                        }

                    case 2:
                        {
                            return (32 * (settingsReservedStations * settingsOccupiedStations) - 16) / 8;
                        }

                    default:
                        {
                            return 2;
                        }
                }
            }

            /// <summary>
            /// Same formula as the input word size, without the 64-byte cap; model 2 with 4
            /// reserved and 8 occupied stations gives 4 * 32 * 2 = 256 bytes.
            /// </summary>
            private int CalculateOutputWordBufferSize()
            {
                Boolean remote = true;
                int settingsModel = 1;
                int settingsResponseMs = 5000;
                int settingsStation = 1;
                int settingsReservedStations = 1;
                int settingsOccupiedStations = 1;

                // As in the input word calculation, an exception from GetSettings is not caught
                // here.
                CcLinkSettingsController.GetSettings(mEasyBuilderSystem.InSight, ref remote, ref settingsModel, ref settingsResponseMs, ref settingsStation, ref settingsReservedStations, ref settingsOccupiedStations);

                int multiplier = 4;
                if (settingsModel == 1)
                {
                    multiplier = 4 * settingsReservedStations;
                }
                else if (settingsModel == 2)
                {
                    multiplier = 4 * (settingsReservedStations * settingsOccupiedStations);
                }

                return multiplier * 2;
            }
        }

    }

}
