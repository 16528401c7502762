/*
 * Describes a pulse output as a device, kept by the base class, plus one line number. The
 * two-argument constructor sets the line through the range check, while the one-argument
 * constructor leaves the line at 0 without any check.
 */
using System;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild.IO.Resources;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// Description of CogIOPulseData.
    /// </summary>
    public class CogIOPulseData : CogIOOutputData
    {
        private int _line;
        
        public CogIOPulseData(CogIODevice device, int line)
        {
            Device = device;
            Line = line;
        }

        public CogIOPulseData(CogIODevice device)
        {
            Device = device;
        }
        
        public Int32 Line
        {
            get
            {
                return _line;
            }

            set
            {
                if (value < 0 || 
                    value > 31)
                {
                    throw new ArgumentOutOfRangeException(
                        "Line", 
                        CogLocalizer.GetString(typeof(CogResourceKeys), "RkInvalidLineNumber"));
                }

                _line = value;
            }
        }

    }
}
