/*
 * Shows a modal form that lists the given bad configurations and asks the user to pick one of the
 * supported types. ShowError joins the bad entries into the label text, fills the combo box with
 * each supported type's readable name, and preselects the default. It then shows the form and maps
 * the chosen text back to its item by name. Any dialog result other than OK gives
 * EnumerationItem.Invalid.
 */
using System.Collections;
using System.Windows.Forms;
using System.Text;

using Cognex.InSight.WaferID.WaferIDControl.Resources;
using Cognex.InSight.WaferID.WaferIDControl.Utility;

namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
	// The wafer control's own strings, not Cognex.InSight.Strings of the enclosing namespace.
	using Strings = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings;

	/// <summary>
	/// Summary description for InvalidConfigMarkTypeFormController.
	/// </summary>
	public class InvalidConfigMarkTypeFormController
	{
		private readonly InvalidConfigMarkTypeForm gui;

		public InvalidConfigMarkTypeFormController( InvalidConfigMarkTypeForm gui )
		{
			this.gui = gui;
		}

		public EnumerationItem ShowError( IWin32Window parent, ArrayList badConfigs, ArrayList supportedTypes, EnumerationItem defaultType )
		{
			string configs = MakeList( badConfigs );
			gui.MessageLabel.Text = Strings.IncorrectCodeTypeText( configs );

			// add the items
			foreach ( EnumerationItem item in supportedTypes )
			{
				// Items are appended to whatever the combo already holds, and only names are
				// stored, so the result must later be found again by name.
				gui.MarkComboBox.Items.Add( item.HumanReadableName );
			}

			SetComboBoxSelection( gui.MarkComboBox, defaultType );
			
			if ( gui.ShowDialog( parent ) != DialogResult.OK )
			{
				return EnumerationItem.Invalid;
			}
			
			return GetComboBoxSelection( gui.MarkComboBox, supportedTypes );
		}

		#region Static methods

		protected static void SetComboBoxSelection( ComboBox comboBox, EnumerationItem item )
		{
			// Invalid means there is no default, so the current selection is kept; a name with no
			// match also leaves it unchanged.
			if ( item == EnumerationItem.Invalid )
			{
				return;
			}

			for ( int i=0; i < comboBox.Items.Count; i++ )
			{
				// The test compares display text, so the first item with an equal name wins.
				if ( comboBox.Items[i].ToString() == item.HumanReadableName )
				{
					comboBox.SelectedIndex = i;
					return;
				}
			}
		}

		private static EnumerationItem GetComboBoxSelection( ComboBox comboBox, ArrayList items )
		{
			// An index of -1 means nothing is selected, for example when no default matched.
			if ( comboBox.SelectedIndex == -1 )
			{
				return EnumerationItem.Invalid;
			}

			string itemText = comboBox.Items[comboBox.SelectedIndex].ToString();
			foreach ( EnumerationItem item in items )
			{
				if ( item.HumanReadableName == itemText )
				{
					return item;
				}
			}
			return EnumerationItem.Invalid;
		}

		private static string MakeList( ICollection collection )
		{
			StringBuilder list = new StringBuilder();

			IEnumerator enumerator = collection.GetEnumerator();
			// The flag suppresses the separator only before the first element. For A, B, C the
			// result is "A, B, C", and an empty collection gives "".
			bool skipComma = true;

			while ( enumerator.MoveNext() )
			{
                if (!skipComma)
                {
                    list.Append(", ");
                }

				// This is an exact type test, so an object of a class derived from EnumerationItem
				// falls through to ToString.
				if ( enumerator.Current.GetType() == typeof( EnumerationItem ) )
				{
					list.Append( ( (EnumerationItem)enumerator.Current ).HumanReadableName );
				}
				else
				{
					list.Append( enumerator.Current.ToString() );
				}

				skipComma = false;
			}
			return list.ToString();
		}
		#endregion
	}
}
