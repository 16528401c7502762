/*
 * Shows a modal message box with a title, a message and one set of buttons, and reports the user's
 * choice through the connection returned by GetInternalIsp. ReadBinary reads the box's fields from
 * the stream and passes the title ID, message and button type to the constructor. Each button
 * handler records its MessageBoxFlags value in mReturnFlags and closes the form. OnClosed then
 * sends that value, unless Timeout has set it to None, the sensor is offline or there is no
 * sensor.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class SolmetorInSightMessageBox : Dialog, IHaveLayoutConstraints
    {
        private const int TitleIdMessage = 0;
        private const int TitleIdWarning = 1;
        private const int TitleIdError = 2;
        private const int DlgTypeOkCancel = 3;
        private const int DlgTypeYesNo = 12;

        readonly InSight.SolmetorInSight mInSight;
        /// <summary>
        /// Holds the answer sent on close. The constructor presets it for each button set, so a
        /// close that no button caused still sends an answer.
        /// </summary>
        MessageBoxFlags mReturnFlags = MessageBoxFlags.Ok;

        internal SolmetorInSightMessageBox(InSight.SolmetorInSight insight, int titleID, string message, int dlgType)
        {
            mInSight = insight;

            InitializeComponent();

            // Title IDs 0, 1 and 2 pick a localized title. Any other ID takes the title from the
            // message text instead.
            switch (titleID)
            {
                case TitleIdMessage:
                    this.Text = Resources.InSightDisplay.MessageBoxMessageTitle;
                    break;

                case TitleIdWarning:
                    this.Text = Resources.InSightDisplay.MessageBoxWarningTitle;
                    break;

                case TitleIdError:
                    this.Text = Resources.InSightDisplay.MessageBoxErrorTitle;
                    break;

                default:
                    // For example, "Setup\tSave changes?" gives the title "Setup" and the message
                    // "Save changes?". If there is no tab, the whole string stays as the message
                    // and the designer title is kept.
                    int titleBreak = message.IndexOf('\t');
                    if (titleBreak != -1)
                    {
                        this.Text = message.Substring(0, titleBreak);
                        message = message.Substring(titleBreak + 1);
                    }
                    break;
            }

            lblMessage.Text = message;

            // Hides all five buttons first, so only the pair, or the single Close button, chosen
            // below is shown.
            btnOK.Visible = false;
            btnCancel.Visible = false;
            btnYes.Visible = false;
            btnNo.Visible = false;
            btnClose.Visible = false;

            switch (dlgType)
            {
                case DlgTypeOkCancel:
                    btnOK.Visible = true;
                    btnCancel.Visible = true;
                    // Makes Escape click Cancel. Escape then sets Cancel through the Click
                    // handler, which matches the preset value.
                    this.CancelButton = btnCancel;
                    mReturnFlags = MessageBoxFlags.Cancel;
                    break;

                case DlgTypeYesNo:
                    btnYes.Visible = true;
                    btnNo.Visible = true;
                    this.CancelButton = btnNo;
                    mReturnFlags = MessageBoxFlags.No;
                    break;

                default:
                    btnClose.Visible = true;
                    this.CancelButton = btnClose;
                    mReturnFlags = MessageBoxFlags.Ok;
                    break;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Sends nothing after Timeout, which sets None, and sends nothing when the sensor is
            // offline or absent.
            if ((mReturnFlags != MessageBoxFlags.None) && (mInSight != null)
                && (mInSight.State != InSight.SolmetorInSightState.Offline))
            {
                try
                {
                    SolmetorIspClient client = mInSight.GetInternalIsp();
                    client.SendMessageBoxSelect(mReturnFlags);
                }
                catch (System.Exception)
                {
                    // ignore any errors, the message handling might have 
                    // killed the connection, doesn't matter the message box 
                    // is closing anyway.
                }
            }

            base.OnClosed(e);
        }

        #region Form overrides

        internal void Timeout()
        {
            // Setting None before closing makes OnClosed skip the send.
            mReturnFlags = MessageBoxFlags.None;
            this.Close();
        }

        internal static SolmetorInSightMessageBox ReadBinary(InSight.SolmetorInSight insight, IspReader br)
        {
            SolmetorInSightMessageBox msgBox = null;

            // Reads all five fields in a fixed order, even when no box is built, so the reader
            // ends up past the whole record.
            var msgEventType = br.ReadInt16();
            var dlgTypeAndFlags = br.ReadInt32();
            var titleTypeAndFlags = br.ReadInt32();
            var titleID = br.ReadInt32();
            string msg = br.ReadLabel();

            // Only the low byte selects the button set. For example, 0x10C & 0xff gives 12, which
            // means Yes and No.
            var dlgType = (MessageBoxFlags)(dlgTypeAndFlags & 0xff);

            // An event type of -1 makes this return null, so callers must handle a null result.
            if (msgEventType != -1)
            {
                msgBox = new SolmetorInSightMessageBox(insight, titleID, msg, (int) dlgType);
            }

            return msgBox;
        }

        #endregion

        #region Event handlers

        private void btnOK_Click(object sender, EventArgs e)
        {
            mReturnFlags = MessageBoxFlags.Ok;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            mReturnFlags = MessageBoxFlags.Cancel;
            this.Close();
        }


        private void btnYes_Click(object sender, EventArgs e)
        {
            mReturnFlags = MessageBoxFlags.Yes;
            this.Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            mReturnFlags = MessageBoxFlags.No;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The single Close button reports Ok, the same value the constructor presets for that
            // layout.
            mReturnFlags = MessageBoxFlags.Ok;
            this.Close();
        }

        #endregion

        #region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Asks the dialog layout to size the buttons to fit their text.
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }

        #endregion
    }
}
