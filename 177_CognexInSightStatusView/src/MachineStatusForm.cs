/*
 * Shows eight status buffers and a diagnostic log for one host, refreshed by polling.
 * InternalBeginConnect sets the title, creates a 5-second timer on first use, starts one poll and
 * then the timer, and each tick starts another poll through StartUpdateThread. A poll runs Start
 * on a worker thread: it connects the status client if needed, reads buffers 0 to 7 and the log,
 * with null for any read that throws, and hands both to UpdateHandler on the UI thread through
 * Invoke. UpdateHandler fills the controls, shows or hides the log panel and clears mThread so the
 * next tick can poll again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Security.Permissions;
using System.Threading;
using Cognex.Telvaren;
using Cognex.Explorer;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;

using Cognex.Explorer.InSight;

namespace Cognex.InSight.StatusView
{
    /// <summary>
    /// Summary description for MachineStatusForm.
    /// </summary>
    public partial class MachineStatusForm : Cognex.InSight.Controls.UI.ViewForm
    {
        /// <summary>
        /// Holds the eight designer controls in buffer order, so slot n in UpdateHandler always
        /// shows buffer n from the client.
        /// </summary>
        private MachineStatusControl[] mBuffers;

        public MachineStatusForm(SolmetorInSightSensor sensor, ISolmetorExplorer explorer)
            : base(sensor)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            mBuffers = new MachineStatusControl[] { machineStatusControl0, machineStatusControl1, machineStatusControl2, machineStatusControl3, machineStatusControl4, machineStatusControl5, machineStatusControl6, machineStatusControl7 };
            ResourceManager res = new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".Resources.StatusView", typeof(MachineStatusForm).Assembly);
            int statusHeight = machineStatusControl0.Height;
            // The form is 6 pixels wider than the controls, and the loop then sets every control
            // to the form width less those 6 pixels.
            Width = machineStatusControl0.Width + 6;

            for (int i = 0; i < mBuffers.Length; i++)
            {
                MachineStatusControl c = mBuffers[i];
                c.Width = Width - 6;
                c.Height = statusHeight;
                // Controls are stacked top to bottom: with a height of 30, control 3 sits at y =
                // 90.
                c.Location = new Point(0, statusHeight * i);
                c.Text = String.Format(CultureInfo.CurrentCulture, res.GetString("BufferCaption"), i);
            }
            //hide the diagnostic log
            //by default
            //and we only show if these is log data
            radSplitContainer1.SplitPanels[1].Collapsed = true;

            if (sensor.HostSensor != null)
			{
				if (sensor.HostSensor.Version != null)
				{
					try
					{
						// Leaves the log panel collapsed when the host version compares below 4,
						// 1, 0, 0, 139, or when the version string cannot be parsed. UpdateHandler
						// later overrides this choice on every poll.
						radSplitContainer1.SplitPanels[1].Collapsed = SolmetorHostVersion.Parse(sensor.HostSensor.VersionString).CompareTo(4, 1, 0, 0, 139) < 0;
					}
					catch (FormatException)
					{ }
				}
			}

        }

        /// <summary>
        /// This is null when the sensor is not a SolmetorInSightSensor.
        /// </summary>
        SolmetorHost Host
        {
            get
            {
                SolmetorHost host = null;
                SolmetorInSightSensor s = Sensor as SolmetorInSightSensor;
                if (s != null)
                    host = s.Host;

                return host;
            }
        }

        protected override void InternalBeginConnect(string userName, string password, bool reconnect)
        {
            // On reconnect, dropping the client makes the next poll connect again to the host's
            // current address.
            if (reconnect == true)
            {
                m_StatusClient.Disconnect();
            }

            // The title takes the host name only when a host is present.
            SolmetorHost host = Host;
            if (host != null)
            {
                Text = string.Format(Resources.StatusView.HostNameDialogTitle, host.Name, Resources.StatusView.SensorStatus);
                // The timer is built once and reused on every later connect, so its Tick handler
                // is attached only once.
                if (m_Timer == null)
                {
                    m_Timer = new System.Windows.Forms.Timer();
                    m_Timer.Interval = 5 * 1000;
                    m_Timer.Tick += new EventHandler(m_Timer_Tick);
                }
                StartUpdateThread();
                m_Timer.Start();
            }

            // Completion is reported at once, with or without a host; polling goes on by itself.
            OnConnectCompleted(null);
        }

        public override void Disconnect()
        {
            if (m_Timer != null)
                m_Timer.Stop();
            m_StatusClient.Disconnect();
            base.Disconnect();
        }

        private Thread mThread;

        private void StartUpdateThread()
        {
            // This null check is what keeps polls from overlapping. mThread stays set until
            // UpdateHandler runs or Invoke fails, so ticks that arrive during a slow poll start
            // nothing.
            if (mThread == null)
            {
                mThread = new Thread(new ThreadStart(Start));
                mThread.Name = Host.Name + " - StatusThread";
                mThread.Start();
            }
        }

        private delegate void MachineStatusUpdateHandler(Cognex.InSight.Internal.SolmetorMachineStatus[] buffers, Cognex.InSight.Internal.SolmetorDiagnosticLog log);

        private void Start()
        {
            // Connection errors are swallowed. Each buffer and log read that then throws becomes
            // null in the results.
            if (!m_StatusClient.Connected)
            {
                try
                {
                    m_StatusClient.Connect(Host.IPAddress);
                }
                catch
                {
                }
            }

            Cognex.InSight.Internal.SolmetorMachineStatus[] buffers = new Cognex.InSight.Internal.SolmetorMachineStatus[8];
            // Each index is read separately, so a failure empties only that slot.
            for (int n = 0; n < 8; n++)
            {
                try
                {
                    Cognex.InSight.Internal.SolmetorMachineStatus buffer = m_StatusClient.GetStatusBuffer(n);
                    buffers[n] = buffer;
                }
                catch
                {
                    buffers[n] = null;
                }
            }

            Cognex.InSight.Internal.SolmetorDiagnosticLog log = null;
            try
            {
                log = m_StatusClient.GetDiagnosticLog();
            }
            catch
            {
                log = null;
            }

            if (!IsDisposed)
            {
                try
                {
                    // Invoke blocks this worker until UpdateHandler has finished on the UI thread,
                    // which must own every change to the controls.
                    Invoke(new MachineStatusUpdateHandler(UpdateHandler), new object[] { buffers, log });
                }
                catch
                {
                    //give up and try again next time
                    mThread = null;
                }
            }
        }

        void UpdateHandler(Cognex.InSight.Internal.SolmetorMachineStatus[] buffers, Cognex.InSight.Internal.SolmetorDiagnosticLog log)
        {
            // The title is set once per update, on the first pass, and replaces the host-name
            // title set at connect.
            for (int n = 0; n < 8; n++)
            {
                mBuffers[n].Status = buffers[n];
                if (n == 0)
                {
                    Text = string.Format(Resources.StatusView.StatusTitle, Host.Name);
                }
            }

            // The panel opens only when a log came back. A null log clears the text and collapses
            // the panel again.
            if (log != null)
            {
                tbDiagnosticLog.Text = log.ToString();
				if (radSplitContainer1.SplitPanels[1].Collapsed == true)
					radSplitContainer1.SplitPanels[1].Collapsed = false;
            }
			else
			{
				tbDiagnosticLog.Text = String.Empty;
				if (radSplitContainer1.SplitPanels[1].Collapsed == false)
					radSplitContainer1.SplitPanels[1].Collapsed = true;
			}

            // Clearing the field on the UI thread marks this poll as done, so the next timer tick
            // may start another.
            mThread = null;
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            StartUpdateThread();
        }

        private void MachineStatusForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, Resources.StatusView.StatusViewHelpTopic);
        }

    }
}
