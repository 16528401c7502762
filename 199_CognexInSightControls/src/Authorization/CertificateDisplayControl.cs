/*
 * User control that shows a certificate's issuer, subject and validity dates in labels. Assigning
 * Certificate hands it to a controller, which fills the four text properties; each of those writes
 * straight into one label and can also be set on its own, as the designer does with placeholder
 * text.
 */
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Authorization {
    public partial class CertificateDisplayControl : UserControl {
        private readonly CertificateDisplayController mController;

        public CertificateDisplayControl() {
            InitializeComponent();
            mController = new CertificateDisplayController(this);
        }

        public string IssuedBy { get { return lblIssuedBy.Text; } set { lblIssuedBy.Text = value; } }
        public string IssuedTo { get { return lblIssuedTo.Text; } set { lblIssuedTo.Text = value; } }
        public string NotBefore { get { return lblValidFromDate.Text; } set { lblValidFromDate.Text = value; } }
        public string NotAfter { get { return lblValidToDate.Text; } set { lblValidToDate.Text = value; } }

        /// <summary>
        /// Delegates to the controller, which also refreshes all four labels on every set.
        /// </summary>
        public X509Certificate2 Certificate { get { return mController.Certificate; } set { mController.Certificate = value; } }
    }
}
