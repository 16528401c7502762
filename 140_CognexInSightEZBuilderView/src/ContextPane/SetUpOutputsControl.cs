using System;
using System.ComponentModel;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Controls;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
	/// <summary>
	/// This is just a wrapper around the BaseSetUpOutputsControl
	/// </summary>
	public partial class SetUpOutputsControl : System.Windows.Forms.UserControl, IEasyBuilderStateControl, ISetUpOutputsControl
	{
		/// <summary>
		/// Default help topic; the designer sets the same topic on baseSetUpOutputsControl1, so a
		/// change here leaves the two out of step.
		/// </summary>
		private string mDynamicHelpTopic = @"Outputs_Home.htm";

		/// <summary>
		/// Gets or sets the help file topic for this control
		/// </summary>
		/// <value>A valid <c>HTML</c> help file topic</value>
		[Browsable(false)]
		public string DynamicHelpTopic
		{
			get { return mDynamicHelpTopic; }
			set { mDynamicHelpTopic = value; }
		}

		/// <summary>
		/// Not used.
		/// </summary>
		/// <value>not used.</value>
		public Cognex.Explorer.ISolmetorExplorer Explorer
		{
			// Always returns null and ignores assignments, so callers must tolerate a null
			// explorer from this pane.
			get { return null; }
			set { }
		}

		/// <summary>
		/// Not used.
		/// </summary>
		/// <value>not used.</value>
		public FilmstripControl FilmstripControl
		{
			get { return null; }
			set { }
		}

		/// <summary>
		/// Not used.
		/// </summary>
		/// <value>not used.</value>
		public Cognex.InSight.Controls.SolmetorAction EditToolAction
		{
			get { return null; }
			set { }
		}

		#region Events

		/// <summary>
		/// Not Used
		/// </summary>
		public event EventHandler ToolChanged
		{
			// Handlers are discarded, so subscribers to ToolChanged are never called; use
			// SelectedToolChanged for tool changes.
			add { }
			remove { }
		}
		#endregion
		public bool SelectedToolGraphicsOnly
		{
			get { return baseSetUpOutputsControl1.SelectedToolGraphicsOnly; }
			set { baseSetUpOutputsControl1.SelectedToolGraphicsOnly = value; }
		}

		public bool ShowImmediateFeedback
		{
			get { return baseSetUpOutputsControl1.ShowImmediateFeedback; }
			set { baseSetUpOutputsControl1.ShowImmediateFeedback = value; }
		}

		/// <summary>
		/// Only forwards to the inner control; this wrapper holds no state of its own to
		/// initialize.
		/// </summary>
		public void Init()
		{
			baseSetUpOutputsControl1.Init();
		}
	}
}
