using Cognex.Designer.InSight.IO;
using Xunit;

namespace Tests.InSightIO
{
    // Part 043: the scripts' precision I/O device schedules and cancels priority events.
    public class PrioDeviceTests
    {
        // The device is no event provider of its own: scheduling gives no token instead of throwing.
        [Fact]
        public void SchedulingAnEventGivesNoToken()
        {
            Assert.Null(new PrioDevice().ScheduleEvent("Event1", 0, 10.0, null));
        }

        // Cancelling a token cancels nothing instead of throwing.
        [Fact]
        public void CancellingAnEventCancelsNothing()
        {
            Assert.False(new PrioDevice().CancelEvent(new PrioScheduledEventToken()));
        }
    }
}
