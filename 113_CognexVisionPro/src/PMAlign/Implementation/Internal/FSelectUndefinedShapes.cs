/*
 * A three-button dialog offering split, select-mixed and cancel choices. Each click routes through
 * setValueAndCloseForm, which stores the matching SelectUndefinedOperation on the editor given to
 * the constructor and then closes the form. The answer is read from that editor rather than from a
 * DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    public partial class FSelectUndefinedShapes : Form
    {
        private Cognex.VisionPro.CogSynthModelEditorV2 _parentForm;

        public FSelectUndefinedShapes(CogSynthModelEditorV2 f)
        {
            InitializeComponent();
            // Target for the chosen value; it must be non-null before any button is clicked, or
            // the handler throws.
            _parentForm = f;
            LoadLocalizedResources();
            btnSplit.Focus();
        }
        private void LoadLocalizedResources()
        {
            this.lblSplitMixed.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFSelectUndefinedShapesSplitMixed");
            this.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFSelectUndefinedShapesTitle");
            this.btnCancel.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFSelectUndefinedShapesBtnCancel");
            this.btnSelectMixed.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFSelectUndefinedShapesBtnSelectMixed");
            this.btnSplit.Text = Cognex.VisionPro.PMAlign.CogPMAlignEditV2.LocalizeString("RkFSelectUndefinedShapesBtnSplit");
        }

        private void btnSplit_Click(object sender, EventArgs e)
        {
            setValueAndCloseForm(CogSynthModelEditorV2.SelectUndefinedOperation.SplitMixedShapes);
        }

        private void btnSelectMixed_Click(object sender, EventArgs e)
        {
            setValueAndCloseForm(CogSynthModelEditorV2.SelectUndefinedOperation.SelectMixedShapes);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            setValueAndCloseForm(CogSynthModelEditorV2.SelectUndefinedOperation.CancelSelectUndefined);
        }

        /// <summary>
        /// This is the single point where a choice is committed. The value is written before Close,
        /// so it is already set when the form's closing events run.
        /// </summary>
        private void setValueAndCloseForm(CogSynthModelEditorV2.SelectUndefinedOperation value)
        {
            _parentForm.SelectedSelectUndefinedOperation = value;
            Close();
        }
    }
}
