using System.Windows.Forms;
using System.Drawing;

namespace Cognex.InSight.WaferID.WaferIDControl.Utility
{
	/// <summary>
	/// This file makes sure that the controls always have the same font, even if the version
	/// of windows is different
	/// </summary>
	public class StandardEnglishFont
	{
		/// <summary>
		/// One shared font instance is handed to every control.
		/// </summary>
		private static Font standardEnglishFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
		/// <summary>
		/// Sets the font on the control and, recursively, on all its children.
		/// </summary>
		public static void AssignFontToControl(Control control)
		{
			control.Font = standardEnglishFont;
			if (control.Controls.Count > 0)
			{
				foreach (Control control1 in control.Controls)
				{
					AssignFontToControl(control1);
				}
			}
		}
	}
}
