/*
 * Provides the editing panel for an IsGreaterThan assertion: cboTag and the shared
 * TestTagController choose the tag, and updMax edits the assertion's float Limit. Tag selection
 * passes through the controller and comes back through the ITestTagView members. The limit is
 * copied from Limit into updMax when an assertion is assigned, and every later edit goes back
 * through updMax_ValueChanged. InSight and Display are held only by the controller.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Validation.TestActions
{
    public partial class IsGreaterThanControl : UserControl, ISelectTag, ITestTagView
    {
        readonly TestTagController mController;

        IsGreaterThan mGreaterThanAssertion;    

        #region Constructor/Destructor

        public IsGreaterThanControl()
        {
            InitializeComponent();

            mController = new TestTagController(this);
        }
        #endregion

        #region Properties

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public IsGreaterThan GreaterThanAssertion
        {
            get { return mGreaterThanAssertion; }
            set
            {
                // The limit is copied into updMax only when an assertion is assigned. Because the
                // handler is still attached, this write may raise ValueChanged and store the
                // editor's value back into Limit as a float.
                mGreaterThanAssertion = value;
                mController.TestAction = value;
                if (mGreaterThanAssertion != null)
                {
                    try
                    {
                        // Casting a float outside the decimal range, NaN or infinity, throws
                        // OverflowException.
                        updMax.Value = (decimal) mGreaterThanAssertion.Limit;
                    }
                    catch (System.OverflowException)
                    {
                        // In that case 0 is shown with the handler detached, so the assertion
                        // keeps its original Limit until the user edits the value.
                        updMax.ValueChanged -= updMax_ValueChanged;
                        updMax.Value = 0;
                        updMax.ValueChanged += updMax_ValueChanged;
                    }
                }
            }
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public SolmetorSymbolicTagCollection Tags
        {
            get { return mController.Tags; }
            set { mController.Tags = value; }
        }

        #endregion

        #region Event Handlers
        void cboTag_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            mController.OnSelectedItemChanged(cboTag.SelectedText);
        }

        void cboTag_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = mController.OnKeyDown(e.KeyCode);
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            // There is no local copy; only the controller holds the InSight reference.
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        internal SolmetorInSightDisplay Display
        {
            get { return mController.Display; }
            set { mController.Display = value; }
        }
        #endregion

        /// <summary>
        /// The decimal-to-float cast keeps roughly seven significant digits, so an entry of
        /// 1234567.891 is stored as 1234567.875.
        /// </summary>
        private void updMax_ValueChanged(object sender, System.EventArgs e)
        {
            if (mGreaterThanAssertion != null)
            {
                mGreaterThanAssertion.Limit = (float)updMax.Value;
            }
        }

        #region ITestTagView Members

        /// <summary>
        /// The selection handler is detached while the list is refilled, so restoring the current
        /// tag is not reported back to the controller. A null list leaves the box empty.
        /// </summary>
        void ITestTagView.SetItems(List<string> tags, string selectedTag)
        {
            cboTag.SelectedIndexChanged -= cboTag_SelectedIndexChanged;
            cboTag.Items.SafeClear();
            if (tags != null)
            {
                cboTag.Items.AddRange(tags.ToArray());

                if (selectedTag != null)
                    cboTag.SelectedText = selectedTag;
            }
            cboTag.SelectedIndexChanged += cboTag_SelectedIndexChanged;
        }

        bool ITestTagView.ItemsEnabled
        {
            get { return cboTag.Enabled; }
            set { cboTag.Enabled = value; }
        }

        void ITestTagView.SetToolTip(string tooltip)
        {
            string strCurrentValue = string.Format(Resources.Validation.CurrentValue, tooltip);
            lblCurrentValue.Text = strCurrentValue;
        }

        ComboBoxStyle ITestTagView.DropDownStyle
        {
            get { return cboTag.ComboBoxStyle; }
            set { cboTag.ComboBoxStyle = value; }
        }

        string ITestTagView.CurrentText
        {
            get { return cboTag.Text; }
        }

        #endregion

        /// <summary>
        /// Setting InSight, Display and the assertion to null first clears the controller's
        /// references before the components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                InSight = null;
                Display = null;
                GreaterThanAssertion = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


    }
}
