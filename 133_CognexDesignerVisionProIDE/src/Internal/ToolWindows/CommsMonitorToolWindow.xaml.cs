/*
 * Shows a grid of communication trackers, one per accessor from the device tag controller, sorted
 * by full path. When comms are enabled, it builds the tracker array, binds it to the grid and
 * starts a 1000 ms timer whose ticks call Update on every tracker. When comms are disabled, it
 * stops the timer and clears both the grid and the array. The Tags and Timer properties move event
 * subscriptions whenever their instance changes, and the reset handler resets each tracker. The
 * window is disabled while the environment is in Runtime mode.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ToolWindows
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;
    using System.Composition;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.Editor.Workspace;
    using Cognex.Designer.IDE.ToolWindows;
    using Cognex.Designer.IDE.ToolWindows.Internal;
    using Cognex.Designer.Project;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Devices.Internal.Control;
    using Cognex.Designer.Devices.Internal;

    /// <summary>
    /// Interaction logic for CommsMonitorToolWindow.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName = ToolName)]
    internal partial class CommsMonitorToolWindow : ToolViewModelBase
    {
        /// <summary>
        /// Tool window name.
        /// </summary>
        public const string ToolName = "commsmonitor";

        /// <summary>
        /// Null until comms are enabled and again after they are disabled; the tick and reset
        /// handlers return early while it is null.
        /// </summary>
        CommunicationItemTracker[] items;

        DeviceTagController Tags
        {
            get => tags;
            set
            {
                // Assigning the same instance does nothing, so handlers are never attached twice;
                // the old controller is unsubscribed before switching so it stops raising events
                // into this window.
                if (tags != value)
                {
                    if (tags != null)
                    {
                        tags.CommsEnabled -= OnCommsEnabled;
                        tags.CommsDisabled -= OnEnabled;
                    }

                    tags = value;

                    if (tags != null)
                    {
                        tags.CommsEnabled += OnCommsEnabled;
                        tags.CommsDisabled += OnEnabled;
                    }
                }
            }
        }

        DeviceTagController tags;

        DispatcherTimer Timer
        {
            get => timer;
            set
            {
                if (timer != value)
                {
                    if(timer != null)
                    {
                        timer.Tick -= OnTick;
                    }

                    timer = value;

                    if (timer != null)
                    {
                        timer.Tick += OnTick;
                    }
                }
            }
        }
        
        DispatcherTimer timer;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="modeProvider">Workspace event provider.</param>
        [ImportingConstructor]
        public CommsMonitorToolWindow(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            InitializeComponent();
            Title = Properties.Resources.CommunicationsMonitor;
            Name = ToolName;
            ContentId = ToolName;

            // Assigning through the property subscribes OnTick before the timer can be started.
            Timer = new DispatcherTimer();
            Timer.Interval = TimeSpan.FromMilliseconds(1000);

            // Setting Tags here subscribes to the enable and disable events; if the service
            // returns null, no handlers are attached and the grid stays empty.
            Tags = Editor.GetService<DeviceTagController>();
        }

        private void OnEnabled(object sender, EventArgs e)
        {
            Timer.Stop();
            dg.ItemsSource = null;
            items = null;
        }

        private void OnCommsEnabled(object sender, EventArgs e)
        {
            Timer.Start();
            // Trackers are rebuilt each time, so state held by earlier trackers is discarded;
            // accessors with paths B then A appear in the grid as A, B.
            items = Tags.GetAllAccessors().Select(a => new CommunicationItemTracker(a)).OrderBy(a => a.FullPath).ToArray();
            dg.ItemsSource = items;
        }

        /// <summary>
        /// Handles dev env mode changes.
        /// </summary>
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Every mode other than Runtime leaves the window enabled.
            IsEnabled = (args.Mode != DevEnvMode.Runtime);
        }

        private void ResetClick(object sender, RoutedEventArgs e)
        {
            if (items == null)
            {
                return;
            }

            foreach(var t in items)
            {
                t.Reset();
            }
        }

        private void OnTick(object sender, EventArgs e)
        {
            if (items == null)
            {
                return;
            }

            foreach (var t in items)
            {
                t.Update();
            }
        }
    }
}
