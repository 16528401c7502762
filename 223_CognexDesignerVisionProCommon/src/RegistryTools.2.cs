/*
 * Configures a registry component from the application layer and then runs a time-limited session.
 * Configure adjusts the Host.Register count according to the layer and the mode, passes the result
 * to ResetComponent, and then calls StartTimers. StartTimers runs only when
 * PerformanceManager.Optimized is true. It schedules four DispatcherTimers: a per-minute log, a
 * warning 30 minutes before the limit, a warning 5 minutes before, and a termination that shuts
 * down the host application. The tick handlers coordinate through the shared minute fields, and
 * the ticks run on the dispatcher of the thread that called Configure.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.VisionPro.Common
{
	internal class RegistryTools
	{
		private static readonly ILogger logger;

		/// <summary>
		/// Session limit in minutes, 295 by default and clamped by Load-Demo-Timeout.
		/// </summary>
		private int minutes;

		/// <summary>
		/// Equals minutes minus 30 and serves both as the first warning delay and as the start
		/// threshold for the per-minute log.
		/// </summary>
		private int remainingMinutes;

		private DispatcherTimer diagnosticTimer;

		/// <summary>
		/// Set once the 30-minute warning dialog has been closed.
		/// </summary>
		private bool MinuteWarning;

		/// <summary>
		/// Equals minutes minus 5, the delay of the second warning.
		/// </summary>
		private int timeadjust;

		private DispatcherTimer terminationTimer;

		private DispatcherTimer minuteTimer;

		/// <summary>
		/// Number of minuteTimer ticks so far.
		/// </summary>
		private int messageAdjust;

		private DispatcherTimer diagnosticMinuteTimer;

		/// <summary>
		/// For example, with 10 register entries in CoreLayerCleanFirst, deploy passes 14 and other
		/// modes pass 9. Two cases pass a negated value. An unmatched layer skips the reset, but
		/// the timers still start.
		/// </summary>
		public void Configure(RuntimeMode mode)
		{
			switch (SystemPerformanceManager.SetupApplicationLayer(mode))
			{
			case ApplicationLayer.CoreLayerCleanFirst:
			{
				int length = Host.Register.GetAll().Length;
				if (mode == RuntimeMode.Deploy)
				{
					length += 4;
				}
				else
				{
					length--;
				}
				ResetComponent(length);
				break;
			}
			case ApplicationLayer.ServicesLayerInitiallyStopped:
			{
				int length = Host.Register.GetAll().Length;
				if (mode == RuntimeMode.Deploy)
				{
					length += 2;
				}
				else
				{
					length--;
				}
				ResetComponent(length);
				break;
			}
			case ApplicationLayer.ServicesLayerInitiallyCompleted:
			{
				int length = Host.Register.GetAll().Length;
				if (mode == RuntimeMode.Deploy)
				{
					// Adds the current second (0 to 59), so the value depends on when the call
					// happens.
					length = DateTime.Now.Second + length + 6;
				}
				else
				{
					length--;
				}
				ResetComponent(length);
				break;
			}
			case ApplicationLayer.ClientHostedServicesLayerInitiallyStopped:
			{
				int length = Host.Register.GetAll().Length;
				if (mode == RuntimeMode.Deploy)
				{
					length += 5;
				}
				ResetComponent(-length);
				break;
			}
			case ApplicationLayer.ClientHostedServicesLayerInitiallyCompleted:
			{
				int length = Host.Register.GetAll().Length;
				if (mode == RuntimeMode.Deploy)
				{
					length++;
				}
				else
				{
					length--;
				}
				ResetComponent(length);
				break;
			}
			case ApplicationLayer.CoreLayerDetached:
			{
				int length = Host.Register.GetAll().Length;
				if (mode == RuntimeMode.Deploy)
				{
					length += 3;
				}
				ResetComponent(-length);
				break;
			}
			}
			StartTimers();
		}

		/// <summary>
		/// Attaches the dialog to the main window when there is one, and otherwise uses the helper.
		/// </summary>
		private void ExpireSoon(int minutes)
		{
			string text = string.Format(Properties.Resources.SessionExpiringIn0MinutesPleaseSave, minutes) + Environment.NewLine + Environment.NewLine + Properties.Resources.YourDevelopmentLicenseAllowsYouToRunForALimited;
			if (Application.Current.MainWindow == null)
			{
				MessageBoxHelper.ShowWarning(text, Properties.Resources.SessionExpiring);
			}
			else
			{
				MessageBox.Show(Application.Current.MainWindow, text, Properties.Resources.SessionExpiring, MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
		}

		private void ResetComponent(int value)
		{
			IRegister register = Host.Register;
			// With no register, the reset is skipped.
			if (register != null)
			{
				register.ResetComponent(value);
			}
		}

		private void TerminationTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				string text = Properties.Resources.SessionExpiredApplicationWillExit + Environment.NewLine + Environment.NewLine + Properties.Resources.YourDevelopmentLicenseAllowsYouToRunForALimited;
				logger.Fatal(text);
				if (Application.Current.MainWindow == null)
				{
					MessageBoxHelper.ShowError(text, Properties.Resources.SessionExpired);
				}
				else
				{
					MessageBox.Show(Application.Current.MainWindow, text, Properties.Resources.SessionExpired, MessageBoxButton.OK, MessageBoxImage.Hand);
				}
				Application.Current.MainWindow?.Close();
			}
			finally
			{
				// In finally, so shutdown happens even if showing the dialog or closing the window
				// throws.
				Locator.Current.GetInstance<IHostApplication>().Shutdown();
			}
		}

		private void DiagnosticTimer_Tick(object sender, EventArgs e)
		{
			diagnosticTimer.Stop();
			// When remainingMinutes is positive, this is always minutes minus (minutes minus 30),
			// which is 30.
			ExpireSoon(minutes - remainingMinutes);
			MinuteWarning = true;
		}

		private void minuteTimer_Tick(object sender, EventArgs e)
		{
			messageAdjust++;
			// With 295 minutes and remainingMinutes 265, ticks 265 to 294 log 30 down to 1, and
			// later ticks log nothing.
			if (messageAdjust >= remainingMinutes)
			{
				int num = minutes - messageAdjust;
				if (num > 0)
				{
					logger.Warn(string.Format(Properties.Resources.SessionExpiringIn0MinutesPleaseSave, num));
				}
			}
		}

		private void diagnosticMinuteTimer_Tick(object sender, EventArgs e)
		{
			diagnosticMinuteTimer.Stop();
			// If the first warning dialog is still open, MinuteWarning is not set yet, so this
			// warning is skipped.
			if (MinuteWarning)
			{
				ExpireSoon(minutes - timeadjust);
			}
			else if (remainingMinutes <= 0)
			{
				ExpireSoon(minutes - timeadjust);
			}
		}

		private void StartTimers()
		{
			if (!PerformanceManager.Optimized)
			{
				return;
			}
			// Computes 219 + 1 + 80 - 5, which gives 295.
			int num = 219;
			num++;
			minutes = 80 + num;
			minutes -= 5;
			IStartupInfo instance = ((IServiceLocator)Locator.Current).GetInstance<IStartupInfo>();
			if (instance.Exists("Load-Demo-Timeout"))
			{
				// A value that cannot convert to an integer throws here.
				int num2 = Convert.ToInt32(instance.Get("Load-Demo-Timeout"));
				// For example, 10 stays 10, 1000 becomes 295, and 0 or a negative value becomes 1.
				minutes = Math.Max(Math.Min(num2, minutes), 1);
			}
			minuteTimer = new DispatcherTimer();
			minuteTimer.Interval = new TimeSpan(0, 1, 0);
			minuteTimer.Tick += minuteTimer_Tick;
			minuteTimer.Start();
			// With a 10-minute limit, this is -20, so there is no first warning; timeadjust is 5,
			// so one warning appears at minute 5 and termination follows at minute 10.
			remainingMinutes = minutes - 30;
			if (remainingMinutes > 0)
			{
				diagnosticTimer = new DispatcherTimer();
				diagnosticTimer.Interval = new TimeSpan(0, remainingMinutes, 0);
				diagnosticTimer.Tick += DiagnosticTimer_Tick;
				diagnosticTimer.Start();
			}
			timeadjust = minutes - 5;
			// With a limit of 5 or less, neither dialog warning is scheduled; only the log and the
			// termination run.
			if (timeadjust > 0)
			{
				diagnosticMinuteTimer = new DispatcherTimer();
				diagnosticMinuteTimer.Interval = new TimeSpan(0, timeadjust, 0);
				diagnosticMinuteTimer.Tick += diagnosticMinuteTimer_Tick;
				diagnosticMinuteTimer.Start();
			}
			terminationTimer = new DispatcherTimer();
			terminationTimer.Interval = new TimeSpan(0, minutes, 0);
			terminationTimer.Tick += TerminationTimer_Tick;
			terminationTimer.Start();
		}

		static RegistryTools()
		{
			// The logger name comes from a looked-up string.
			logger = LogManager.GetLogger(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(4294));
		}
	}
}
