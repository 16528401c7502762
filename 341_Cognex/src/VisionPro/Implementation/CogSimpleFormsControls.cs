/*
 * Each of the thirteen classes here derives from a standard Windows Forms control and changes it
 * in two ways only: the designer Toolbox does not list it, and its constructor gives it a fixed
 * 8.25-point Microsoft Sans Serif font. The classes share no state, and no call order applies
 * beyond normal construction.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.VisionPro.Implementation
{
	/// <summary>
	/// ToolboxItem(false) keeps the class out of the designer Toolbox, but code can still create
	/// it.
	/// </summary>
	[ToolboxItem(false)]
	public class CogSimpleButton : Button
	{
		public CogSimpleButton() : base()
		{
			// Setting Font explicitly makes the control keep this font instead of inheriting its
			// parent's ambient font. The Font constructor's default unit is points, so 8.25 means
			// 8.25 pt.
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}

	}

	[ToolboxItem(false)]
	public class CogSimpleLabel : Label
	{
		public CogSimpleLabel() : base()
		{
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}
	}

	[ToolboxItem(false)]
	public class CogSimpleTextBox : TextBox
	{
		public CogSimpleTextBox() : base()
		{
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}
	}

	[ToolboxItem(false)]
	public class CogSimpleGroupBox : GroupBox
	{
		public CogSimpleGroupBox() : base()
		{
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}
	}

	[ToolboxItem(false)]
	public class CogSimpleCheckBox : CheckBox
	{
		public CogSimpleCheckBox() : base()
		{
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}
	}

	[ToolboxItem(false)]
	public class CogSimpleComboBox : ComboBox
	{
		public CogSimpleComboBox() : base()
		{
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}
	}

	[ToolboxItem(false)]
	public class CogSimpleTabPage : TabPage
	{
		public CogSimpleTabPage() : base()
		{
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}
	}

	[ToolboxItem(false)]
	public class CogSimpleRadioButton : RadioButton
	{
		public CogSimpleRadioButton() : base()
		{
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}
	}

	[ToolboxItem(false)]
	public class CogSimpleListBox : ListBox
	{
		public CogSimpleListBox() : base()
		{
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}
	}

	[ToolboxItem(false)]
	public class CogSimpleCheckedListBox : CheckedListBox
	{
		public CogSimpleCheckedListBox() : base()
		{
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}
	}

	[ToolboxItem(false)]
	public class CogSimpleLinkLabel : LinkLabel
	{
		public CogSimpleLinkLabel() : base()
		{
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}
	}

	[ToolboxItem(false)]
	public class CogSimpleDataGridView : DataGridView
	{
		public CogSimpleDataGridView() : base()
		{
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}
	}

	[ToolboxItem(false)]
	public class CogSimpleNumericUpDown : NumericUpDown
	{
		public CogSimpleNumericUpDown() : base()
		{
			// As in every class here, the font is set only at construction, so a later assignment
			// to Font replaces it.
			base.Font = new Font("Microsoft Sans Serif", 8.25f);
		}
	}
}
