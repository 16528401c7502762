using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Controls.UI.Views;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Base class for a user control that can be hostable in a dialog box
    /// </summary>
    public class HostedControl : UserControl, IClosableView, ICognexControl
    {
        /// <summary>
        /// Construct a new hostable user control
        /// </summary>
        public HostedControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The window is closing.
        /// </summary>
        /// <param name="reason">The reason the window was closed.</param>
        public event Action<RequestCloseReason> Closing;

        /// <summary>
        /// A request to close was submitted with the specified <paramref name="reason"/>.
        /// </summary>
        /// <param name="reason">The reason for the request.</param>
        public event Func<RequestCloseReason, CloseRequestResult> CloseRequested;

        /// <summary>
        /// Asks the registered handlers whether the control may be closed.
        /// </summary>
        /// <param name="reason">The reason the dialog was selected to close.</param>
        /// <returns>
        /// <para>When returns <see cref="CloseRequestResult.Accepted"/>, the dialog will be hidden.</para>
        /// <para>When returns <see cref="CloseRequestResult.Cancelled"/>, the dialog will persist and the calling function
        /// is expected to cancel any actions it planned to take.</para>
        /// <para>When returns <see cref="CloseRequestResult.ShowErrorAndCancel"/>, the dialog is expected to have shown its
        /// own error and the dialog will persist, preventing the actions and not showing another error.</para>
        /// </returns>
        public CloseRequestResult RequestClose(RequestCloseReason reason)
        {
            // The first handler that does not accept decides the result.
            // If nothing handles it (or everything accepts), return accepted.
            var handler = this.CloseRequested;
            if (handler != null)
            {
                // Each handler is called separately so that one refusal stops the loop, and the
                // handlers after it are never asked.
                foreach (Func<RequestCloseReason, CloseRequestResult> request in handler.GetInvocationList())
                {
                    CloseRequestResult result = request(reason);
                    if (CloseRequestResult.Accepted != result)
                    {
                        // This returns either Cancelled or ShowErrorAndCancel, passed back
                        // unchanged.
                        return result;
                    }
                }
            }

            // With no subscribers, a close request is always accepted.
            return CloseRequestResult.Accepted;
        }

        /// <summary>
        /// Something is going to close the window.
        /// </summary>
        /// <param name="reason">The reason the window was closed.</param>
        public void OnClosing(RequestCloseReason reason)
        {
            // Handlers that unsubscribe between this check and the call can cause a null
            // reference, because the delegate is read twice.
            if (this.Closing != null)
            {
                this.Closing(reason);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // HostedControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HostedControl";
            this.Size = new System.Drawing.Size(351, 285);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
    }
}
