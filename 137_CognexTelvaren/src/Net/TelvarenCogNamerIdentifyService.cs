/*
 * Makes one device flash over and over for a set time. The host is resolved through a listener
 * that also finds misconfigured devices, and a flash is then sent about every 2 seconds until the
 * duration runs out or the stop event is set.
 */
using System;
using System.Threading;
using Cognex.Telvaren.Common;
using Cognex.Telvaren.Net.Implementation;

namespace Cognex.Telvaren.Net
{
    public sealed class TelvarenCogNamerIdentifyService
    {
        private readonly string _address;
        private TimeSpan _duration;

        public TelvarenCogNamerIdentifyService(string hostName)
        {
            _address = hostName;
        }

        public void Identify(TimeSpan duration, ManualResetEvent stopEvt)
        {
            _duration = duration;

            TelvarenCogNamerDevice device = null;
            using (var listener = new TelvarenCogNamerListener())
            {
                listener.DiscoverMisconfiguredDevices = true;

                // resolve the device
                device = listener.Resolve(_address);
                if (device == null)
                {
                    throw new ApplicationException(String.Format(Strings.CouldNotResolveHost, _address));
                }

                // send flashes for as long as the desired time, however, in any case the cycle interval can't exceed 2 seconds
                var left = _duration;
                while (left.TotalMilliseconds > 0)
                {
                    var sendFlashStartedAt = Environment.TickCount;
                    listener.SendFlash(device);
                    var sendFlashDuration = Environment.TickCount - sendFlashStartedAt;

                    // Pads each cycle to about 2 seconds. A flash taking 300 ms leaves 1700 ms,
                    // checked as 17 waits of 100 ms; one taking over 2 seconds is clamped to 1 ms,
                    // so a single 100 ms wait still follows.
                    var timeWaitingForNextFlash = 2000 - sendFlashDuration;
                    if (timeWaitingForNextFlash < 1) timeWaitingForNextFlash = 1;
                    else if (timeWaitingForNextFlash > 2000) timeWaitingForNextFlash = 2000;

                    while (timeWaitingForNextFlash > 0)
                    {
                        if (stopEvt.WaitOne(100, true))
                        {
                            // Zeroing left ends the outer loop after this cycle, because
                            // subtracting the elapsed time below makes it negative; the inner wait
                            // still runs to its end.
                            left = TimeSpan.Zero;
                        }

                        timeWaitingForNextFlash -= 100;
                    }

                    left = left.Subtract(TimeSpan.FromMilliseconds(Environment.TickCount - sendFlashStartedAt));
                }
            }
        }
    }
}
