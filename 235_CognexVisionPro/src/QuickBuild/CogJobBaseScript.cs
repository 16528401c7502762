using Cognex.VisionPro;

namespace Cognex.VisionPro.QuickBuild
{
    /// <summary>
    /// Base for job scripts, where every hook is empty by default and subclasses override only the
    /// ones they need.
    /// </summary>
    public class CogJobBaseScript : ICogJobScript
    {
        public CogJob job;

        /// <summary>
        /// Stores a reference to the job.
        /// </summary>
        public virtual void Initialize(CogJob jobParam)
        {
            job = jobParam;
        }

        public virtual void AcqFifoConstruction(Cognex.VisionPro.ICogAcqFifo fifo)
        {
        }

        public virtual void PreAcquisition()
        {
        }

        public virtual void PostAcquisition(Cognex.VisionPro.ICogImage image)
        {
        }

        /// <summary>
        /// By default calls PostAcquisition and returns true.
        /// </summary>
        public virtual bool PostAcquisitionRef(ref Cognex.VisionPro.ICogImage image)
        {
            // backwards compatibility with scripts that only implement PostAcquisition
            PostAcquisition(image);
            // A true result means the capture goes on, and this default never rejects an image.
            return true;
        }

        /// <summary>
        /// By default returns the result of PostAcquisitionRef.
        /// </summary>
        public virtual bool PostAcquisitionRefInfo(ref Cognex.VisionPro.ICogImage image, Cognex.VisionPro.ICogAcqInfo info)
        {
            // The call chain runs Info, then Ref, then PostAcquisition, so a script that overrides
            // any one level still runs.
            return PostAcquisitionRef(ref image);
        }

    }

}
