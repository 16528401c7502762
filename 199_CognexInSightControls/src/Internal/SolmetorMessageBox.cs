using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using Cognex.Extensions;

namespace Cognex.InSight.Controls.Internal
{
	/// <summary>
	/// Responses remembered with "don't ask again" live only in this static dictionary, so they
	/// last for the process and are shared by every caller.
	/// </summary>
	public static class SolmetorMessageBox
	{
		private static readonly Dictionary<string, SolmetorDialogResult> sSavedResponses;

		static SolmetorMessageBox()
		{
			sSavedResponses = new Dictionary<string, SolmetorDialogResult>();
		}

		public static Form DefaultParentForm {get; set;}

		/// <summary>
		/// Display a message box using WinForm's MessageBoxButtons and
		/// MessageBoxIcon enumerations.
		/// </summary>
		public static DialogResult Show(IWin32Window ownerForm, string message, string caption, 
			MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Converts by enum name, so each WinForms value used must have a member of the same
			// name in the Solmetor enum, and each result must have one in DialogResult.
			SolmetorMessageBoxIcons solmetorIcon = icon.ToString().Parse<SolmetorMessageBoxIcons>();
			SolmetorMessageBoxButtons solmetorButtons = buttons.ToString().Parse<SolmetorMessageBoxButtons>();
			SolmetorDialogResult solmetorResult = Show(ownerForm, message, caption, solmetorButtons, solmetorIcon);
			DialogResult result = solmetorResult.ToString().Parse<DialogResult>();
			return result;
		}

		/// <summary>
		/// Display a message box using WinForm's MessageBoxButtons and
		/// MessageBoxIcon enumerations.
		/// </summary>
		public static DialogResult Show(string message, string caption, 
			MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(null, message, caption, buttons, icon);
		}

		/// <summary>
		/// Display a message box
		/// </summary>
		public static SolmetorDialogResult Show(string message, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon)
		{
			return Show(null, message, caption, buttons, icon, null, null);
		}

		/// <summary>
		/// Display a message box
		/// </summary>
		public static SolmetorDialogResult Show(IWin32Window owner, string message, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon)
		{
			return Show(owner, message, caption, buttons, icon, null, null);
		}

		/// <summary>
		/// Display a message box with an option for the user to permanently 
		/// save their selection and not see this message again.
		/// </summary>
		/// <param name="saveStateMessage">Text for the 'Do not show me again' option</param>
		/// <param name="saveStateId">The unique key to identify this specific message box</param>
		public static SolmetorDialogResult Show(string message, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon, 
			string saveStateMessage, string saveStateId)
		{
			return Show(null, message, caption, buttons, icon, saveStateMessage, saveStateId);
		}

		/// <summary>
		/// Display simple message
		/// </summary>
		public static SolmetorDialogResult Show(string message)
		{
			// The message also serves as the caption.
			return Show(null, message, message);
		}

		/// <summary>
		/// Display simple message with a caption
		/// </summary>
		public static SolmetorDialogResult Show(string message, string caption)
		{
			return Show(null, message, caption);
		}

		public static SolmetorDialogResult Show(IWin32Window owner, string message, string caption)
		{
			return Show(owner, message, caption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
		}


		/// <summary>
		/// Display a message box with an optional owner window that will raise this window on top of it
		/// </summary>
		public static SolmetorDialogResult Show(IWin32Window owner, string message, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon,
			string saveStateMessage, string saveStateId)
		{
			// A null owner falls back to DefaultParentForm, which may itself be null.
			if (owner == null)
			{
				owner = DefaultParentForm;
			}

			Control parentControl = owner as Control;
			// Called from a worker thread, the call is marshalled to the owner's UI thread and
			// blocks until the user answers.
			if (parentControl != null && parentControl.InvokeRequired)
			{
				return (SolmetorDialogResult)parentControl.Invoke(new Func<SolmetorDialogResult>(() => Show(owner, message, caption, buttons, icon, saveStateMessage, saveStateId)));
			}

			return InternalShow(owner, message, caption, buttons, icon, saveStateMessage, saveStateId);
		}

		private static SolmetorDialogResult InternalShow(
			IWin32Window owner,
			string message,
			string caption,
			SolmetorMessageBoxButtons buttons,
			SolmetorMessageBoxIcons icon,
			string saveStateMessage,
			string saveStateId)
		{
			// Turns a literal backslash-n in the text, such as one stored in a resource string,
			// into a real line break.
			message = message.Replace(@"\n", "\n");

			// Remembering is only on when both the option text and the key are given; with either
			// null, nothing is looked up or stored.
			bool saveState = saveStateMessage != null && saveStateId != null;
			if (saveState)
			{
				SolmetorDialogResult? savedResponse = GetSavedResponse(saveStateId);
				// A stored answer is returned at once and no dialog is shown.
				if (savedResponse != null)
				{
					return savedResponse.Value;
				}
			}

			using (var box = new SolmetorMessageBoxDialog
			                 {
				                 ButtonsToDisplay = buttons,
				                 IconType = icon,
				                 Text = caption,
				                 Message = message,
				                 SaveResponseText = saveState ? saveStateMessage : null
			                 })
			{
				box.TopMost = TopMostRequired(owner);
				box.StartPosition = FormStartPosition.CenterParent;

				if (owner != null)
				{
					box.ShowDialog(owner);
				}
				else
				{
					box.ShowDialog();
				}

				// The answer is kept only when the user ticked the save option.
				if (saveState && (box.ShouldSaveState))
				{
					StoreSavedResponse(saveStateId, box.Result);
				}

				return box.Result;
			}
		}

		#region Saving Responses

		/// <summary>
		/// Was a response stored in memory for the corresponding saveStateId?
		/// </summary>
		public static SolmetorDialogResult? GetSavedResponse(string saveStateId)
		{
			SolmetorDialogResult response;
			// A null saveStateId throws here from the dictionary.
			if (sSavedResponses.TryGetValue(saveStateId, out response))
			{
				return response;
			}

			return null;
		}

		/// <summary>
		/// Store the response for a specific saveStateId, or clear it when the response is null.
		/// </summary>
		public static void StoreSavedResponse(string saveStateId, SolmetorDialogResult? response)
		{
			// A null response removes the key, so the next call shows the dialog again.
			if (response == null)
			{
				// remove this message from our list, so we ask again next time
				sSavedResponses.Remove(saveStateId);
			}
			else
			{
				// store this message along with its corresponding actions.
				sSavedResponses[saveStateId] = response.Value;
			}
		}

		/// <summary>
		/// Clears all our stored memory from previous user actions.
		/// </summary>
		/// <remarks>This should be done on startup of the application.</remarks>
		public static void ResetAllSavedResponses()
		{
			sSavedResponses.Clear();
		}

		/// <summary>
		/// Clear our memory of a message in relation to a specific saveStateId.
		/// </summary>
		/// <remarks>The next time this saveStateId is issued we will ask user for input again.</remarks>
		public static void ResetSavedResponse(string saveStateId)
		{
			StoreSavedResponse(saveStateId, null);
		}

		#endregion

		/// <summary>
		/// Determine if we should show the message box as top-most window.
		/// </summary>
		/// <param name="owner">Owner of the current messagebox</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static bool TopMostRequired(IWin32Window owner)
		{
			// With an owner the dialog stays above it, so TopMost is not needed.
			if (owner != null)
			{
				return false;
			}

			// With no owner, TopMost is set only when no open form belongs to the calling thread;
			// an empty OpenForms list also gives true.
			foreach (var openForm in Application.OpenForms.OfType<Form>())
			{
				if (!openForm.InvokeRequired)
				{
					return false;
				}
			}

			return true;
		}
	}
}
