/*
 * Holds the certificate shown by a CertificateDisplayControl and copies its issuer, subject and
 * validity dates into that control each time a new certificate is assigned.
 */
using System.Security.Cryptography.X509Certificates;

namespace Cognex.InSight.Controls.Authorization {
    internal class CertificateDisplayController {
        readonly CertificateDisplayControl mControl;
        private X509Certificate2 mCertificate;

        public CertificateDisplayController(CertificateDisplayControl control) {
            mControl = control;
        }

        public X509Certificate2 Certificate {
            get {
                return mCertificate;
            }
            // A non-null certificate fills issuer and subject with their distinguished names and
            // the dates as short dates in the current culture; null blanks all four fields.
            set {
                mCertificate = value;
                if (mCertificate != null) {
                    mControl.IssuedBy = mCertificate.IssuerName.Name;
                    mControl.IssuedTo = mCertificate.SubjectName.Name;
                    mControl.NotBefore = mCertificate.NotBefore.ToShortDateString();
                    mControl.NotAfter = mCertificate.NotAfter.ToShortDateString();
                } else {
                    mControl.IssuedBy = string.Empty;
                    mControl.IssuedTo = string.Empty;
                    mControl.NotBefore = string.Empty;
                    mControl.NotAfter = string.Empty;
                }
            }
        }
    }
}
