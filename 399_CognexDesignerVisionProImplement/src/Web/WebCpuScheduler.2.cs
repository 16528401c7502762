/*
 * Provides a web CPU scheduler service that keeps a saved per-core flag array. RefreshThreads only
 * raises a change notification for CoresToUse and leaves the array as it is.
 */
using Cognex.Diagnostics;
using Cognex.Designer.Resources;
using Cognex.Designer.PerformanceProfiler;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Remoting;
using Cognex.Designer.Remote;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
    [Layer(ApplicationLayer.Platform)]
    [TypeName("WebCpuScheduler")]
    internal class WebCpuScheduler : ProjectComponentContainerService, ICpuScheduler
    {
        [Saved]
        public bool[] CoresToUse { get; set; }

        string ICpuScheduler.Name { get { return "Web CPU Scheduler"; } }

        public void RefreshThreads()
        {
            // Listeners re-read CoresToUse on this notification, even though no new array is
            // assigned.
            OnPropertyChanged("CoresToUse"); 
        }

        protected override string GetServiceName()
        {
            return "WebCpuSchedulerService";
        }
    }
}
