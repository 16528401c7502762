/*
 * Modal dialog that shows a server's cached certificate beside the one just read and asks the user
 * to install the new one or cancel. The caller reads the choice from DialogResult.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Authorization {
    public partial class CertificateApprovalForm : Dialog, IHaveLayoutConstraints {
        /// <summary>
        /// With hasISECFG false, Install is disabled and an error icon explains why; Cancel still
        /// closes the dialog.
        /// </summary>
        public CertificateApprovalForm(SolmetorAuthenticationResult results, bool hasISECFG) {
            InitializeComponent();
            btnInstall.Enabled = hasISECFG;
            if (!hasISECFG)
                _errorProvider.SetError(btnInstall, Resources.EditControls.CognexNetworkServerNotAuthorized);
            // Either certificate may be null, in which case that display shows empty fields.
            ctrlPreviousCertificateDisplay.Certificate = results.CacheCertificate;
            ctrlCertificateDisplay.Certificate = results.ReadCertificate;
        }

        void btnInstall_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
        }

        void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints() {
            // Asks the dialog layout to size the buttons to their content.
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }
    }
}
