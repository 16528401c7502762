/*
 * Text box editor for grid cells that also reports its column index. Its formatted value is the
 * raw Text, and Escape is always kept by the editor.
 */
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation
{
	/// <exclude/>
	public class CogGridViewTextBoxEditingControl :
		DataGridViewTextBoxEditingControl, IDataGridViewEditingControl, ICogGridViewEditingControl
	{
		int mColumnIndex;

		///<exclude />
		public int EditingControlColumnIndex
		{
			get	{return mColumnIndex;}
			set {mColumnIndex = value;}
		}

		///<exclude />
		public override object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return Text;
		}

		/// <exclude />
		public override object EditingControlFormattedValue
		{
			get
			{
				return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
			}
			set
			{
				// Only strings are accepted here; any other type fails the cast with
				// InvalidCastException.
				Text = (string)value;
			}
		}

		/// <exclude />
		public override bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Escape:
					// Escape is always claimed by the editor instead of going to the grid; every
					// other key follows the base text box rules.
					return true;
				default:
					return base.EditingControlWantsInputKey (keyData, dataGridViewWantsInputKey);
			}
		}
	}
}
