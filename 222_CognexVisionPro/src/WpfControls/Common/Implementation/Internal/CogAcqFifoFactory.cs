/*
 * Builds a new acquisition FIFO from an existing GigE or imaging-device FIFO by passing it to a
 * constructor of the same type; both methods are virtual, so subclasses can override creation.
 */
using Cognex.VisionPro.FGGigE.Implementation.Internal;
using Cognex.VisionPro.ImagingDevice.Implementation.Internal;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    public class CogAcqFifoFactory
    {
        public virtual ICogAcqFifo CreateAcqFifoFrom(CogAcqFifoGigE fifo)
        {
            return new CogAcqFifoGigE(fifo);
        }

        public virtual ICogAcqFifo CreateAcqFifoFrom(CogAcqFifoImagingDevice fifo)
        {
            return new CogAcqFifoImagingDevice(fifo);
        }
    }
}
