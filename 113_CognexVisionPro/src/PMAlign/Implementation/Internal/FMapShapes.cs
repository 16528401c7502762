/*
 * A three-button dialog that records the user's map choice on the editor passed to the constructor
 * and then closes. Each button writes one MapOperation value into that editor's
 * SelectedMapOperation. The answer therefore travels back through the editor, not through a
 * DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    public partial class FMapShapes : Form
    {
        private Cognex.VisionPro.CogSynthModelEditorV2 _parentForm;
        public FMapShapes(CogSynthModelEditorV2 f)
        {
            InitializeComponent();
            // Kept so the click handlers can write the choice; a null editor would make any button
            // throw when it is clicked.
            _parentForm = f;
            LoadLocalizedResources();
            btnMap.Focus();
        }
        private void LoadLocalizedResources()
        {
            this.lblMapShapes.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFMapShapesMapShapes");
            this.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFMapShapesTitle");
            this.btnMap.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFMapShapesMap");
            this.btnDoNotMap.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFMapShapesDoNotMap");
            this.btnCancel.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFMapShapesCancel");
        }

        private void btnMap_Click(object sender, EventArgs e)
        {
            _parentForm.SelectedMapOperation = CogSynthModelEditorV2.MapOperation.MapShapes;
            Close();
        }

        private void btnDoNotMap_Click(object sender, EventArgs e)
        {
            _parentForm.SelectedMapOperation = CogSynthModelEditorV2.MapOperation.DoNotMapShapes;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel still writes a value, CancelMapShapes, so the editor gets an explicit answer
            // for every button.
            _parentForm.SelectedMapOperation = CogSynthModelEditorV2.MapOperation.CancelMapShapes;
            Close();
        }
    }
}
