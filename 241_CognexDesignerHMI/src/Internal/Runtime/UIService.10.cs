/*
 * Keeps the HMI pages as child components, builds the page host when the runtime starts, and acts
 * as the CPU scheduler for the user interface thread. On start it subscribes to the runtime's
 * Started event, makes sure a KeyPressScripts child exists, replaces the coordinate mapper, may
 * send element telemetry, and then queues the affinity update on the current dispatcher. When the
 * runtime starts in runtime mode, OnRuntimeStarted loads every page into a remote or a local host
 * and stores it in the static Navigator. ApplyAffinity changes the thread's processor affinity
 * only when the sanitized core set differs from the one applied last.
 */
namespace Cognex.Designer.HMI.Internal.Runtime;

using Cognex.Diagnostics.Logging;
using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Internal.Remote;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.Scripting.CSharp.Internal;

/// <summary>
/// Service holding the HMI pages and scheduling the user interface thread.
/// </summary>
[ComponentZone("Runtime")]
[UIThreadService]
[TypeName("UIService")]
[AutoImport(ConflictResolution.RenameExisting)]
[Layer(ApplicationLayer.Visualization)]
public class UIService : ProjectComponentContainerService, ICpuScheduler
{
    /// <summary>
    /// Dispatcher ID for the Userinterface-Thread
    /// </summary>
    public const string DispatcherID = "UI";

    /// <summary>
    /// GetServiceName returns this name, and Pages uses it to find the registered instance, so both
    /// always refer to the same service.
    /// </summary>
    public const string UIServiceName = "Pages";

    /// <summary>
    /// Only the presence of this startup argument matters; it selects the remote page host instead
    /// of the local window.
    /// </summary>
    private const string RemoteStartupArgument = "Remote";

    private readonly IHostApplication host;
    private readonly IComponentFactory factory;
    private readonly IGeneralProjectSettings generalProjectSettings;
    private readonly IPublisher publisher;
    private readonly IRegister register;
    private readonly IRuntime runtime;
    private readonly CSharpScriptService scriptService;
    private readonly IStartupInfo startupInfo;
    private readonly ISystemInformation systemInformation;
    private readonly ITelemetryService telemetryService;

    private static readonly ILogger log = LogManager.GetLogger(typeof(UIService));

    /// <summary>
    /// The services the page service uses, passed in by the component factory (no file of this copy
    /// held the constructor; the fields are the copy's own).
    /// </summary>
    public UIService(IHostApplication host, IComponentFactory factory, IGeneralProjectSettings generalProjectSettings,
        IPublisher publisher, IRegister register, IRuntime runtime, CSharpScriptService scriptService,
        IStartupInfo startupInfo, ISystemInformation systemInformation, ITelemetryService telemetryService)
    {
        this.host = host;
        this.factory = factory;
        this.generalProjectSettings = generalProjectSettings;
        this.publisher = publisher;
        this.register = register;
        this.runtime = runtime;
        this.scriptService = scriptService;
        this.startupInfo = startupInfo;
        this.systemInformation = systemInformation;
        this.telemetryService = telemetryService;
    }

    /// <summary>The runtime's page window (the keypads open over it); set when the runtime shows the pages locally.</summary>
    public static Window MainWindow { get; set; }

    /// <summary>
    /// Created on first read, but OnStart replaces it with a new instance, so DefaultHmiBounds set
    /// through SetDefaultBounds before start are not kept.
    /// </summary>
    public static UICoordinateMapper CoordinateMapper => coordinateMapper ?? (coordinateMapper = new UICoordinateMapper());
    private static UICoordinateMapper coordinateMapper;

    /// <summary>
    /// Created on first read and shared by every UIService instance because the field is static.
    /// </summary>
    public static KeyboardListener KeyboardListener => keyboardListener ?? (keyboardListener = new KeyboardListener());
    private static KeyboardListener keyboardListener;

    /// <summary>
    /// True between the BeginThreadAffinity call and its matching EndThreadAffinity call, so each
    /// begin is paired with one end.
    /// </summary>
    private bool isRunning;
    private static IPageNavigator navigator;
    /// <summary>
    /// The sanitized core array last handed to ApplyAffinity; it stays null until the first apply.
    /// </summary>
    private bool[] appliedCores;

    /// <summary>
    /// Gets or sets the page navigator.
    /// </summary>
    /// <value>The navigator.</value>
    public static IPageNavigator Navigator
    {
        get => navigator;
        set => navigator = value;
    }

    public static System.Collections.Generic.IEnumerable<Page> Pages
    {
        get
        {
            // Reads the service from the register by name rather than using this instance, which
            // lets the property be static; the cast throws if another component type is registered
            // under that name.
            System.Collections.Generic.IEnumerable<IProjectComponent> childComponents = ((UIService)Host.Register.GetComponent(UIServiceName)).ChildComponents;
            // The filter is deferred, so each enumeration reads the current children again.
            return childComponents.OfType<Page>();
        }
    }

    public static void SetDefaultBounds()
    {
        // Stores the rectangle that encloses all pages, or an empty rectangle at the origin when
        // there are none.
        CoordinateMapper.DefaultHmiBounds = CalculateHmiBounds();
    }

    protected override string GetServiceName()
    {
        return UIServiceName;
    }

    protected override void OnDisabled()
    {
        // Disabling turns off both the UI manager and the blinking of elements, and OnEnabled
        // turns both on again.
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
        // A new project starts with one 1024 by 768 page, marked as the default page.
        var firstPage = new Page(factory, register, publisher, systemInformation)
        {
            Name = "Page 1",
            Width = 1024,
            Height = 768
        };
        firstPage.BackgroundColor = Colors.WhiteSmoke;
        firstPage.IsDefault = true;
        AddChild(firstPage);
    }

    protected override void OnRegisterChild(IProjectComponent component)
    {
        base.OnRegisterChild(component);
        var element = component as IElement;
        // Only IElement children are prepared; other children are just registered by the base
        // class.
        if (!(component is IElement))
        {
            return;
        }

        element.Prepare();
    }

    protected override void OnStart()
    {
        base.OnStart();
        runtime.Started += OnRuntimeStarted;

        // The check keeps repeated starts from adding a second KeyPressScripts child.
        if (!scriptService.ChildComponents.OfType<KeyPressScripts>().Any())
        {
            scriptService.AddChild(new KeyPressScripts());
        }

        coordinateMapper = new UICoordinateMapper();

        // This only logs a warning; the start continues with no pages.
        if (startupInfo.IsRuntimeMode() && !Pages.Any())
        {
            log.Warn("HMIService: No page has been defined for HMI. This should already have been ensured before running scripts");
        }

        if (telemetryService.Enabled)
        {
            // This holds the page elements themselves rather than a count. For example, three
            // buttons and one label give a total of 4 and the groups Button 3 and Label 1, ordered
            // by count, passed as a deferred query.
            var numberOfPageElements = Pages.SelectMany(page => page.ChildElements).ToList();
            var totalNumberOfElements = numberOfPageElements.Count;
            var elementsPerType = from element in numberOfPageElements
                group element by element.GetType().Name into grouping
                select new { TypeName = grouping.Key, Count = grouping.Count() } into g
                orderby g.Count descending
                select g;
            // The ButtonsTotalCount metric carries the number of pages.
            telemetryService.Track($"{ServiceName}.ButtonsTotalCount", new System.Collections.Generic.Dictionary<string, object> { { "CountOnLoad", elementsPerType } }, new System.Collections.Generic.Dictionary<string, double> { { "ButtonsTotalCount", Pages.Count() }, { "ElementsTotalCount", totalNumberOfElements } });
        }

        // Queued last, after the child components are set up; the affinity is applied once the
        // dispatcher runs the call.
        RefreshThreads();
    }

    private static System.Windows.Rect CalculateHmiBounds()
    {
        // Returning early avoids building a rectangle from the infinite start values below.
        if (!Pages.Any())
        {
            return new System.Windows.Rect(0, 0, 0, 0);
        }

        var minX = double.PositiveInfinity;
        var minY = double.PositiveInfinity;
        var maxX = double.NegativeInfinity;
        var maxY = double.NegativeInfinity;
        // The loop widens the bounds page by page. A page at (0,0) sized 1024 by 768 and a page at
        // (1024,0) sized 800 by 600 give Rect(0, 0, 1824, 768).
        foreach (var element in Pages)
        {
            if (element.X < minX)
            {
                minX = element.X;
            }

            if (element.Y < minY)
            {
                minY = element.Y;
            }

            if (element.Width + element.X > maxX)
            {
                maxX = element.Width + element.X;
            }

            if (element.Height + element.Y > maxY)
            {
                maxY = element.Height + element.Y;
            }
        }

        return new System.Windows.Rect(minX, minY, maxX - minX, maxY - minY);
    }

    private void OnRuntimeStarted(object sender, EventArgs e)
    {
        // In design mode no page host is created.
        if (!startupInfo.IsRuntimeMode())
        {
            return;
        }

        if (startupInfo.Exists(RemoteStartupArgument))
        {
            //Remote Userinterface
            var remotePageHost = new RemotePageHost(startupInfo, host, generalProjectSettings);
            foreach (var page in Pages)
            {
                remotePageHost.AddPage(page);
            }

            // Every page is added before Init is called, in both branches.
            remotePageHost.Init();
            Navigator = remotePageHost;
        }
        else
        {
            //Local Userinterface
            var runtimePageHost = new RuntimePageHost(startupInfo, host, generalProjectSettings);
            foreach (var page in Pages)
            {
                runtimePageHost.AddPage(page);
            }

            runtimePageHost.Init();
            Navigator = runtimePageHost;
            // Only the local host becomes MainWindow; the remote branch leaves MainWindow
            // unchanged.
            MainWindow = runtimePageHost;
        }
    }

    /// <inheritdoc />
    string ICpuScheduler.Name { get; } = DispatcherID;

    /// <summary>
    /// Saved with the project and read by ApplyAffinity, where an array whose entries are all true
    /// means no restriction.
    /// </summary>
    [Saved]
    public bool[] CoresToUse { get; set; }

    [Saved]
    public ThreadPriority ThreadPriority { get; set; }

    public void RefreshThreads()
    {
        // Dispatcher.CurrentDispatcher belongs to the calling thread, so this affects the UI
        // thread only when called from it; the call returns before the affinity is applied.
        Dispatcher.CurrentDispatcher.BeginInvoke(new Action(ApplyAffinity), Array.Empty<object>());
    }

    /// <summary>
    /// Runs through RefreshThreads on the dispatcher of the thread that called it. It returns early
    /// when the sanitized core set matches the last one applied, after reapplying the priority.
    /// </summary>
    private void ApplyAffinity()
    {
        var cores = ProcessorLockedThreadHelper.SanitizeCoresToUse(CoresToUse);
        if (ProcessorLockedThreadHelper.CompareArray(cores, appliedCores))
        {
            ProcessorLockedThreadHelper.GetCurrentThread().PriorityLevel = ConvertPriority(ThreadPriority);
            return;
        }

        appliedCores = cores;
        var thread = ProcessorLockedThreadHelper.GetCurrentThread();
        thread.PriorityLevel = ConvertPriority(ThreadPriority);

        // An affinity is set only when affinity control is enabled and not every core is selected;
        // otherwise the thread is restored to the process affinity below.
        if (!ProcessorLockedThreadHelper.IsCoreAffinityDisabled && !cores.All(core => core))
        {
            // BeginThreadAffinity is called once, however many times the core set changes while a
            // restriction is active.
            if (!isRunning)
            {
                Thread.BeginThreadAffinity();
                isRunning = true;
            }
            var mask = ProcessorLockedThreadHelper.GetProcessorAffinityMask(cores);
            try
            {
                thread.ProcessorAffinity = mask;
                // The ideal processor is derived from the mask read as a 32-bit integer.
                thread.IdealProcessor = Cognex.Designer.Implementation.ProcessorLockedThreadHelper.GetIdealProcessorIndex(mask.ToInt32());
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; because appliedCores was already updated, a
                // later call with the same cores takes the early return and does not retry.
                log.ErrorException("Failed to apply the processor affinity to the user interface thread", ex);
            }

            return;
        }

        if (!isRunning)
        {
            // Nothing to undo when no restriction was set before.
            return;
        }

        try
        {
            // The process affinity mask allows again every processor the process may use.
            thread.ProcessorAffinity = Process.GetCurrentProcess().ProcessorAffinity;
            thread.ResetIdealProcessor();
            // EndThreadAffinity runs only after the affinity and ideal processor are reset, and
            // isRunning is cleared only when all three succeed.
            Thread.EndThreadAffinity();
            isRunning = false;
        }
        catch (Exception ex)
        {
            // If the reset fails, isRunning stays true, so the next change to all cores tries the
            // reset again.
            log.ErrorException("Failed to reset the processor affinity of the user interface thread", ex);
        }
    }

    /// <summary>
    /// Maps the saved managed priority to the process thread priority level; any value outside the
    /// five named ones throws, and the exception leaves ApplyAffinity.
    /// </summary>
    private static ThreadPriorityLevel ConvertPriority(ThreadPriority priority)
    {
        switch (priority)
        {
            case ThreadPriority.Lowest:
                return ThreadPriorityLevel.Lowest;
            case ThreadPriority.BelowNormal:
                return ThreadPriorityLevel.BelowNormal;
            case ThreadPriority.Normal:
                return ThreadPriorityLevel.Normal;
            case ThreadPriority.AboveNormal:
                return ThreadPriorityLevel.AboveNormal;
            case ThreadPriority.Highest:
                return ThreadPriorityLevel.Highest;
            default:
                throw new ArgumentOutOfRangeException("priority", priority, "Not supported Thread priority");
        }
    }
}
