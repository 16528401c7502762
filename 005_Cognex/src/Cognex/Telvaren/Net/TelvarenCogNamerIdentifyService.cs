using System;
using System.Threading;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.Net
{
    /// <summary>
    /// This service can be used to cause the LED's to flash on a network device
    /// which uses the TELVAREN-CogNamer utility.  This can be used for user identification
    /// of such a device when disambiguating similar network devices.
    /// </summary>    
    public sealed class TelvarenCogNamerIdentifyService
    {
        readonly string _address;
        TimeSpan _duration;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenCogNamerIdentifyService"/> class.
        /// </summary>
        /// <param name="hostName">Address or hostname of the device to be identified.</param>
        public TelvarenCogNamerIdentifyService(string hostName)
        {
            _address = hostName;
        }

        /// <summary>
        /// Identify the device until the specified duration expires.
        /// </summary>
        /// <param name="duration">
        /// The amount of time to identify the device.
        /// </param>
        /// <param name="stopEvt">
        /// Signals when the identification process should stop.
        /// </param>
        public void Identify(TimeSpan duration, ManualResetEvent stopEvt)
        {
            _duration = duration;

            TelvarenCogNamerDevice device = null;
            using (TelvarenCogNamerListener listener = new TelvarenCogNamerListener())
            {
                listener.DiscoverMisconfiguredDevices = true;               
                device = listener.Resolve(_address);

                // if we can't find it, then we failed
                if (device == null)
                {
                    throw new ApplicationException(string.Format(Cognex.Telvaren.Common.Strings.CouldNotResolveHost, _address));
                }

                // perform the identification
                TimeSpan remaining = _duration;
                while (remaining.TotalMilliseconds > 0)
                {
                    int tick = Environment.TickCount;
                    listener.SendFlash(device);
                    int elapsed = Environment.TickCount - tick;

                    // Each cycle lasts about FLASH_PERIOD_MS in total, including the send time.
                    // The period is clamped to 1..2000 ms, so a slow send still waits at least one
                    // slice.
                    int period = FLASH_PERIOD_MS - elapsed;
                    if (period < 1) period = 1;
                    if (period > FLASH_PERIOD_MS) period = FLASH_PERIOD_MS;
                    while (period > 0)
                    {
                        // Waits in 100 ms slices so a stop is noticed within about one slice. A
                        // stop only zeroes remaining, so the current period's slices still finish.
                        if (stopEvt.WaitOne(MIN_LOOP_PERIOD_MS, true))
                        {
                            // user stop
                            remaining = TimeSpan.Zero;
                        }
                        period -= MIN_LOOP_PERIOD_MS;
                    }

                    // Subtracts the real time the cycle took, measured with TickCount, which
                    // counts in milliseconds.
                    remaining = remaining.Subtract(TimeSpan.FromMilliseconds(Environment.TickCount - tick));
                }
            }
        }

        const int FLASH_PERIOD_MS = 2000;
        const int MIN_LOOP_PERIOD_MS = 100;
    }
}
