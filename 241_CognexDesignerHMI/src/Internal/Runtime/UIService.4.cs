/*
 * Provides the HMI service's startup, enable/disable and project hooks, static access to the
 * shared coordinate mapper, keyboard listener and page list, and an optional lock of the calling
 * thread to a subset of CPU cores. OnStart subscribes to the designer's Started event, ensures a
 * KeyPressScripts child, optionally sends telemetry and then calls RefreshThreads. RefreshThreads
 * queues SetProcessThreadsAffinity, which compares the sanitized CoresToUse with a cached copy and
 * either pins the thread or undoes an earlier pin. When the designer starts in runtime mode,
 * Designer_Started hands every page to a remote or local page host and publishes that host as
 * Navigator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Internal.Remote;
using Cognex.Designer.Scripting.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.HMI.Internal.Runtime
{
  [ComponentZone("Runtime")]
  [Layer(ApplicationLayer.UserInterface, 0d)]
  [TypeName("UIService")]
  [AutoImport(ConflictResolution.Replace)]
  public partial class UIService : ProjectComponentContainerService, ICpuScheduler
  {
    #region ICpuScheduler

    string ICpuScheduler.Name
    {
      get { return m_schedulerName; }
    }

    [Saved]
    public bool[] CoresToUse { get; set; }

    public void RefreshThreads()
    {
      // BeginInvoke queues the work on the dispatcher of the thread that calls this, so the
      // affinity change applies to that thread and not to a caller on another thread.
      Dispatcher.CurrentDispatcher.BeginInvoke(new Action(SetProcessThreadsAffinity), Array.Empty<object>());
    }

    private void SetProcessThreadsAffinity()
    {
      // Comparing with the cached array makes repeated refreshes with an unchanged selection
      // return at once.
      var coresToUse = ProcessorLockedThreadHelper.SanitizeCoresToUse(CoresToUse, CpuInfo.PhysicalCoreCount);
      if (ProcessorLockedThreadHelper.CompareArray(coresToUse, _cachedCoresToUse))
        return;

      _cachedCoresToUse = coresToUse;
      var currentThread = ProcessorLockedThreadHelper.GetCurrentThread();

      // If at least one core is left out, the thread is pinned; if every core is selected, any
      // earlier pin is undone below.
      if (!coresToUse.All(c => c))
      {
        // The flag makes BeginThreadAffinity run once per pin, so it pairs with the single
        // EndThreadAffinity in the reset path.
        if (!m_processThreadsProcessorAffinity)
          Thread.BeginThreadAffinity();
        m_processThreadsProcessorAffinity = true;

        var affinityMask =
          ProcessorLockedThreadHelper.ToProcessorAffinityMask(coresToUse, CpuInfo.IsHyperThreadingEnabled);

        try
        {
          currentThread.ProcessorAffinity = affinityMask;
          // The ideal processor is taken from the same mask, so the scheduler's preferred core is
          // one the thread may run on.
          currentThread.IdealProcessor = ProcessorLockedThreadHelper.GetIdealProcessorIndex(affinityMask);
        }
        catch (Exception e)
        {
          s_logger.ErrorException("Could not set thread affinity.", e);
        }

        return;
      }

      // All cores are selected and the thread was never pinned, so there is nothing to undo.
      if (!m_processThreadsProcessorAffinity)
        return;

      try
      {
        // The process affinity mask allows again every processor the process may use.
        currentThread.ProcessorAffinity = System.Diagnostics.Process.GetCurrentProcess().ProcessorAffinity;
        currentThread.ResetIdealProcessor();
        Thread.EndThreadAffinity();
        m_processThreadsProcessorAffinity = false;
      }
      catch (Exception e)
      {
        s_logger.ErrorException("Could not reset thread affinity.", e);
      }
    }

    private bool m_processThreadsProcessorAffinity;
    private bool[] _cachedCoresToUse;
    private static readonly ILogger s_logger = LogManager.GetLogger(typeof(UIService));

    #endregion

    #region Service baseclass

    protected override string GetServiceName()
    {
      return "HMI";
    }

    protected override void OnDisabled()
    {
      UIManager.Enabled = false;
      Blinker.Disable();
    }

    protected override void OnEnabled()
    {
      UIManager.Enabled = true;
      Blinker.Enable();
    }

    protected override void OnNewProjectStarted()
    {
      // A new project always gets one default 1024 by 768 page named page1.
      Page page = new Page(m_pageOwner, m_pageParent, m_pageCoordinateMapper, m_pageServices)
        {
          Name = "page1",
          Width = 1024,
          Height = 768,
          BackgroundColor = Colors.WhiteSmoke,
          IsDefault = true
        };
      
      AddChild(page);
    }

    protected override void OnRegisterChild(IProjectComponent component)
    {
      base.OnRegisterChild(component);

      // Only children that implement IElement are prepared; any other component is registered by
      // the base class and left alone.
      IElement element = component as IElement;
      if (element == null)
        return;

      element.Prepare();
    }

    #endregion

    private static UICoordinateMapper _coordinateMapper;
    private static KeyboardListener _keyboardListener;

    public static UICoordinateMapper CoordinateMapper
    {
      get
      {
        // Created on first use, but OnStart replaces it with a fresh instance each time the
        // service starts.
        return _coordinateMapper ?? (_coordinateMapper = new UICoordinateMapper());
      }
    }

    public static KeyboardListener KeyboardListener
    {
      get
      {
        var keyboardListener = _keyboardListener;
        if (keyboardListener != null)
          return keyboardListener;

        keyboardListener = new KeyboardListener();
        _keyboardListener = keyboardListener;

        return _keyboardListener;
      }
    }

    public static void SetDefaultBounds()
    {
      // The default bounds become the box around all pages, or an empty rectangle when there are
      // none.
      CoordinateMapper.DefaultHmiBounds = GetMaxBounds();
    }

    /// <summary>
    /// Returns a Rect corresponding to a construct that encloses all pages
    /// in the UIService.
    /// </summary>
    /// <returns></returns>
    private static Rect GetMaxBounds()
    {
      if (!Pages.Any())
        return new Rect(0, 0, 0, 0);

      double minX = double.PositiveInfinity;
      double minY = double.PositiveInfinity;
      double maxX = double.NegativeInfinity;
      double maxY = double.NegativeInfinity;

      // For pages at (0,0) sized 1024 by 768 and at (1100,0) sized 800 by 600, the loop gives minX
      // 0, minY 0, maxX 1900 and maxY 768, so the result is a 1900 by 768 rectangle at the origin.
      foreach (var page in Pages)
      {
        if (page.X < minX) minX = page.X;
        if (page.Y < minY) minY = page.Y;
        if ((page.Width + page.X) > maxX) maxX = page.Width + page.X;
        if ((page.Height+page.Y) > maxY) maxY = page.Height+page.Y;
      }
      return new Rect(minX, minY, maxX - minX, maxY - minY);
    }

    public static IPageNavigator Navigator { get; set; }

    public static IEnumerable<Page> Pages
    {
      // Looks up the component registered as "HMI", the name GetServiceName returns, and filters
      // its children each time it is read, so pages added later appear too.
      get { return ((UIService)Register.GetComponent("HMI")).ChildComponents.OfType<Page>(); }
    }

    protected override void OnStart()
    {
      base.OnStart();
      m_designer.Started += Designer_Started;

      ScriptService scriptService = m_scriptService;
      // The check stops a second KeyPressScripts from being added when the service starts again.
      if (!scriptService.ChildComponents.OfType<KeyPressScripts>().Any())
        scriptService.AddChild(new KeyPressScripts());

      _coordinateMapper = new UICoordinateMapper();

      if (m_startupInfo.IsRuntimeMode())
      {
        if (!Pages.Any())
          s_logger.Warn("No HMI pages found.");
      }

      if (m_telemetry.Enabled)
      {
        var children = Pages.SelectMany(p=>p.ChildElements).ToList();
        var numberControls = children.Count();
        // Groups all controls of all pages by runtime type name, giving a count per type with the
        // most frequent first.
        var buttonStats = children.GroupBy(e => e.GetType().Name)
          .Select(group => new { Key = group.Key, Count = group.Count() })
          .OrderByDescending(g => g.Count);

        m_telemetry.Track(ServiceName + "ServiceStarted", new Dictionary<string, object>()
        {
          { "Modes", buttonStats },
        }, 
        new Dictionary<string, double>()
        {
          { "NumberPages", Pages.Count() },
          { "NumberControls", numberControls }
        });
      }

      // Runs last so the saved CoresToUse selection is applied once start-up is done.
      RefreshThreads();
    }

    private void Designer_Started(object sender, EventArgs e)
    {
      // In design mode no page host is made and Navigator is left unchanged.
      if (!m_startupInfo.IsRuntimeMode())
        return;

      // A "Remote" startup entry selects the remote host; otherwise the local runtime host is
      // used.
      if (m_startupInfo.Exists("Remote"))
      {
        RemotePageHost host = new RemotePageHost(m_startupInfo, m_hmiHost, m_hostCoordinateMapper);
        using (IEnumerator<Page> iterator2 = Pages.GetEnumerator())
        {
          while (iterator2.MoveNext())
            host.AddPage(iterator2.Current);
        }
        // All pages are added before Init, and Navigator is set only after Init returns.
        host.Init();

        Navigator = host;
        return;
      }

      RuntimePageHost runtimeNavigator = new RuntimePageHost(m_startupInfo, m_hmiHost, m_hostCoordinateMapper);
      using (IEnumerator<Page> iterator1 = Pages.GetEnumerator())
      {
        while (iterator1.MoveNext())
          runtimeNavigator.AddPage(iterator1.Current);
      }
      runtimeNavigator.Init();

      Navigator = runtimeNavigator;
    }
  }
}
