namespace Cognex.VisionView.Platform.PC
{
	using System;
	using System.Windows.Forms;

	using Cognex.Telvaren.Platform;
	using Cognex.Telvaren.UserInterface;
	using Cognex.Telvaren.Framework;
	using Cognex.Telvaren.Controls;
	using Cognex.VisionView.Platform.PC.Properties;
	using Cognex.VisionView.Platform.Services;
	using Cognex.Platform.Properties;
	using Cognex.Platform;
	using Strings = Cognex.Platform.Properties.Strings;

	// System wide presenter for Vision View Core PC Demo
	public class TelvarenVVPCDemoSystemPresenter : TelvarenPCBaseApplicationPresenter
	{
		/// <summary>
		/// The demo length; the closing message reports its Minutes part, so a limit of an hour or
		/// more would show only the leftover minutes.
		/// </summary>
		private readonly TimeSpan DemoTimeLimit = new TimeSpan(0, 45, 0);

		private TimeSpan _demoTimeLeft;
		/// <summary>
		/// Created in the constructor but only started in CreateUI, so no time is counted before
		/// the UI exists.
		/// </summary>
		private Timer _nextCheckTimer;

		public TelvarenVVPCDemoSystemPresenter(
			IEnvironmentService environmentService,
			IPlatformSettingsService platformSettings,
			IDisplayResolutionService displayResolutionService)
			: base(environmentService, platformSettings, displayResolutionService)
		{
			// Time starts full on every launch and is kept only in memory, so a restart gives a
			// fresh 45 minutes.
			_demoTimeLeft = DemoTimeLimit;
			_nextCheckTimer = new Timer();
			_nextCheckTimer.Tick += OnCheckDemo;
		}

		protected override bool GetIsDemoApp()
		{
			// yes this is a demo
			return true;
		}

		protected override bool GetIsLicensed()
		{
			return true;
		}

		protected override bool GetIsDemoActive()
		{
			return _demoTimeLeft.TotalSeconds > 0.0;
		}

		protected override string MainFormCaption
		{
			get
			{
				// Only Minutes and Seconds are shown, so at full time the title reads 45:00 and
				// one tick later 44:59.
				return GetIsDemoActive() ? String.Format(Strings.VVPCVisionviewDemoOnly, _demoTimeLeft.Minutes, _demoTimeLeft.Seconds) : Strings.VVPCVisionviewDemoExpired;
			}
		}

		public override void CreateUI(TelvarenScreenContainer mainScreen)
		{
			// call base
			base.CreateUI(mainScreen);

			// plus update the main form image with demo version
			MainForm.Icon = Resources.VisionView_Demo;

			// Check the demo time once a second
			_nextCheckTimer.Interval = 1000;

			// Start the timer that checks to see if another threshold or lockout has occurred
			_nextCheckTimer.Start();

			// check and set the app demo time and display it on the title of the app
			MainForm.Text = MainFormCaption;
		}

		private void OnCheckDemo(object sender, EventArgs e)
		{
			CheckDemo();
		}

		/// <summary>
		/// Each tick takes exactly one second off, so the count follows ticks rather than wall time
		/// and runs slow if ticks are delayed.
		/// </summary>
		protected virtual void CheckDemo()
		{
			// decrement demo time
			_demoTimeLeft = _demoTimeLeft - new TimeSpan(0, 0, 1);

			// check it demo time is still avail?
			if (!GetIsDemoActive())
			{
				// got past the time limit - kill the demo we are out of here

				// also stop ... so we do not constantly check
				_nextCheckTimer.Stop();

				// check and set the app demo time and display it on the title of the app
				MainForm.Text = MainFormCaption;

				// trun on message box on main screen background to indiacte demonstration is over
				TelvarenMessageBox.Show(MainScreen, String.Format(Strings.TheVisionviewDemoIsClosing, DemoTimeLimit.Minutes),
				Strings.RestartTheApplication, MessageBoxButtons.OK,
				(param0) =>
				{
					// Just exit now
					System.Windows.Forms.Application.Exit();
				});
			}
			else
			{
				// update title with what time is left
				MainForm.Text = MainFormCaption;
			}
		}
	}
}
