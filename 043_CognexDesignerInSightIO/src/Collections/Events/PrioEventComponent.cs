/*
 * Application component that publishes two Runtime-zone scheduling methods: one takes a schedule
 * type, a value and a relative PrioState, and the other takes a time relative to a timestamp.
 * Registration does nothing.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO;

namespace Cognex.Designer.InSight.IO.Collections.Events
{
    public class PrioEventComponent : IApplicationComponent
    {
        /// <summary>
        /// Because this is an explicit interface implementation, Handle can only be reached through
        /// an IApplicationComponent reference.
        /// </summary>
        Handle IApplicationComponent.Handle { get; set; }

        void IApplicationComponent.Registered()
        {
        }

        [ComponentZone("Runtime")]
        [Published]
        public PrioScheduledEventToken Schedule(int scheduleType, double scheduleValue, PrioState relativeState)
        {
            return null;
        }

        [ComponentZone("Runtime")]
        [Published]
        public PrioScheduledEventToken ScheduleRelativeToTimeStamp(double timeMs, double relativeTimeStampMs)
        {
            return null;
        }
    }
}
