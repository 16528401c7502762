/*
 * Shows the output string produced by an IFormatOutputStringProtocol in a read-only box, with its
 * character count beside it, and lets the user open the protocol's format-string editor. Assigning
 * Protocol fills the box once, and RefreshCurrentValues re-reads the string later. The edit button
 * follows the InSight online state whenever the system changes. Dirty raises DirtyChanged only on
 * a false-to-true change, and Cleanup detaches both the protocol and the system.
 */
using Cognex.Common;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.ContextPane;
using System;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public partial class FormatOutputStringControl : EasyBuilderOpenDialogUserControl, IEasyBuilderProtocolControl, IEasyBuilderCleanupControl, IHaveLayoutConstraints
    {
        private IFormatOutputStringProtocol mProtocol;
        private bool mDirty;

        public FormatOutputStringControl()
        {
            InitializeComponent();
        }

        protected override bool InternalIsInValidState()
        {
            return mProtocol != null;
        }

        protected override void EZSystemChanged(EasyBuilderSystem previous)
        {
            if (mEasyBuilderSystem != null)
            {
                // Editing is allowed only while the InSight is Online; when the system is null,
                // the button keeps its previous enabled state.
                btnFormatString.Enabled = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online;
            }
        }

        protected override void RefreshCurrentValues()
        {
            // With no protocol, or with a null FormattedString whose Length the setter reads, the
            // NullReferenceException is logged and the displayed text stays as it was.
            try
            {
                FormattedString = mProtocol.FormattedString;
            }
            catch (NullReferenceException ex)
            {
                ExceptionHelper.LogAndDebug(ex);
            }
        }

        public IFormatOutputStringProtocol Protocol
        {
            get
            {
                return mProtocol;
            }
            set
            {
                mProtocol = value;
                if (mProtocol != null)
                {
                    // Sets the text box and the character count label together.
                    FormattedString = mProtocol.FormattedString ?? string.Empty;
                }
            }
        }

        public bool Dirty
        {
            get
            {
                return mDirty;
            }

            set
            {
                // DirtyChanged fires only when the flag turns true; clearing it raises nothing,
                // and neither does setting the same value again.
                if (mDirty != value)
                {
                    mDirty = value;
                    if (mDirty && DirtyChanged != null)
                    {
                        DirtyChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler DirtyChanged;

        void IEasyBuilderCleanupControl.Cleanup()
        {
            try
            {
                // Setting Protocol to null skips the text update, so the last string stays on
                // screen.
                Protocol = null;
                EZSystem = null;
            }
            catch (Exception)
            {
                // ignore exceptions when cleaning up
            }
        }

        private void btnFormatString_Click(object sender, EventArgs e)
        {
            if (mProtocol != null)
            {
                IsDialogOpen = true;
                mProtocol.EditFormatString();
            }
        }

        private string FormattedString
        {
            get
            {
                return txtSerialFormattedString.Text;
            }

            set
            {
                txtSerialFormattedString.Text = value;
                // The count is the string's Length, so "A,12" shows 4; a null value would throw
                // here, which is why the Protocol setter substitutes an empty string.
                lblSerialCharCount.Text = value.Length.ToString();
            }
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }
    }
}
