/*
 * Acts as the CPU scheduler service within a project, keeping which cores to use and the thread
 * priority as saved values. The property setters store without notifying; RefreshThreads is the
 * call that raises change events for listeners. Both the interface name and the base service name
 * come from one constant.
 */
using System;
using System.Threading;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
    [LayerAttribute(ApplicationLayer.ProjectSpecificObject, 0d)]
    [TypeName(ServiceName)]
    internal class WebCpuScheduler : ProjectComponentContainerService, ICpuScheduler
    {
        public WebCpuScheduler(IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration)
            : base(projectSource, projectOverrideConfiguration)
        {
        }

        /// <summary>
        /// Forwards the allowed child types to the base container.
        /// </summary>
        public WebCpuScheduler(IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration,
                                params Type[] supportedChildTypes)
            : base(projectSource, projectOverrideConfiguration, supportedChildTypes)
        {
        }

        /// <summary>
        /// Stays null until assigned; the array is stored as given, so later changes to it by the
        /// caller show through.
        /// </summary>
        [Saved]
        public bool[] CoresToUse
        {
            get
            {
                return _coresToUse;
            }
            set
            {
                _coresToUse= value;
            }
        }

        [Saved]
        public ThreadPriority ThreadPriority
        {
            get 
            { 
                return _threadPriority; 
            }
            set
            {
                _threadPriority = value;
            }
        }

        string ICpuScheduler.Name
        {
            get
            {
                return ServiceName;
            }
        }

        public void RefreshThreads()
        {
            OnPropertyChanged("Threads");
            OnPropertyChanged();
        }

        protected override string GetServiceName()
        {
            return ServiceName;
        }

        private const string ServiceName = "WebCpuScheduler";

        /// <summary>
        /// Defaults to BelowNormal unless a saved value replaces it.
        /// </summary>
        private ThreadPriority _threadPriority = ThreadPriority.BelowNormal;
        private bool[] _coresToUse;
    }
}
