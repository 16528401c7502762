/*
 * Shows live communication counters for every device accessor in a grid while device comms are
 * enabled. When comms are enabled, a DispatcherTimer starts and one tracker is built for each
 * accessor, sorted by FullPath, and that array becomes the grid's source. Each timer tick calls
 * Update on every tracker, and the reset option calls Reset on each one. When comms are disabled,
 * the timer stops and both the array and the grid source are cleared. The window is disabled while
 * the environment runs online.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Threading;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Devices.Internal.Control;
using Cognex.Designer.Devices.Internal.Control.Polling;
using System.Composition;

namespace Cognex.Designer.VisionPro.IDE.Internal.ToolWindows
{   
    [ExportToolWindow(ToolWindowName = CommsMonitorToolWindow.ToolName)]   
    partial class CommsMonitorToolWindow : ToolViewModelBase
    {
        public const string ToolName = "commsmonitor";

        /// <summary>
        /// This is null until comms are enabled and again after they are disabled, so the tick and
        /// reset handlers check it before looping.
        /// </summary>
        CommunicationItemTracker[] commStatistics;           

        DeviceTagController commsController;            
        DispatcherTimer updateTimer;
                       
        [ImportingConstructor]
        public CommsMonitorToolWindow(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            InitializeComponent();

            this.Title = Cognex.Designer.VisionPro.IDE.Properties.Resources.CommunicationsMonitor;
            this.Name = ToolName;
            this.ContentId = ToolName;
            // Assigning through the property rather than the field attaches the tick handler, and
            // the 1000 ms interval refreshes the counters once a second.
            this.UpdateTimer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(1000) };
    
            // If the registry returns no controller, the hook method skips subscribing, and the
            // grid never fills.
            CommsController = (DeviceTagController)Host.Register.GetComponent(typeof(DeviceTagController));			
        }

        private DeviceTagController CommsController
        {
            get { return commsController; }
            set
            {
                // The equality check avoids detaching and reattaching handlers when the same
                // object is assigned again.
                if (commsController != value)
                {
                    UnhookCommsControllerEvents();
                    commsController = value;
                    HookCommsControllerEvents();
                }
            }
        }

        private DispatcherTimer UpdateTimer
        {
            get { return updateTimer; }
            set
            {
                if (updateTimer != value)
                {
                    UnhookUpdateTimerEvents();
                    updateTimer = value;
                    HookUpdateTimerEvents();
                }
            }
        }

        void OnCommsTagControllerCommsDisabled(object sender, EventArgs e)
        {
            this.UpdateTimer.Stop();
            this.commStatistics = null;
            this.dg.ItemsSource = null;
        }
        
        void OnCommsTagControllerCommsEnabled(object sender, EventArgs e)
        {            
            this.UpdateTimer.Start();            
            // Each accessor is wrapped once here, so the counters start fresh every time comms are
            // re-enabled.
            this.commStatistics = this.CommsController.GetAllAccessors().Select<DeviceAddressAccessor, CommunicationItemTracker>((x) =>
              {
                  return new CommunicationItemTracker(x);                
              }).OrderBy(x => x.FullPath).ToArray();
            this.dg.ItemsSource = this.commStatistics;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Every mode except RunningOnline enables the window.
            this.IsEnabled = args.Mode != DevEnvMode.RunningOnline;
        }
                
        
        void OnOptionsResetCounters(object sender, RoutedEventArgs e)
        {
            if (this.commStatistics != null)
            {
                // Reading the field once into a local keeps the loop on one array even if the
                // disable handler clears the field in the meantime.
                var ci = this.commStatistics;
                for (int i = 0; i < ci.Length; i++)
                {
                    ci[i].Reset();
                }
            }
        }

        void OnUpdateTimerTick(object sender, EventArgs e)
        {            
            // The array is null whenever comms are disabled, so a tick that fires then does
            // nothing.
            var ci = this.commStatistics;
            if (ci != null)
            {
                for (int i = 0; i < ci.Length; i++)
                {
                    ci[i].Update();
                }
            }
        }        
    }
}
