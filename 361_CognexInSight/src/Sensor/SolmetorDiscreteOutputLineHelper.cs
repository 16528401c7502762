/*
 * Decides, from the I/O module and a line number, which hardware features an output line has:
 * strobe, lifeline, module standby, encoder, serial, light control and high-speed operation. A
 * per-module table of booleans, indexed by line number, drives IsHighSpeedLine. Other methods take
 * an output type and report which line settings that type accepts, such as pulse length, strobed
 * edge, acquisition delay, time after trigger or encoder delay. SolmetorDiscreteIOLine calls these
 * to seed its capability flags, rebuild its permitted output types and validate its setters.
 * ResetValidOutputTypes supplies the base set those rebuilds start from.
 */
namespace Cognex.InSight.Sensor
{
    using System.Runtime.InteropServices;
    using System.Collections.Generic;

    [ComVisible(false)]
    public static class SolmetorDiscreteOutputLineHelper
    {
        /// <summary>
        /// Each array has 14 entries, one per line index. A module missing from the dictionary has
        /// no high-speed lines.
        /// </summary>
        private static readonly Dictionary<SolmetorIOModule, bool[]> mHighSpeedTable;

        #region Methods

        static SolmetorDiscreteOutputLineHelper()
        {
            mHighSpeedTable = new Dictionary<SolmetorIOModule, bool[]>();
            mHighSpeedTable[SolmetorIOModule.CIO_1400] = new[]
                                                  {
                                                      true, true, false, false, false, false, false, false, true, true, true,
                                                      true, false, false,
                                                  };
            mHighSpeedTable[SolmetorIOModule.CIO_1450] = new[]
                                                  {
                                                      false, false, false, false, false, false, false, false, true, true,
                                                      true, true, true, true,
                                                  };
            mHighSpeedTable[SolmetorIOModule.CIO_1460] = new[]
                                                  {
                                                      false, false, false, false, false, false, false, false, true, true,
                                                      true, true, true, true,
                                                  };
            mHighSpeedTable[SolmetorIOModule.CIO_Expansion] = new[]
                                                       {
                                                           false, false, false, false, false, false, false, false, true, true,
                                                           true, true, true, true,
                                                       };
            mHighSpeedTable[SolmetorIOModule.CIO_Micro] = new[]
                                                   {
                                                       false, false, false, false, false, false, false, false, true, true,
                                                       true, true, true, true,
                                                   };
            mHighSpeedTable[SolmetorIOModule.CIO_Micro_CC] = new[]
                                                      {
                                                          false, false, false, false, false, false, false, false, true, true,
                                                          true, true, true, true,
                                                      };
            // Every entry is false, so no line on CIO_None is high-speed.
            mHighSpeedTable[SolmetorIOModule.CIO_None] = new[]
                                                  {
                                                      false, false, false, false, false, false, false, false, false, false,
                                                      false, false, false, false,
                                                  };
            mHighSpeedTable[SolmetorIOModule.CIO_Standard] = new[]
                                                      {
                                                          true, true, true, true, true, true, false, false, false, false,
                                                          false, false, false, false,
                                                      };
            mHighSpeedTable[SolmetorIOModule.WAGO_750_341] = new[]
                                                      {
                                                          false, false, false, false, false, false, false, false, true, true,
                                                          true, true, true, true,
                                                      };
        }

        internal static bool SupportsStrobe(SolmetorIOModule module, int line)
        {
            bool strobe = false;

            switch (module)
            {
                case SolmetorIOModule.CIO_Standard:
                case SolmetorIOModule.CIO_1400:
                    strobe = (line == 1);
                    break;

                case SolmetorIOModule.CIO_Expansion:
                case SolmetorIOModule.CIO_1450:
                case SolmetorIOModule.CIO_1460:
                case SolmetorIOModule.WAGO_750_341:
                case SolmetorIOModule.CIO_Micro:
                case SolmetorIOModule.CIO_Micro_CC:
                    strobe = (line == 9);
                    break;
            }

            return strobe;
        }

        /// <summary>
        /// True for line numbers up to 7, and only on the two Micro modules.
        /// </summary>
        internal static bool SupportsLifeline(SolmetorIOModule module, int line)
        {
            return (module == SolmetorIOModule.CIO_Micro ||
                    module == SolmetorIOModule.CIO_Micro_CC) &&
                   line <= 7;
        }

        /// <summary>
        /// Lines below 8 on the Expansion, 1450 and 1460 modules; every other module returns false.
        /// </summary>
        internal static bool SupportsModuleStandby(SolmetorIOModule module, int line)
        {
            bool standby = false;

            switch (module)
            {
                case SolmetorIOModule.CIO_Expansion:
                case SolmetorIOModule.CIO_1450:
                case SolmetorIOModule.CIO_1460:
                    standby = (line < 8);
                    break;
            }

            return standby;
        }

        internal static bool SupportsEncoder(SolmetorSettings settings, SolmetorIOModule module, int line)
        {
            // Encoder support on CIO tool; SuperEngine only.
            if (settings.EncoderSupportOnIO_2and3)
            {
                switch (module)
                {
                    // 4_Channel
                    case SolmetorIOModule.CIO_Standard:
                        return (line == 2 || line == 3);

                    // King Kong
                    case SolmetorIOModule.CIO_Micro:
                    case SolmetorIOModule.CIO_Micro_CC:
                    case SolmetorIOModule.WAGO_750_341: // Wago is OEM cio like King Kong, so same pin count
                        return (line == 10 || line == 11);
                }
            }

            return false;
        }

        internal static bool SupportsSerial(SolmetorSettings settings, SolmetorIOModule module, int line)
        {
            // Serial support on CIO tool; SuperEngine only.
            return settings.SerialSupportOnIO_1 && (SolmetorIOModule.CIO_Standard == module && line == 1);
        }
        
        internal static bool SupportsLightControl(SolmetorIOModule module, int line)
        {
            return (module == SolmetorIOModule.CIO_1460 || module == SolmetorIOModule.CIO_Expansion) && line == 9;
        }

        /// <summary>
        /// Only the strobe bit is derived here. Other bits, such as bidirectional or tri-color LED,
        /// reach a line through its SetFlags.
        /// </summary>
        internal static SolmetorDioFlags GetDefaultCapabilityFlags(SolmetorIOModule module, int line)
        {
            SolmetorDioFlags flags = SolmetorDioFlags.None;

            if (SupportsStrobe(module, line))
            {
                flags |= SolmetorDioFlags.SupportsStrobe;
            }

            return flags;
        }

        #region SolmetorInput helpers
        /// <summary>
        /// Event types whose pulse length the line accepts without a pulse being enabled first.
        /// Programmed is handled separately through SupportsPulseAndAcquisitionDelay.
        /// </summary>
        public static bool SupportsPulseLengthSetting(SolmetorOutputType type)
        {
            bool supportsPulseLength = false;

            switch (type)
            {
                case SolmetorOutputType.AcquisitionStart:
                case SolmetorOutputType.AcquisitionEnd:
                case SolmetorOutputType.JobCompleted:
                case SolmetorOutputType.SystemBusy:
                case SolmetorOutputType.JobLoadOK:
                case SolmetorOutputType.JobLoadFail:
                case SolmetorOutputType.MissedAcquisition:
                case SolmetorOutputType.TrackingOverrun:
                case SolmetorOutputType.TrackingQueueFull:
                case SolmetorOutputType.SynchronizerComplete:
                case SolmetorOutputType.SynchronizerFail:
                    supportsPulseLength = true;
                    break;
            }

            return supportsPulseLength;
        }

        /// <summary>
        /// Only Strobe and LightControl accept the pulse-enabled or strobed-edge setting by this
        /// check.
        /// </summary>
        public static bool SupportsStrobeTriggerSelection(SolmetorOutputType type)
        {
            bool supportsStrobeTriggerSelection = false;

            if (type == SolmetorOutputType.Strobe || type == SolmetorOutputType.LightControl)
            {
                supportsStrobeTriggerSelection = true;
            }

            return supportsStrobeTriggerSelection;
        }

        // determines if acquisition delay and pulse length should be readonly
        public static bool SupportsPulseAndAcquisitionDelay(SolmetorOutputType type)
        {
            // Only Programmed qualifies; the line's DelayNumber and PulseLength setters rely on
            // this check.
            bool supportsPulseAndAcquisitionDelay = false;

            if (type == SolmetorOutputType.Programmed)
            {
                supportsPulseAndAcquisitionDelay = true;
            }

            return supportsPulseAndAcquisitionDelay;
        }

        // for IO lines that support acquisition delay, we need to know
        // if these io lines offer two methods of acquisition delay
        // because we need this info in cis and ca
        public static bool SupportTimeAfterTrigger(SolmetorOutputType type)
        {
            // JobCompleted and Programmed may switch delay kind and use the time-after-trigger
            // range.
            bool supportTimeAfterTrigger = false;

            if ((type == SolmetorOutputType.JobCompleted) || (type == SolmetorOutputType.Programmed))
            {
                supportTimeAfterTrigger = true;
            }

            return supportTimeAfterTrigger;
        }

        // Determines whether an io line supports setting a master encoder/delay relative to trigger.
        // If not the AcquisitionDelay UI controls will be normal edit fields.
        public static bool SupportEncoderAfterTrigger(SolmetorIOModule module, int line, SolmetorOutputType type, int ledCount)
        {
            return SupportEncoderAfterTrigger( type, IsHighSpeedLine( module, line, ledCount ) );
        }

        // Determines whether an io line supports setting a master encoder/delay relative to trigger
        // based on line high speed flag.  This is valid after the sensor has been connected.
        // This version is optimized for the desktop UI which has access to some of the pertinent
        // variables.
        public static bool SupportEncoderAfterTrigger(SolmetorOutputType type, bool highSpeed)
        {
            return ((type == SolmetorOutputType.Programmed) && highSpeed);
        }

        #endregion

        // Determines whether an io line supports hardware strobing for Standard IO, CIO 1400 or Expansion CIO.
        // Static_2 through lines 8-11 support HS output in HScan and SScan sensors.
        internal static bool IsHighSpeedLine(SolmetorIOModule module, int line, int ledCount)
        {
            bool[] lines;
            if(mHighSpeedTable.TryGetValue(module, out lines))
            {
                if(module == SolmetorIOModule.CIO_Standard)
                {
                    if (line == 6 || line == 7)
                    {
                        if (ledCount == 4)
                        {
                            // Output lines 6 and 7 can be configured as 
                            // low-latency (high-speed) ouputs for strobing lights 
                            return true;
                        }
                    }
                }
                // Guards against lines beyond the table's 14 entries.
                return line < lines.Length && lines[line];
            }


            return false;
        }

        /// <summary>
        /// Writes every listed key unconditionally, so it also clears types enabled earlier on a
        /// reused dictionary: 14 general types start permitted and 9 module-dependent ones start
        /// not permitted. Enum values not named here keep whatever value the dictionary already
        /// held.
        /// </summary>
        internal static void ResetValidOutputTypes(Dictionary<SolmetorOutputType, bool> table)
        {
            table[SolmetorOutputType.Programmed] = true;
            table[SolmetorOutputType.Waveform] = true;

            table[SolmetorOutputType.High] = true;
            table[SolmetorOutputType.Low] = true;
            table[SolmetorOutputType.AcquisitionStart] = true;
            table[SolmetorOutputType.AcquisitionEnd] = true;
            table[SolmetorOutputType.JobCompleted] = true;
            table[SolmetorOutputType.SystemBusy] = true;
            table[SolmetorOutputType.JobLoadOK] = true;
            table[SolmetorOutputType.JobLoadFail] = true;
            table[SolmetorOutputType.MissedAcquisition] = true;
            table[SolmetorOutputType.TrackingOverrun] = true;
            table[SolmetorOutputType.TrackingQueueFull] = true;
            table[SolmetorOutputType.OnlineOffline] = true;
            // These stay off until UpdateValidOutputTypes finds the module, line, settings or
            // flags that enable them.
            table[SolmetorOutputType.IOModuleStandby] = false;
            table[SolmetorOutputType.Strobe] = false;
            table[SolmetorOutputType.Lifeline] = false;
            table[SolmetorOutputType.LightControl] = false;
            table[SolmetorOutputType.Encoder] = false;
            table[SolmetorOutputType.SerialTransmit] = false;
            table[SolmetorOutputType.SynchronizerComplete] = false;
            table[SolmetorOutputType.SynchronizerFail] = false;
            table[SolmetorOutputType.PassFail] = false;
        }

        #endregion Methods
    }
}
