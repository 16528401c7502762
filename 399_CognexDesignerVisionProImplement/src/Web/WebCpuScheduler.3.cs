/*
 * Web HMI CPU scheduler service that keeps the cores to use and the worker thread priority as
 * saved values. Its setters raise no change notification. RefreshThreads raises it afterwards, so
 * callers set CoresToUse or ThreadPriority first and then call RefreshThreads.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.ObjectModel.Internal;
using System;
using System.Threading;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
  [TypeName("WebCpuScheduler")]
  [Layer(ApplicationLayer.Web)]
  internal class WebCpuScheduler : ProjectComponentContainerService, ICpuScheduler
  {
    /// <summary>
    /// Null until assigned.
    /// </summary>
    private bool[] coresToUse;
    private ThreadPriority threadPriority = ThreadPriority.BelowNormal;

    public WebCpuScheduler(
      IProjectSource projectSource,
      IProjectOverrideConfiguration projectOverrideConfiguration)
      : base(projectSource, projectOverrideConfiguration)
    {
    }

    public WebCpuScheduler(
      IProjectSource projectSource,
      IProjectOverrideConfiguration projectOverrideConfiguration,
      params Type[] supportedChildTypes)
      : base(projectSource, projectOverrideConfiguration, supportedChildTypes)
    {
    }

    [Cognex.Designer.Core.Saved]
    public bool[] CoresToUse
    {
      get => this.coresToUse;
      set => this.coresToUse = value;
    }

    [Cognex.Designer.Core.Saved]
    public ThreadPriority ThreadPriority
    {
      get => this.threadPriority;
      set => this.threadPriority = value;
    }

    string ICpuScheduler.Name => "Web HMI";

    public void RefreshThreads()
    {
      this.OnPropertyChanged(nameof (CoresToUse));
      // This name matches no property, and listeners receive it on the same PropertyChanged
      // channel right after the CoresToUse notice.
      this.OnPropertyChanged("Re-initialize containers");
    }

    protected override string GetServiceName() => "Web HMI";
  }
}
