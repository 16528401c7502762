/*
 * Lets a user pick a new value for a bound option list by clicking the view. A click passes the
 * enablement check and, when secured, an authorization check. PerformClickAction then hands a copy
 * of the list to the edit service and highlights the view while the edit is open. The completion
 * callback writes the chosen value back only on OK, and on every result it unselects, unhighlights
 * and releases the edit service.
 */
using System;
using System.Drawing;
using System.Reflection;          // required for UIA
using System.Windows.Automation;  // required for UIA
using System.Windows.Automation.Provider; // required for UIA

using Cognex.Telvaren.Core;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.UserInterface.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// Implementation of an editable option list view.
	/// </summary>
	public class TelvarenEditOptionListView : TelvarenEditableTextView
	{
		#region Constructors

		public TelvarenEditOptionListView(ITelvarenNamedItem name)
			: base(name)
		{
            Icon = TelvarenImage.CacheBitmap(Cognex.Telvaren.Properties.Resources.ListBox);
            Click += new EventHandler(View_Click);
        }

		public TelvarenEditOptionListView()
			: this(null)
		{
		}

		#endregion

		#region Event Handling

		/// <summary>
		/// Handle a mouse click.
		/// </summary>
		private void View_Click(object sender, EventArgs e)
		{
			// Nothing happens while disabled or without a content binding, since
			// PerformClickAction reads ContentBinding.Source.
			if (Enabled == false || ContentBinding == null)
				return;

			// A secured view waits for the logon service to grant authorization; without a logon
			// service the click does nothing.
			if (Secured)
			{
				ITelvarenLogonService logonService = GetService(typeof(ITelvarenLogonService)) as ITelvarenLogonService;
				if (logonService != null)
				{
					logonService.RequestAuthorization(
						delegate(bool bGoAhead)
						{
							if (bGoAhead)
								PerformClickAction();
						});
					return;
				}
			}
			else
				PerformClickAction();
		}

		internal void PerformClickAction()
		{
			// A source that is not an editable option list is ignored.
			ITelvarenEditableOptionList editableOptionList = ContentBinding.Source as ITelvarenEditableOptionList;
			if (editableOptionList == null)
				return;

			// The editor changes only this copy, so Cancel leaves the bound list as it was.
			TelvarenEditableOptionList tempCopy = new TelvarenEditableOptionList(editableOptionList);
			if (ActivateEditService(tempCopy) != null)
			{
				Selected = true;
				RequestHighlight(true);

				EditService.BeginEdit(
					tempCopy,
					TelvarenDialogResult.OkButton | TelvarenDialogResult.CancelButton,
					null,
					delegate(TelvarenDialogResult result)
					{
						try
						{
							if (result == TelvarenDialogResult.OkButton)
							{
								try
								{
									// Only OK copies the selection back; a failing assignment is
									// logged and not rethrown.
									editableOptionList.Value = tempCopy.Value;
									OnValueEdited();
								}
								catch (Exception ex)
								{
									TelvarenApplication.LogCriticalException("PerformClickAction", ex);
								}
							}
						}
						finally
						{
							// Runs for every result, so the next click starts with no edit service
							// held.
							Selected = false;
							RequestHighlight(false);
							EditService = null;
						}
					});
			}
		}

		#endregion

		#region UIA Implementation

		/// <summary>
		/// Get UIA provider
		/// </summary>
		public override IRawElementProviderFragment Provider
		{
			get
			{
				// Created from the provider type name on first access, then reused.
				return ProviderFragment ?? (ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenEditOptionListViewProvider"));
			}
		}

        #endregion
    }
}
