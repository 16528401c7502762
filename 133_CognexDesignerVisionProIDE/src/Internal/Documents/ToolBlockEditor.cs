/*
 * Hosts an embedded VisionPro tool block edit control inside a document editor whose subject is a
 * VisionProToolBlock job. When the subject changes, ActiveJob takes the new job and subscribes to
 * its JobChanged event, so the control's Subject keeps following the job's current tool block.
 * Toolbar buttons run, import and export the job, edit scripts and tags, and manage password
 * protection. On close, the job is detached before the control and its host are disposed.
 */
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolBlock;
using Microsoft.Win32;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
	/// <summary>
	/// Interaction logic for ToolBlockEditor.xaml
	/// </summary>
	[Cognex.Designer.Core.DisplayName("ToolBlockEditor")]
	internal partial class ToolBlockEditor : DocumentEditor
	{
		/// <summary>
		/// The password, script and tag handlers refresh this from the current tool block before
		/// they act, and setting it raises a property change notification.
		/// </summary>
		private bool m_IsPasswordProtected;

		private VisionProToolBlock m_Job;

		/// <summary>
		/// This is null before the control is created and again after OnClose, and OnClose and
		/// OnSubjectChanged both check for that.
		/// </summary>
		private CogToolBlockEditV2 CogToolBlockEditV2;

		/// <summary>
		/// Set by AttachButtonHandlers so that repeated calls subscribe each Click handler at most
		/// once.
		/// </summary>
		private bool m_ButtonHandlersAttached;

		/// <summary>
		/// Gets or sets a value indicating whether this instance is password protected.
		/// </summary>
		public bool IsPasswordProtected
		{
			get
			{
				return m_IsPasswordProtected;
			}
			set
			{
				m_IsPasswordProtected = value;
				RaisePropertyChanged(nameof(IsPasswordProtected));
			}
		}

		private VisionProToolBlock ActiveJob
		{
			get
			{
				return m_Job;
			}
			// Synchronized locks the instance so that the unsubscribe, assign and subscribe steps
			// run together, and the old job is unhooked first so it can no longer push its tool
			// block into the control.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				if (m_Job != null)
				{
					m_Job.JobChanged -= JobChanged;
				}

				m_Job = value;

				// A null job just clears the field without subscribing to anything.
				if (m_Job == null)
				{
					return;
				}

				m_Job.JobChanged += JobChanged;
			}
		}

		/// <summary>
		/// The event that occurs when the editor is closing
		/// </summary>
		protected override void OnClose()
		{
			// If the control was never created, only the base close runs.
			if (CogToolBlockEditV2 == null)
			{
				base.OnClose();
				return;
			}

			// ActiveJob is cleared first to unhook JobChanged, so no event can reach the control
			// while it is being disposed, and its Subject is released before Dispose.
			ActiveJob = null;
			CogToolBlockEditV2.Subject = null;
			CogToolBlockEditV2.Dispose();
			CogToolBlockEditV2 = null;
			WfHost.Dispose();
			WfHost = null;
			base.OnClose();
		}

		/// <summary>
		/// The event that occurs when the document's subject (<see cref="DocumentEditor.Subject"/>) property has changed.
		/// </summary>
		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();

			// Without the control, ActiveJob is left unchanged as well.
			if (CogToolBlockEditV2 == null)
			{
				return;
			}

			if (Subject != null)
			{
				ActiveJob = (VisionProToolBlock)Subject;
				CogToolBlockEditV2.Subject = ActiveJob.CurrentToolBlock;
			}
			else
			{
				ActiveJob = null;
				CogToolBlockEditV2.Subject = null;
			}
		}

		private void AttachButtonHandlers()
		{
			if (m_ButtonHandlersAttached)
			{
				return;
			}

			m_ButtonHandlersAttached = true;
			BtnRun.Click += BtnRun_Click;
			BtnImport.Click += BtnImport_Click;
			BtnExport.Click += BtnExport_Click;
			BtnEditScript.Click += BtnEditScript_Click;
			BtnEditTags.Click += BtnEditTags_Click;
			BtnPassword.Click += BtnPassword_Click;
		}

		private void BtnPassword_Click(object sender, RoutedEventArgs e)
		{
			// A protected block gets the UnprotectWindow. Otherwise the protection form opens so a
			// password can be set on it.
			IsPasswordProtected = CogGuiProtectUtils.IsProtected(ActiveJob.CurrentToolBlock);

			if (IsPasswordProtected)
			{
				var win = new UnprotectWindow
				{
					ToolBlock = (CogToolBlock)ActiveJob.CurrentToolBlock
				};
				win.ShowCenteredDialog();
				return;
			}

			// The using block disposes the WinForms form once its modal dialog closes.
			using (var passwordForm = new CogGuiProtectForm())
			{
				passwordForm.SetSubject(ActiveJob.CurrentToolBlock);
				passwordForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				passwordForm.ShowDialog();
			}
		}

		private void BtnEditScript_Click(object sender, RoutedEventArgs e)
		{
			IsPasswordProtected = CogGuiProtectUtils.IsProtected(ActiveJob.CurrentToolBlock);

			if (IsPasswordProtected)
			{
				return;
			}
			var userTool = (CogUserTool)ActiveJob.CurrentToolBlock;
			// With no script yet, the menu opens below the button so the user can pick a script
			// through btnEditCS_Click or btnEditVB_Click. Otherwise the menu is hidden and the
			// existing script opens.
			if (userTool.Script == null)
			{
				ScriptMenu.Visibility = Visibility.Visible;
				ScriptMenu.PlacementTarget = BtnEditScript;
				ScriptMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
				ScriptMenu.IsOpen = true;
			}
			else
			{
				ScriptMenu.Visibility = Visibility.Hidden;
				userTool.EditExistingScript();
			}
		}

		private void JobChanged(object sender, EventArgs e)
		{
			// Keeps the control showing the job's current tool block whenever the subscribed job
			// reports a change.
			CogToolBlockEditV2.Subject = ActiveJob.CurrentToolBlock;
		}

		private void BtnEditTags_Click(object sender, RoutedEventArgs e)
		{
			IsPasswordProtected = CogGuiProtectUtils.IsProtected(ActiveJob.CurrentToolBlock);

			if (IsPasswordProtected)
			{
				return;
			}

			var win = new VisionProTagManager();
			win.Subject = ActiveJob;
			win.ShowCenteredDialog();

			// Runs after the modal dialog returns, so the tag manager no longer refers to the job.
			win.Subject = null;
		}

		private void BtnExport_Click(object sender, RoutedEventArgs e)
		{
			// Exceptions from the dialog or from the export are caught and shown in a message box
			// with their message.
			var dialog = new SaveFileDialog { Filter = CogJobManagerEditorResources.VisionProFileFilter };
			try
			{
				var result = dialog.ShowDialog();
				if (result == true)
				{
					ActiveJob.ExportVpp(dialog.FileName);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format(Resources.ErrorExportingToolblock0, ex.Message));
			}
		}

		private void BtnImport_Click(object sender, RoutedEventArgs e)
		{
			var dialog = new OpenFileDialog { Filter = CogJobManagerEditorResources.VisionProFileFilter, Multiselect = false };
			try
			{
				var result = dialog.ShowDialog();
				if (result == true)
				{
					// The as cast yields null for any object that is not a CogToolBlock, and the
					// exception then reaches the same error message box.
					var importedTool = CogSerializer.LoadObjectFromFile((string)dialog.FileName) as CogToolBlock;

					if (importedTool == null)
					{
						throw new NotSupportedException("The selected imported object is not a toolblock.");
					}

					// Cancel stops the import and leaves the job untouched. Yes turns garbage
					// collection off before loading. No loads the block unchanged.
					if (importedTool.GarbageCollectionEnabled)
					{
						var result2 = MessageBoxHelper.ShowQuestion(
							Resources.TheToolBlockHasGarbageCollectionEnabledItIs,
							Resources.ApplyRecommendedChanges,
							MessageBoxButton.YesNoCancel);

						if (result2 == MessageBoxResult.Cancel)
						{
							return;
						}

						if (result2 == MessageBoxResult.Yes)
						{
							importedTool.GarbageCollectionEnabled = false;
						}
					}

					ActiveJob.Load(importedTool);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format(Resources.ErrorImportingToolblock0, ex.Message));
			}
		}

		/// <summary>
		/// Executes the job as a Block and, unlike the edit handlers, does not check password
		/// protection first.
		/// </summary>
		private void BtnRun_Click(object sender, RoutedEventArgs e)
		{
			((Block)ActiveJob).Execute();
		}

		private void btnEditCS_Click(object sender, RoutedEventArgs e)
		{
			IsPasswordProtected = CogGuiProtectUtils.IsProtected(ActiveJob.CurrentToolBlock);

			if (IsPasswordProtected)
			{
				return;
			}

			// The menu is hidden before a new script is created and opened in the script editor.
			ScriptMenu.Visibility = System.Windows.Visibility.Hidden;
			((CogUserTool)ActiveJob.CurrentToolBlock).CreateNewScript(CogScriptLanguageConstants.CSharp);
			((CogUserTool)ActiveJob.CurrentToolBlock).EditExistingScript();
		}

		private void btnEditVB_Click(object sender, RoutedEventArgs e)
		{
			IsPasswordProtected = CogGuiProtectUtils.IsProtected(ActiveJob.CurrentToolBlock);

			if (IsPasswordProtected)
			{
				return;
			}

			ScriptMenu.Visibility = System.Windows.Visibility.Hidden;
			// Creates a new before-run script through the tool block's own call, then opens it for
			// editing.
			ActiveJob.CurrentToolBlock.CreateNewScript(CogScriptLanguageConstants.CSharp, CogToolBlockScriptTypeConstants.ScriptBeforeRun);
			((CogUserTool)ActiveJob.CurrentToolBlock).EditExistingScript();
		}
	}
}
