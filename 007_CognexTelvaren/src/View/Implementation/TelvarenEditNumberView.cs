/*
 * Lets a user edit a bound numeric value by clicking the view. The click handler checks enablement
 * and, for secured views, authorization. PerformClickAction then gives the edit service a
 * temporary number and writes it to the bound source only for an accepting result. Selection,
 * highlight and the EditService field are set when editing starts and reset in the completion
 * callback. The UIA provider is built once and reused.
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
	/// Implementation of an editable number view.
	/// </summary>
	public class TelvarenEditNumberView : TelvarenEditableTextView
	{
		#region Constructors

		/// <summary>
		/// Sets the icon and subscribes the click handler, so an instance from either constructor,
		/// including the parameterless one with a null name, opens the editor on click.
		/// </summary>
		public TelvarenEditNumberView(ITelvarenNamedItem name)
			: base(name)
		{
            Icon = TelvarenImage.CacheBitmap(Cognex.Telvaren.Properties.Resources.EditNum);
            Click += new EventHandler(View_Click);
        }

		public TelvarenEditNumberView()
			: this(null)
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Get/Set the text to display.
		/// </summary>
		/// <remarks>The edit number view ignores attempts to set the text.</remarks>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			// Assignments are discarded, while reads still come from the base view, so callers
			// cannot overwrite the displayed text through this property.
			set
			{
				// do nothing
			}
		}

		#endregion

		#region Event Handling

		/// <summary>
		/// Handle a mouse click.
		/// </summary>
		private void View_Click(object sender, EventArgs e)
		{
			if (Enabled == false || ContentBinding == null)
				return;

			// A secured view defers the edit until the logon service grants authorization; if no
			// logon service is found, the click does nothing.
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
			ITelvarenEditableNumber editableNumber = ContentBinding.Source as ITelvarenEditableNumber;
			if (editableNumber == null)
				return;

			// Edits go to this copy, so the bound source is untouched until confirmed; for
			// example, DecimalPlaces 2 selects Variable format and 0 selects General.
			TelvarenEditableNumber tempCopy = new TelvarenEditableNumber(editableNumber, editableNumber.Value, editableNumber.DefaultValue, editableNumber.Prompt, editableNumber.Minimum, editableNumber.Maximum, editableNumber.StepSize,
				editableNumber.DecimalPlaces > 0 ? TelvarenFormatStyle.Variable : TelvarenFormatStyle.General);
			// EditService is only used after activation returns non-null.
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
							// Either OK or a result whose integer value is 2048 writes the copy
							// back, with the value narrowed to float.
							if (result == TelvarenDialogResult.OkButton || (int)result == 2048)
							{
								try
								{
									editableNumber.SetValue((float)tempCopy.Value);
									OnValueEdited();
								}
								catch (Exception ex)
								{
									// Failures are logged rather than rethrown, so the finally
									// block still resets the view.
									TelvarenApplication.LogCriticalException("PerformClickAction", ex);
								}
							}
						}
						finally
						{
							// Only a 2048 result keeps the view selected, highlighted and holding
							// its edit service; any other result clears all three.
							bool isEditing = (int)result == 2048;
							Selected = isEditing;
							RequestHighlight(isEditing);
							if (!isEditing)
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
				// Built on first access from the provider type name, then cached in
				// ProviderFragment.
				return ProviderFragment ?? (ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenEditNumberViewProvider"));
			}
		}

        #endregion
    }
}
