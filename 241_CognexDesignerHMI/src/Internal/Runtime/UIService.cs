/*
 * Hosts the HMI pages as the project component registered under the name "Pages", and pins the UI
 * thread to chosen CPU cores at a chosen priority. OnStart wires the runtime Started event,
 * ensures a KeyPressScripts component exists, resets the coordinate mapper, sends telemetry and
 * queues a thread refresh. When the runtime starts in runtime mode, every page is handed to a
 * remote or a local page host, which becomes the static Navigator. The saved CoresToUse and
 * ThreadPriority settings drive RefreshThreadsImpl, which runs on the dispatcher of the thread
 * that called RefreshThreads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI.Controls;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Internal.Remote;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.HMI.Internal.Runtime
{
   [Layer(ApplicationLayer.Application, 0)]
   [AutoImport]
   [TypeName("UIService")]
   [ComponentZone("Runtime")]
   [UIThreadService]
   public class UIService : ProjectComponentContainerService, ICpuScheduler
   {
      public const string DispatcherID = "UI";
      public const string UIServiceName = "Pages";
      readonly IHostApplication _hostApplication;
      readonly IComponentFactory _componentFactory;
      readonly IGeneralProjectSettings _generalProjectSettings;
      readonly IPublisher _publisher;
      readonly IRegister _register;
      readonly IRuntime _runtime;
      readonly ScriptService _scriptService;
      readonly IStartupInfo _startupInfo;
      readonly ISystemInformation _systemInformation;
      readonly ITelemetryService _telemetryService;
      static readonly ILogger Logger = LogManager.GetLogger(typeof(UIService));
      /// <summary>
      /// True while the UI thread is pinned to a core subset; it makes sure BeginThreadAffinity and
      /// EndThreadAffinity are each called once per pinning.
      /// </summary>
      bool _disposeEndThreadAffinity = false;
      readonly string _name;
      string ICpuScheduler.Name => _name;
      private static UICoordinateMapper _coordinateMapper;
      public static UICoordinateMapper CoordinateMapper => _coordinateMapper ?? (_coordinateMapper = new UICoordinateMapper());
      private static KeyboardListener _keyboardListener;
      public static KeyboardListener KeyboardListener => _keyboardListener ?? (_keyboardListener = new KeyboardListener());

      private static IPageNavigator _navigator;
      public static IPageNavigator Navigator { get => _navigator; set => _navigator = value; }
      /// <summary>
      /// Looks the service up by its registered name instead of using an instance, so static
      /// callers can list pages; the cast throws if another component type holds that name.
      /// </summary>
      public static IEnumerable<Page> Pages => ((UIService)Host.Register.GetComponent(UIServiceName)).ChildComponents.OfType<Page>();

      public static void SetDefaultBounds() => CoordinateMapper.DefaultHmiBounds = DefaultChildBounds();

      /// <summary>
      /// Last sanitized core selection that was applied, used to skip redoing affinity work when
      /// nothing changed.
      /// </summary>
      bool[] _coreFoundOnLastUpdate;

      protected override string GetServiceName()
      {
         return UIServiceName;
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
         // Seeds a new project with one 1024 by 768 default page.
         var page = new Page(_componentFactory, _register, _publisher, _systemInformation)
         {
            Name = "Page",
            Width = 1024,
            Height = 768,
            BackgroundColor = Colors.WhiteSmoke,
            IsDefault = true // First page is always set to be the default.
         };
         AddChild(page);
      }

      protected override void OnRegisterChild(IProjectComponent component)
      {
         base.OnRegisterChild(component);

         if (!(component is IElement element))
            return;

         // Update mapping and range information for element.
         element.Prepare();
      }

      protected override void OnStart()
      {
         base.OnStart();

         _runtime.Started += OnRuntimeStarted;

         if (!_scriptService.ChildComponents.OfType<KeyPressScripts>().Any())
         {
            _scriptService.AddChild(new KeyPressScripts());
         }

         // Replaces any mapper built lazily before start, so stale bounds from an earlier run are
         // dropped.
         _coordinateMapper = new UICoordinateMapper();

         if (_startupInfo.IsRuntimeMode() && !Pages.Any())
         {
            Logger.Warn(
                HmiStringConstants.UserPageMissing);
         }

         if (_telemetryService.Enabled)
         {
            var elements = Pages.SelectMany(p => p.ChildElements).ToList();
            var actualData = elements.Count;
            // Groups elements by concrete type name, for example three Buttons and one Label give
            // Button 3 then Label 1, sorted by count descending.
            var elementCategories = elements.GroupBy(c => c.GetType().Name).Select(group => new { Name = group.Key, Count = group.Count() })
                    .OrderByDescending(g => g.Count);
            _telemetryService.Track($"{ServiceName}Properties",
                new Dictionary<string, object>
                {
                    { "FieldValueData",
                        elementCategories
                    }
                }, new Dictionary<string, double>
                {
                    {"PageCount", Pages.Count()},
                    {"FieldValueCount", actualData}
                });
         }

         RefreshThreads();
      }

      private void OnRuntimeStarted(object sender, EventArgs e)
      {
         if (!_startupInfo.IsRuntimeMode())
            return;

         // The presence of this startup entry picks the remote page host; otherwise a local
         // runtime page host is used, and both get all pages before Init.
         if (_startupInfo.Exists(HmiStringConstants.CacheMemoryMapAndLayout))
         {
            var host = new RemotePageHost(_startupInfo, _hostApplication, _generalProjectSettings);
            foreach (var page in Pages)
               host.AddPage(page);

            host.Init();
            Navigator = host;
         }
         else
         {
            var pageHost = new RuntimePageHost(_startupInfo, _hostApplication, _generalProjectSettings);
            foreach (var page in Pages)
               pageHost.AddPage(page);

            pageHost.Init();
            Navigator = pageHost;
         }
      }

      public void RefreshThreads()
      {
         // Queued with BeginInvoke on the calling thread's dispatcher, so the priority and
         // affinity apply to the thread that owns that dispatcher and only after the current work
         // item finishes.
         Dispatcher.CurrentDispatcher.BeginInvoke(new Action(RefreshThreadsImpl));
      }

      private bool[] _coreToUse;

      /// <summary>
      /// This array maps the cores used, where index 0 is the first core on the machine.
      /// It is correlated to the same array retuned form ProcessorLockedThreadHelper, Environment.ProccessorCount and Task Manager.
      /// </summary>
      [Saved]
      public bool[] CoresToUse
      {
         get { return _coreToUse; }
         set { _coreToUse = value; }
      }

      /// <summary>
      /// This priority is applied on the UI thread.
      /// </summary>
      [Saved]
      public ThreadPriority ThreadPriority
      {
         get { return _threadPriority; }
         set { _threadPriority = value; }
      }

      /// <summary>
      /// Applies the priority every time, but changes core affinity only when the sanitized
      /// selection differs from the last one applied.
      /// </summary>
      private void RefreshThreadsImpl()
      {
         bool[] sanitizedArray = ProcessorLockedThreadHelper.SanitizeCoresToUse(CoresToUse);

         // Returns early when the sanitized selection matches the last one applied, so repeated
         // refreshes only reapply the priority.
         if (ProcessorLockedThreadHelper.CompareArray(sanitizedArray, _coreFoundOnLastUpdate))
         {
            ProcessorLockedThreadHelper.GetCurrentThread().PriorityLevel = GetThreadPriorityLevel(ThreadPriority);
            return;
         }

         // Stored before the affinity calls, so a failed attempt is not retried until the
         // selection changes.
         _coreFoundOnLastUpdate = sanitizedArray;

         ProcessThread currentThread = ProcessorLockedThreadHelper.GetCurrentThread();
         currentThread.PriorityLevel = GetThreadPriorityLevel(ThreadPriority);

         // Pins only when affinity is allowed and at least one core is deselected; a selection
         // with every core set falls through to the restore path.
         if (!ProcessorLockedThreadHelper.IsCoreAffinityDisabled && !sanitizedArray.All(c => c))
         {
            // Calls BeginThreadAffinity only on the first pinning, because later changes reuse the
            // same open affinity scope.
            if (!_disposeEndThreadAffinity)
               Thread.BeginThreadAffinity();
            _disposeEndThreadAffinity = true;
            // The bool array becomes a bitmask, for example cores 0 and 2 of four selected give
            // 0b0101.
            var intPtr = ProcessorLockedThreadHelper.GetProcessorAffinityMask(sanitizedArray);
            try
            {
               currentThread.ProcessorAffinity = intPtr;
               currentThread.IdealProcessor = ProcessorLockedThreadHelper.GetIdealProcessorIndex(intPtr);
            }
            catch (Exception e)
            {
               Logger.ErrorException("Failed to set core affinity.", e);
            }

            // Returns so the restore branch below cannot undo the affinity just set.
            return;
         }

         // Nothing to restore when the thread was never pinned.
         if (!_disposeEndThreadAffinity)
         {
            return;
         }

         try
         {
            // Widens the thread back to the whole process mask, then closes the affinity scope and
            // clears the flag so the next pinning opens a new one.
            currentThread.ProcessorAffinity = Process.GetCurrentProcess().ProcessorAffinity;
            currentThread.ResetIdealProcessor();
            Thread.EndThreadAffinity();
            _disposeEndThreadAffinity = false;
         }
         catch (Exception e)
         {
            Logger.ErrorException("Failed to set core affinity.", e);
         }
      }



      #region ICpuScheduler Members


      private ThreadPriority _threadPriority;


      #endregion

      /// <summary>
      /// Returns the union of all page rectangles, or an empty rect at the origin when there are no
      /// pages.
      /// </summary>
      private static Rect DefaultChildBounds()
      {
         if (!Pages.Any())
         {
            return new Rect(0, 0, 0, 0);
         }

         // Infinite starting values let the first page set every bound, including negative
         // positions.
         double minX = double.PositiveInfinity;
         var maxX = double.NegativeInfinity;
         var minY = double.PositiveInfinity;
         var maxY = double.NegativeInfinity;

         // we are going to need to have to the max or min x and y by page in the case they are valid
         // negative due to multi page support.
         using (var enumerator = Pages.GetEnumerator())
         {
            while (enumerator.MoveNext())
            {
               var child = enumerator.Current;
               if (child.X < minX)
               {
                  minX = child.X;
               }
               if (child.Y < minY)
               {
                  minY = child.Y;
               }
               if (child.Width + child.X > maxX)
               {
                  maxX = child.Width + child.X;
               }
               if (child.Height + child.Y > maxY)
               {
                  maxY = child.Height + child.Y;
               }
            }
         }

         // Example: pages at (0,0) 1024x768 and (-100,50) 200x100 give min (-100,0) and max
         // (1024,768), so the result is Rect(-100,0,1124,768).
         return new Rect(minX, minY, maxX - minX, maxY - minY);
      }

      /// <summary>
      /// Maps the saved managed priority onto the process thread priority level, one to one for the
      /// five named values.
      /// </summary>
      private static ThreadPriorityLevel GetThreadPriorityLevel(ThreadPriority priorityLevel)
      {
         switch (priorityLevel)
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
               // Reached only for values outside the five named priorities, such as an integer
               // cast into the enum.
               throw new ArgumentOutOfRangeException(nameof(priorityLevel), priorityLevel, HmiStringConstants.ThreadPriorityArgument);
         }
      }
   }
}
