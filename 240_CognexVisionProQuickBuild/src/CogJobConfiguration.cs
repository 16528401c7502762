/*
 * Edits a job's settings in a dialog and manages its script. The constructor copies the job's
 * values into the controls and subscribes to its Running and Stopped events. CopyAll writes the
 * controls back to whatever job it is given, and no method of this form calls it. Script edits
 * take another path: EditExistingScript stores the edited script in mJob.JobScript at once,
 * whether or not the dialog later closes with OK. While the job runs, OK and the script button are
 * disabled. FormClosing undoes the event subscriptions and releases mJob.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro;
using System.Reflection;

namespace Cognex.VisionPro.QuickBuild
{
	public partial class CogJobConfiguration : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only in the constructor and cleared in FormClosing, so EditExistingScript must run
		/// before the form closes.
		/// </summary>
		private CogJob mJob;
		/// <summary>
		/// Holds the last language menu shown, so it can be disposed before it is replaced and
		/// again in Dispose.
		/// </summary>
		private ContextMenu mScriptMenu;

		/// <summary>
		/// The range limits set in InitializeComponent apply here: setting a NumericUpDown Value
		/// outside its Minimum and Maximum throws ArgumentOutOfRangeException. For example, an
		/// ImageQueueCapacity of 300 exceeds numImage's maximum of 256, and a StartCount of 20
		/// exceeds numPreQueue's maximum of 16.
		/// </summary>
		public CogJobConfiguration(bool ToolTips, CogJob job)
		{
			InitializeComponent();

			if (job == null)
				throw (new ArgumentNullException("CogJob"));

			mJob = job;
			numImage.Value = job.ImageQueueCapacity;
			// Only the radio button matching StartMode is checked; for any other mode value, none
			// of the three ends up checked.
			radAfterResults.Checked = job.StartMode == CogJobStartModeConstants.AfterInspectionsComplete;
			radPreQueue.Checked = job.StartMode == CogJobStartModeConstants.PreQueued;
			radCustomRate.Checked = job.StartMode == CogJobStartModeConstants.CustomRate;
			numStartsPerSecond.Value = job.StartTriggerRate;
			// This must follow the radio assignments because it reads radCustomRate.Checked.
			checkAutoRateControls();

			numPreQueue.Value = job.StartCount;
			chkNormalRunMode.Checked =
				(job.RunMode == CogJobRunModeConstants.Normal);

			showToolTips(ToolTips);
			localizeGUI();
			// The caption is set after localizeGUI, so the job name is appended to the localized
			// title.
			Text =
				CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkTbbJobConfiguration") +
				" - " + job.Name;
			// These two captions are localized here rather than in localizeGUI.
			radPreQueue.Text = CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradPreQueueGUI");
			radAfterResults.Text = CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradAfterResultsGUI");

			// A null mScript makes the script button offer a language menu instead of opening the
			// editor.
			if (job.JobScript != null)
				mScript = new CogScriptSupport(job.JobScript);
			else
				mScript = null;

			//Support to run only a set number of acquisitions in the job config
			//No check mark next to "Limit Number of Acquisitions"
			if (job.RunCountEnable == true)
			{
				// Setting Checked raises chkAcqLimit_CheckedChanged only when the value changes,
				// so Enabled is also set explicitly in both branches.
				chkAcqLimit.Checked = true;
				nudAcqCount.Enabled = true;
				nudAcqCount.Value = job.RunCount;
			}
			else
			{
				chkAcqLimit.Checked = false;
				nudAcqCount.Enabled = false;
				nudAcqCount.Value = job.RunCount;
			}

			//Support to disable UI elements (controls) in job config when CogJob is running/stopped.
			job.Running += new Cognex.VisionPro.QuickBuild.CogJob.CogJobRunningEventHandler(Job_Running);
			// These subscriptions are removed again in CogJobConfiguration_FormClosing.
			job.Stopped += new Cognex.VisionPro.QuickBuild.CogJob.CogJobStoppedEventHandler(Job_Stopped);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(CogJobConfiguration_FormClosing);
		}

		void CogJobConfiguration_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A new delegate for the same instance and method compares equal, so this removes the
			// handler that was added in the constructor.
			mJob.Running -= new Cognex.VisionPro.QuickBuild.CogJob.CogJobRunningEventHandler(Job_Running);
			mJob.Stopped -= new Cognex.VisionPro.QuickBuild.CogJob.CogJobStoppedEventHandler(Job_Stopped);
			this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(CogJobConfiguration_FormClosing);
			mJob = null;
			return;
		}

		/// <summary>
		/// The job can raise this event on a thread other than the UI thread. Invoke runs the
		/// change on the control's thread and blocks the caller until it finishes. Cancel stays
		/// enabled.
		/// </summary>
		void Job_Running(object sender, Cognex.VisionPro.QuickBuild.CogJobActionEventArgs e)
		{
			if (this.btnScript.InvokeRequired)
				this.btnScript.Invoke((MethodInvoker)delegate { btnScript.Enabled = false; });
			else
				btnScript.Enabled = false;

			if (this.btnOK.InvokeRequired)
				this.btnOK.Invoke((MethodInvoker)delegate { btnOK.Enabled = false; });
			else
				btnOK.Enabled = false;
		}

		/// <summary>
		/// This mirrors Job_Running and re-enables the same two buttons.
		/// </summary>
		void Job_Stopped(object sender, Cognex.VisionPro.QuickBuild.CogJobActionEventArgs e)
		{
			if (this.btnScript.InvokeRequired)
				this.btnScript.Invoke((MethodInvoker)delegate { btnScript.Enabled = true; });
			else
				btnScript.Enabled = true;

			if (this.btnOK.InvokeRequired)
				this.btnOK.Invoke((MethodInvoker)delegate { btnOK.Enabled = true; });
			else
				btnOK.Enabled = true;
		}

		/// <summary>
		/// Builds a fresh script from a template and a reference list, with framework assemblies
		/// taken from the GAC and VisionPro assemblies from the application directory. Any language
		/// other than VisualBasic gets the C# template. The job itself is not changed here.
		/// </summary>
		public void CreateNewScript(CogScriptLanguageConstants lang)
		{
			ArrayList extraAssemblies = new ArrayList();
			extraAssemblies.Add(new CogReferencedAssembly(
				"mscorlib.dll", null, CogReferencedAssemblyPathConstants.Gac));
			extraAssemblies.Add(new CogReferencedAssembly(
				"System.dll", null, CogReferencedAssemblyPathConstants.Gac));
			extraAssemblies.Add(new CogReferencedAssembly(
				"System.Windows.Forms.dll", null, CogReferencedAssemblyPathConstants.Gac));
			extraAssemblies.Add(new CogReferencedAssembly(
				"Cognex.VisionPro.dll", null, CogReferencedAssemblyPathConstants.AppDir));
            extraAssemblies.Add(new CogReferencedAssembly(
                "Cognex.VisionPro3D.Core.dll", null, CogReferencedAssemblyPathConstants.AppDir));
            extraAssemblies.Add(new CogReferencedAssembly(
				"Cognex.VisionPro.Core.dll", null, CogReferencedAssemblyPathConstants.AppDir));
			extraAssemblies.Add(new CogReferencedAssembly(
				"Cognex.VisionPro.Interop.Core.dll", null, CogReferencedAssemblyPathConstants.AppDir));
            extraAssemblies.Add(new CogReferencedAssembly(
                "Cognex.VisionPro.CorePlus.dll", null, CogReferencedAssemblyPathConstants.AppDir));
            extraAssemblies.Add(new CogReferencedAssembly(
				"Cognex.VisionPro.QuickBuild.Core.dll", null, CogReferencedAssemblyPathConstants.AppDir));

			mScript = new CogScriptSupport(lang ==
				CogScriptLanguageConstants.VisualBasic ? _defaultScriptVB : _defaultScriptCSharp, extraAssemblies, lang);
		}

		public void EditExistingScript()
		{
			// Derives the editor's assembly name from this one by swapping the name part, which
			// keeps the version, culture and key. For example,
			// "Cognex.VisionPro.QuickBuild.Controls, Version=…" becomes
			// "Cognex.VisionPro.Controls, Version=…".
			string name = this.GetType().Assembly.FullName;
			name = name.Replace("Cognex.VisionPro.QuickBuild.Controls", "Cognex.VisionPro.Controls");
			Type t = Type.GetType("Cognex.VisionPro.Implementation.CogScriptEditorV2," + name);
			// The editor is constructed with the script support object and this form's Name.
			Form f = Activator.CreateInstance(t, mScript, this.Name) as Form;
			f.ShowDialog();
			f.Dispose();
			// An empty source after editing means the user removed the script, so the job's script
			// is cleared too. This method requires a non-null mScript.
			if (mScript.Source == "")
				mScript = null;
			mJob.JobScript = mScript;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
					components.Dispose();
				if (mScriptMenu != null)
					mScriptMenu.Dispose();
			}

			base.Dispose (disposing);
		}

		/// <summary>
		/// StartTriggerRate is written only in custom-rate mode, while StartCount is written in
		/// every mode. If no start-mode button is checked, StartMode keeps its old value.
		/// </summary>
		public void CopyAll(CogJob job)
		{
			job.ImageQueueCapacity = Convert.ToInt32(numImage.Value);
			if (radAfterResults.Checked)
				job.StartMode = CogJobStartModeConstants.AfterInspectionsComplete;
			else if (radCustomRate.Checked)
			{
				job.StartMode = CogJobStartModeConstants.CustomRate;
				job.StartTriggerRate = Convert.ToInt32(numStartsPerSecond.Value);
			}
			else if (radPreQueue.Checked)
				job.StartMode = CogJobStartModeConstants.PreQueued;                
 
			job.StartCount = Convert.ToInt32(numPreQueue.Value);

			// An unchecked box means Continuous.
			if (chkNormalRunMode.Checked)
				job.RunMode = CogJobRunModeConstants.Normal;
			else
				job.RunMode = CogJobRunModeConstants.Continuous;

            //Support to run only a set number of acquisitions in the job config
            //No check mark next to "Limit Number of Acquisitions."
            if (chkAcqLimit.Checked == true)
            {
                job.RunCountEnable = true;
                job.RunCount = Convert.ToInt32(nudAcqCount.Value);
            }
            else
            {
                // When the limit is off, RunCount is still stored by the next line, so the count
                // is kept for when the limit is turned on again.
                job.RunCountEnable = false;
            }
            job.RunCount = Convert.ToInt32(nudAcqCount.Value);
        }

		/// <summary>
		/// Puts the tooltip on every child control of ct rather than on ct itself, so it appears
		/// over the inner parts of a NumericUpDown.
		/// </summary>
		private void showNumberBoxToolTips(Control ct, string text)
		{
			foreach (Control c in ct.Controls)
			{
				toolTip1.SetToolTip(c, text);
			}
		}

		/// <summary>
		/// With show false, every tip is set to empty text, so no tooltip appears. The
		/// acquisition-count controls get no tooltip in either case.
		/// </summary>
		private void showToolTips(bool show)
		{
			toolTip1.SetToolTip(chkNormalRunMode, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkChkNormalRunMode") : "");
			showNumberBoxToolTips(numImage, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkNumImage") : "");
			toolTip1.SetToolTip(lblImage, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLblImage") : "");
			toolTip1.SetToolTip(radPreQueue, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkRadPreQueue") : "");
			toolTip1.SetToolTip(radAfterResults, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkRadAfterResults") : "");
			toolTip1.SetToolTip(lblStartInterval, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLblStartInterval") : "");
			toolTip1.SetToolTip(radCustomRate, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkRadCustomRate") : "");
			showNumberBoxToolTips(numStartsPerSecond, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkNumStartsPerSecond") : "");
			toolTip1.SetToolTip(lblUnit, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLblUnit") : "");	
			toolTip1.SetToolTip(lblStartsPreQueue, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLblStartsPreQueue") : "");
			showNumberBoxToolTips(numPreQueue, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkNumPreQueue") : "");
			toolTip1.SetToolTip(btnOK, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBtnOK") : "");
			toolTip1.SetToolTip(btnCancel, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBtnCancel") : "");
			toolTip1.SetToolTip(btnScript, show
				? CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBtnScript") : "");
		}

		/// <summary>
		/// Replaces the captions loaded from the designer resources with strings from
		/// CogResourceKeys.
		/// </summary>
		private void localizeGUI()
		{
			chkNormalRunMode.Text =
				CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkchkNormalRunModeGUI");
			lblImage.Text =
				CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RklblImageGUI");
			groupBoxStartMode.Text =
				CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkgroupBoxStartModeGUI");
			radCustomRate.Text =
				CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkradCustomRateGUI");
			lblStartInterval.Text =
				CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RklblStartIntervalGUI");
			lblUnit.Text =
				CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RklblUnitGUI");
			lblStartsPreQueue.Text =
				CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RklblStartsPreQueueGUI");
			btnOK.Text =
				CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkbtnOKGUI");
			btnCancel.Text =
				CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkbtnCancelGUI");
			btnScript.Text =
				CogLocalizer.GetString(
				typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkBtnScriptGUI");
            grpAcqCount.Text =
                CogLocalizer.GetString(
                typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkgrpAcqCountGUI");
            chkAcqLimit.Text =
                CogLocalizer.GetString(
                typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkchkAcqLimitGUI");
        }

		/// <summary>
		/// A chained assignment makes all three rate controls follow radCustomRate.Checked
		/// together.
		/// </summary>
		private void checkAutoRateControls()
		{
			lblStartInterval.Enabled =
			lblUnit.Enabled =
			numStartsPerSecond.Enabled = radCustomRate.Checked;
		}


		private void radCustomRate_CheckedChanged(object sender, System.EventArgs e)
		{
			checkAutoRateControls();
		}

		/// <summary>
		/// A new menu is built on each click, and the previous one is disposed. It opens just below
		/// the button at (0, Height), and choosing a language first creates a script, then opens
		/// the editor.
		/// </summary>
		private void btnScript_Click(object sender, System.EventArgs e)
		{
			if (mScript == null)
			{
				MenuItem miCSharp = new MenuItem(CogLocalizer.GetString(
					typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkCsScript"));
				MenuItem miVB = new MenuItem(CogLocalizer.GetString(
					typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkVBScript"));
				MenuItem[] mi = new MenuItem[] {miCSharp, miVB};

				if (mScriptMenu != null)
					mScriptMenu.Dispose();
				ContextMenu cm = new ContextMenu(mi);
				mScriptMenu = cm;
				miCSharp.Click += new EventHandler(miCSharp_Click);
				miVB.Click += new EventHandler(miVB_Click);
				cm.Show(btnScript, new Point(0, btnScript.Height));
			}
			else
				EditExistingScript();
		}

		private void miCSharp_Click(object sender, System.EventArgs e)
		{
			CreateNewScript(CogScriptLanguageConstants.CSharp);
			EditExistingScript();
		}

		private void miVB_Click(object sender, System.EventArgs e)
		{
			CreateNewScript(CogScriptLanguageConstants.VisualBasic);
			EditExistingScript();
		}

        /// <summary>
        /// The count box is editable only while the limit box is checked.
        /// </summary>
        private void chkAcqLimit_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAcqLimit.Checked)
            {
                nudAcqCount.Enabled = true;
            }
            else
            {
                nudAcqCount.Enabled = false;
            }
        }
        
    } //Class closing
} //namespace closing
