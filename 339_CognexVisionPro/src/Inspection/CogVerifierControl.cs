using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.Inspection
{
    /// <summary>
    /// The verifier's edit control that the tool group's verification form fills itself with: it holds the verifier
    /// (its Subject) whose run state and databases the form checks before it closes. Only what the form uses.
    /// </summary>
    public class CogVerifierControl : UserControl
    {
        private ICogVerifier mSubject;

        /// <summary>The verifier edited here; null for none.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICogVerifier Subject
        {
            get { return mSubject; }
            set { mSubject = value; }
        }
    }
}
