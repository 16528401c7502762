using System;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild.IO.Resources;
using System.Threading;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    // Class CogIOMCBHeartbeat.
    internal class CogIOMCBHeartbeat
    {
        private CogIOMCB _cogIOMCB; // The MCB board to use
        private Int32 _line; // The line in question
        /// <summary>
        /// Read again on every cycle, so a pulse width changed on the board takes effect on the
        /// next pulse.
        /// </summary>
        private int _pulseWidth; // Pulse width to use in milliseconds

        // Data used to control the thread and see if its state has been accepted
        private bool _stopping;
        private bool _stopped;
        private object _stopLock;

        public CogIOMCBHeartbeat(CogIOMCB cogIOMCB, Int32 line)
        {
            if (cogIOMCB == null)
                throw new ArgumentNullException("cogIOMCB");

            // Accepts output lines 0 to 23, matching the 24 lines of the four ports.
            if (line < 0 || line >= 24) // range check the output line number
                throw new ArgumentOutOfRangeException(
                    "line", 
                    CogLocalizer.GetString(typeof(CogResourceKeys), "RkMCBHeartbeatRangeError"));

            _cogIOMCB = cogIOMCB;
            _line = line;

            _stopping = false;
            _stopped = false;

            // One lock guards both flags, so reading one of them never overlaps a write to the
            // other.
            _stopLock = new Object();
        }

        public Boolean Stopping
        {
            get
            { 
                lock (_stopLock)
                {
                    return _stopping;
                }
            }
        }

        public Boolean Stopped
        {
            get
            {
                lock (_stopLock)
                {
                    return _stopped;
                }
            }
        }

        /// <summary>
        /// Only requests a stop. The loop finishes its current high and low sleeps first, so
        /// Stopped can become true up to about two pulse widths later.
        /// </summary>
        public void Stop()
        {
            lock (_stopLock)
            {
                _stopping = true;
            }
        }

        private void SetStopped()
        {
            lock (_stopLock)
            {
                _stopped = true;
            }
        }
        
        // Run thread function.
        // This function can be passed to a thread delegate to create a thread running this function.
        public void Run()
        {
            try
            {
                // One cycle sets the line high for _pulseWidth ms and then low for _pulseWidth ms,
                // so the full period is twice the width. For example, a width of 500 gives a 1000
                // ms period.
                while(!Stopping)
                {
                    _pulseWidth = _cogIOMCB.GetLinePulseWidth(_line);

                    _cogIOMCB.SetValue(_line, true);
                    Thread.Sleep(_pulseWidth);
                    _cogIOMCB.SetValue(_line, false);
                    Thread.Sleep(_pulseWidth);
                }
            }
            catch
            {
                // Do nothing - silently ignore exceptions.
            }
            finally
            {
                // Indicate we've stopped
                SetStopped();
            }
        }
    }
}
