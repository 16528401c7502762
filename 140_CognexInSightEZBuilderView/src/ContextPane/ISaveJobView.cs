/*
 * Contract the save-job presenter drives. It raises change events for the startup job,
 * startup-online and visibility, exposes the properties the presenter reads and sets, offers a
 * bulk SetStartupJobData fill, and provides InvokeRequired/Invoke so callers on other threads can
 * marshal onto the view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
	interface ISaveJobView
	{
		event EventHandler SetAsStartupJobCheckChanged;
		event EventHandler SetStartupOnlineCheckChanged;
		event EventHandler StartupJobChanged;
		event EventHandler VisibleChanged;

		bool StartupOnline { get; set; }
		bool StartupOptionsEnabled { set; }
		ReadOnlyCollection<string> JobList { get; }
		string StartupJob { get; set; }
		bool Visible { get; }

		void SetStartupJobData(IList<string> jobs, string startupJob, string startupJobText, bool startupOnline);
		bool InvokeRequired { get; }
		object Invoke(Delegate method, params object[] args);
	}
}
