/*
 * Asks for a new input vision data key under a localized label; OK and Cancel set the dialog
 * result, and GetText returns the text typed into the box.
 */
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro3D.Controls.Resources;

namespace Cognex.VisionPro3D.Implementation.Internal
{
	public partial class Cog3DVisionDataStitchAddInputForm : Form
	{
        public Cog3DVisionDataStitchAddInputForm()
		{
			InitializeComponent();

			lblAddInputVisionData.Text = CogLocalizer.GetString(typeof(Cog3DResourceKeys),
				"RkStitchEditNewInputVisionDataKey");

			txtNewKey.Focus();
		}

		public string GetText()
		{
			return txtNewKey.Text;
		}
	}
}
