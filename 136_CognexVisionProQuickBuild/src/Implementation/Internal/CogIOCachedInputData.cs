using System;
using Cognex.VisionPro.QuickBuild.IO;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// class CogIOCachedInputData
    /// 
    /// This class is part of an optimization to only make two communications with the MCB board
    /// per input read operation.  The InputData is queried type at a known rate, so each of its
    /// LineState  method calls will read a cached version of the data.  When InputData is not
    /// being queried, no special MCB hardware communictions occur.
    /// *** This class is only used by InputDevice, not by OutputDevice, StatusLights, or Heartbeat,
    ///     since those objects use the cached output data from the last write command.
    /// </summary>
    // class CogIOCachedInputData
    internal class CogIOCachedInputData
    {
        /// <summary>
        /// Each field holds the last value DataIn returned for that port. All four stay 0 until
        /// ReadFromBoard runs.
        /// </summary>
        private int _porta;
        private int _portb;
        private int _portch;
        private int _portcl;

        /// <summary>
        /// ReadFromBoard method
        /// 
        /// This method updates the cached input data by reading its contents from the MCB IO
        /// board.
        /// </summary>
        /// <param name="api">The API to use in the communication</param>
        internal void ReadFromBoard(CogMCBAPIBase api)
        {
            // These are four separate board reads, so the cached snapshot is not taken at a single
            // instant. If one read throws, the ports already updated keep their new values and the
            // rest keep their old ones.
            _porta = api.DataIn(CogIOMCBPortNumberConstants.PortA);
            _portb = api.DataIn(CogIOMCBPortNumberConstants.PortB);
            _portcl = api.DataIn(CogIOMCBPortNumberConstants.PortCL);
            _portch = api.DataIn(CogIOMCBPortNumberConstants.PortCH);
        }

        /// <summary>
        /// LineState method
        /// 
        /// This method gets the state of a line on the MCB IO board.  Parameters checks are not
        /// performed since this is an internal object and the CogIOInputData class will always
        /// do proper parameter checking.
        /// </summary>
        /// <param name="line">The line to check</param>
        internal Boolean LineState(int line)
        {
            // Lines 0 to 7 are port A and 8 to 15 are port B. Lines 16 to 19 are PortCL and 20 to
            // 23 are PortCH. For example, line 18 tests bit 2 of PortCL. Lines of 24 or more
            // return false, and a negative line falls into the port A branch with a negative shift
            // count.
            if (line < 8)
            {
                int bit = 1 << line;

                return (_porta & bit) != 0;
            }
            else if (line < 16)
            {
                int bit = 1 << (line - 8);

                return (_portb & bit) != 0;
            }
            else if (line < 20)
            {
                int bit = 1 << (line - 16);

                return (_portcl & bit) != 0;
            }
            else if (line < 24)
            {
                int bit = 1 << (line - 20);

                return (_portch & bit) != 0;
            }
            else
                return false;
        }
    }
}
