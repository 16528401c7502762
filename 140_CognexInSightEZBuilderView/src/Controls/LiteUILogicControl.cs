/*
 * Edits one logic tool by binding each child editor to a cell location on the tool through the
 * shared InSight connection, and shows the tool's pass/fail LED. The constructor binds the editors
 * first and only then subscribes to their change events, so all six editors report edits to the
 * single owner-supplied callback. The system's ResultsChanged event refreshes the LED and the
 * enable dropdown. Dispose undoes those subscriptions and drops the callback.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Tools;

namespace Cognex.InSight.EZBuilderView.Controls
{
    public partial class LiteUILogicControl : UserControl
    {
        readonly EasyBuilderTool mTool;
        readonly EasyBuilderSystem mEasyBuilderSystem;
        readonly SolmetorInSight mInSight;

        bool mPassFail;
        Action mInSightValueChanged;

        readonly Bitmap mPassImage = IconResources.results_LedPass_16;
        readonly Bitmap mFailImage = IconResources.results_LedFail_16;

        public LiteUILogicControl(EasyBuilderTool focusTool, EasyBuilderSystem easyBuilderSystem, Action inSightValueChanged)
        {
            // If any argument is null, the constructor returns before InitializeComponent, so the
            // child controls and fields stay null; the null checks in Dispose allow for that case.
            if (null == focusTool || null == easyBuilderSystem || null == inSightValueChanged)
                return;
            InitializeComponent();

            // Taken after InitializeComponent, so the designed size becomes the smallest size the
            // control can shrink to.
            MinimumSize = Size;

            mTool = focusTool;
            mEasyBuilderSystem = easyBuilderSystem;
            mInSightValueChanged = inSightValueChanged;
            mInSight = easyBuilderSystem.InSight;

            mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;

            InitPassFailPictureBox();
            InitInvertToggleButton();
            InitExpressionControl();
            InitExecutionTimeDisplay();
            InitToolNameTextBox();
            InitIncludeInJobPassCheckBox();
            InitEnabledComboBox();
            InitDescriptionTextBox();

            // Attached only after every Init call, so change events raised while the editors are
            // being bound never reach the owner's callback.
            AttachInSightValueChangedEventHandlers();

            UpdateEnableDropdown();
        }

        protected override void Dispose(bool disposing)
        {
            // btnInvert serves as the sign that InitializeComponent ran and the handlers were
            // attached.
            if (disposing && btnInvert != null)
            {
                DetachInSightValueChangedEventHandlers();
            }

            if (disposing && mEasyBuilderSystem != null)
            {
                mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
            }

            if (disposing && txtName != null)
            {
                txtName.EasyBuilderSystem = null;
            }

            if (disposing)
            {
                // Clearing the callback makes any child event raised after disposal do nothing,
                // because FireInSightValueChanged uses a null-conditional call.
                mInSightValueChanged = null;
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void UpdateEnableDropdown()
        {
            // The dropdown is locked whenever the tool has a parent. It is checked again on every
            // ResultsChanged, so it follows the tool's current parent.
            cboEnabled.ForceDisabled = (mTool?.Parent != null);
        }

        private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
        {
            UpdatePassFailPictureBox();
            UpdateEnableDropdown();
        }

        private void control_InSightValueChanged(object sender, EventArgs e)
        {
            FireInSightValueChanged();
        }

        private void txtName_ToolNameChanged(object sender, SolmetorEditToolNameControl.ToolNameChangedEventArgs e)
        {
            FireInSightValueChanged();
        }

        private void InitPassFailPictureBox()
        {
            mPassFail = mTool.PassStatus;
            // The box is sized to the first image shown. UpdatePassFailPictureBox only swaps the
            // image later and does not resize the box.
            picPassFail.Image = mPassFail ? mPassImage : mFailImage;
            picPassFail.Width = picPassFail.Image.Width;
            picPassFail.Height = picPassFail.Image.Height;
        }

        private void InitInvertToggleButton()
        {
            btnInvert.CellLocation = mTool.InvertLimitLocation;
            btnInvert.InSight = mInSight;
        }

        private void InitExpressionControl()
        {
            // Only the first edit-expression cell is passed on. If the tool has none, null is
            // passed to Init.
            var editExpressionCell = mTool.EditExpressionCells.FirstOrDefault();
            ctlExpression.Init(mEasyBuilderSystem, mTool, editExpressionCell);
        }

        private void InitExecutionTimeDisplay()
        {
            ctlExecutionTime.CellLocation = mTool.ExecutionTimeLocation;
            ctlExecutionTime.InSight = mInSight;
        }

        private void InitToolNameTextBox()
        {
            txtName.Tool = mTool;
            txtName.EasyBuilderSystem = mEasyBuilderSystem;
        }

        private void InitIncludeInJobPassCheckBox()
        {
            chkIncludeInJobPass.CellLocation = mTool.IncludeInJobPassLocation;
            chkIncludeInJobPass.InSight = mInSight;
        }

        private void InitEnabledComboBox()
        {
            cboEnabled.CellLocation = mTool.EnableLocation;
            cboEnabled.InSight = mInSight;
        }

        void InitDescriptionTextBox()
        {
            txtDescription.CellLocation = mTool.DescriptionLocation;
            txtDescription.InSight = mInSight;
        }

        private void UpdatePassFailPictureBox()
        {
            // The cached value stops the image from being reassigned on every results change. For
            // example, if mPassFail is true and PassStatus becomes false, the fail LED is set and
            // the cache becomes false; later results that stay false change nothing.
            if (mPassFail != mTool.PassStatus)
            {
                mPassFail = mTool.PassStatus;
                picPassFail.Image = mPassFail ? mPassImage : mFailImage;
            }
        }

        private void FireInSightValueChanged()
        {
            mInSightValueChanged?.Invoke();
        }

        private void AttachInSightValueChangedEventHandlers()
        {
            // The expression control and the name box raise their own events (ToolChanged,
            // ToolNameChanged), but all of them end up calling the same owner callback.
            btnInvert.InSightValueChanged += control_InSightValueChanged;
            ctlExpression.ToolChanged += control_InSightValueChanged;
            txtName.ToolNameChanged += txtName_ToolNameChanged;
            cboEnabled.InSightValueChanged += control_InSightValueChanged;
            txtDescription.InSightValueChanged += control_InSightValueChanged;
            chkIncludeInJobPass.InSightValueChanged += control_InSightValueChanged;
        }

        private void DetachInSightValueChangedEventHandlers()
        {
            // This must mirror AttachInSightValueChangedEventHandlers one-to-one. A handler left
            // attached would keep calling into this disposed control.
            btnInvert.InSightValueChanged -= control_InSightValueChanged;
            ctlExpression.ToolChanged -= control_InSightValueChanged;
            txtName.ToolNameChanged -= txtName_ToolNameChanged;
            cboEnabled.InSightValueChanged -= control_InSightValueChanged;
            txtDescription.InSightValueChanged -= control_InSightValueChanged;
            chkIncludeInJobPass.InSightValueChanged -= control_InSightValueChanged;
        }
    }
}
