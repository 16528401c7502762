/*
 * Asks the user how to reset a tool and returns the choice as a DialogResult: Yes for the template
 * button, No for the default button and Cancel for cancel. The nested form hides the template
 * message and button when hasVTT is false, then lays the remaining buttons out from the left while
 * keeping the designer's gaps, centres the button panel and fills all texts from localized
 * resources.
 */
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogResetToolMessageBox : Form
    {
        /// <summary>
        /// Protected, so the outer type is not created directly; callers use Show.
        /// </summary>
        protected CogResetToolMessageBox()
        {
        }

        /// <exclude/>
        public static DialogResult Show(bool hasVTT)
        {
            // The using block disposes the form once the modal dialog returns.
            using (CogResetToolForm form = new CogResetToolForm(hasVTT))
            {
                return form.ShowDialog();
            }
        }

        private class CogResetToolForm : Form
        {
            /// <exclude/>
            public CogResetToolForm(bool hasVTT)
            {
                InitializeComponent();

                // Gaps are measured from the designer positions before any button moves: 248 - 120
                // - 112 = 16 and 120 - 0 - 112 = 8.
                int gap1 = _cancelButton.Left - _defaultButton.Left - _defaultButton.Width;
                int gap2 = _defaultButton.Left - _templateButton.Left - _templateButton.Width;

                _templateMessage.Visible = hasVTT;
                _templateButton.Visible = hasVTT;
                // The panel spans from the first visible button to the end of Cancel: 360 with the
                // template button, 248 + 112 - 120 = 240 without it.
                _buttonsPanel.Width = _cancelButton.Left + _cancelButton.Width - (hasVTT ? _templateButton.Left : _defaultButton.Left);
                if (hasVTT)
                {
                    _templateButton.Left = 0;
                    _defaultButton.Left = _templateButton.Left + _templateButton.Width + gap2;
                }
                else
                {
                    _defaultButton.Left = 0;
                }
                // Without the template button Default sits at 0 and Cancel at 0 + 112 + 16 = 128.
                _cancelButton.Left = _defaultButton.Left + _defaultButton.Width + gap1;

                // Centres the panel on the form's full width, borders included.
                _buttonsPanel.Left = (int)((double)Width / 2.0 - (double)_buttonsPanel.Width / 2.0);

                // Localized texts replace the designer's English defaults.
                _defaultMessage.Text = LocalizeString("Rk1038");
                _templateMessage.Text = LocalizeString("Rk1047");
                _resetMessage.Text = LocalizeString("Rk1040");
                _cancelButton.Text = LocalizeString("RkbtnCancel");
                _defaultButton.Text = LocalizeString("Rk1036");
                _templateButton.Text = LocalizeString("Rk1037");
                Text = LocalizeString("Rk1042");
            }

            private static string LocalizeString(string key)
            {
                return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
            }

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            protected override void Dispose( bool disposing )
            {
                if( disposing )
                {
                    if (components != null) 
                    {
                        components.Dispose();
                    }
                }
                base.Dispose( disposing );
            }

            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                this._messagesPanel = new System.Windows.Forms.Panel();
                this._defaultMessage = new System.Windows.Forms.Label();
                this._templateMessage = new System.Windows.Forms.Label();
                this._resetMessage = new System.Windows.Forms.Label();
                this._buttonsPanel = new System.Windows.Forms.Panel();
                this._cancelButton = new System.Windows.Forms.Button();
                this._defaultButton = new System.Windows.Forms.Button();
                this._templateButton = new System.Windows.Forms.Button();
                this._messagesPanel.SuspendLayout();
                this._buttonsPanel.SuspendLayout();
                this.SuspendLayout();
                // 
                // _messagesPanel
                // 
                this._messagesPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                              this._defaultMessage,
                                                                                              this._templateMessage,
                                                                                              this._resetMessage});
                this._messagesPanel.Location = new System.Drawing.Point(8, 8);
                this._messagesPanel.Name = "_messagesPanel";
                this._messagesPanel.Size = new System.Drawing.Size(496, 56);
                this._messagesPanel.TabIndex = 0;
                // 
                // _defaultMessage
                // 
                this._defaultMessage.AutoSize = true;
                this._defaultMessage.Dock = System.Windows.Forms.DockStyle.Top;
                this._defaultMessage.Location = new System.Drawing.Point(0, 32);
                this._defaultMessage.Name = "_defaultMessage";
                this._defaultMessage.Size = new System.Drawing.Size(268, 16);
                this._defaultMessage.TabIndex = 2;
                this._defaultMessage.Text = "Press \'Default\' to reset the tool to a default condition.";
                // 
                // _templateMessage
                // 
                this._templateMessage.AutoSize = true;
                this._templateMessage.Dock = System.Windows.Forms.DockStyle.Top;
                this._templateMessage.Location = new System.Drawing.Point(0, 16);
                this._templateMessage.Name = "_templateMessage";
                this._templateMessage.Size = new System.Drawing.Size(302, 16);
                this._templateMessage.TabIndex = 1;
                this._templateMessage.Text = "Press \'Template\' to reset the tool using its tool template file.";
                // 
                // _resetMessage
                // 
                this._resetMessage.AutoSize = true;
                this._resetMessage.Dock = System.Windows.Forms.DockStyle.Top;
                this._resetMessage.Location = new System.Drawing.Point(0, 0);
                this._resetMessage.Name = "_resetMessage";
                this._resetMessage.Size = new System.Drawing.Size(377, 16);
                this._resetMessage.TabIndex = 0;
                this._resetMessage.Text = "You are about to reset this tool to a default state.  Any changes will be lost.";
                // 
                // _buttonsPanel
                // 
                this._buttonsPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                            this._cancelButton,
                                                                                            this._defaultButton,
                                                                                            this._templateButton});
                this._buttonsPanel.DockPadding.Left = 15;
                this._buttonsPanel.Location = new System.Drawing.Point(72, 72);
                this._buttonsPanel.Name = "_buttonsPanel";
                this._buttonsPanel.Size = new System.Drawing.Size(360, 24);
                this._buttonsPanel.TabIndex = 1;
                // 
                // _cancelButton
                // 
                this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this._cancelButton.Location = new System.Drawing.Point(248, 0);
                this._cancelButton.Name = "_cancelButton";
                this._cancelButton.Size = new System.Drawing.Size(112, 24);
                this._cancelButton.TabIndex = 2;
                this._cancelButton.Text = "&Cancel";
                // 
                // _defaultButton
                // 
                this._defaultButton.DialogResult = System.Windows.Forms.DialogResult.No;
                this._defaultButton.Location = new System.Drawing.Point(120, 0);
                this._defaultButton.Name = "_defaultButton";
                this._defaultButton.Size = new System.Drawing.Size(112, 24);
                this._defaultButton.TabIndex = 1;
                this._defaultButton.Text = "&Default";
                // 
                // _templateButton
                // 
                this._templateButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
                this._templateButton.Location = new System.Drawing.Point(0, 0);
                this._templateButton.Name = "_templateButton";
                this._templateButton.Size = new System.Drawing.Size(112, 24);
                this._templateButton.TabIndex = 0;
                this._templateButton.Text = "&Template";
                // 
                // CogResetToolMessageBox
                // 
                this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
                this.ClientSize = new System.Drawing.Size(514, 104);
                this.ControlBox = false;
                this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                              this._buttonsPanel,
                                                                              this._messagesPanel});
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.Name = "CogResetToolMessageBox";
                this.Text = "Reset Tool";
                this._messagesPanel.ResumeLayout(false);
                this._buttonsPanel.ResumeLayout(false);
                this.ResumeLayout(false);

            }
            #region Private Implementation

            private System.Windows.Forms.Panel _messagesPanel;
            private System.Windows.Forms.Label _resetMessage;
            private System.Windows.Forms.Label _templateMessage;
            private System.Windows.Forms.Label _defaultMessage;
            private System.Windows.Forms.Panel _buttonsPanel;
            private System.Windows.Forms.Button _templateButton;
            private System.Windows.Forms.Button _defaultButton;
            private System.Windows.Forms.Button _cancelButton;

            /// <summary>
            /// Required designer variable.
            /// </summary>
            private System.ComponentModel.Container components = null;

            #endregion Private Implementation
        }
    }
}
