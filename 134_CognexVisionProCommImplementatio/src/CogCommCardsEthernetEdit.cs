/*
 * A user control that pairs a card selector with a card editor. It exposes the selector's current
 * card as SelectedItem and calls SetSubject both when the control loads and whenever the selector
 * reports a new card.
 */
using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.Comm.Implementation.Internal
{
    public partial class CogCommCardsEthernetEdit : System.Windows.Forms.UserControl
    {
        public CogCommCardsEthernetEdit()
        {
            InitializeComponent();
        }

        public CogCommCard SelectedItem
        {
            get { return cogCommCardSelector2.SelectedItem; }
        }

        private void cogCommCardSelector2_SelectedCardChanged(object sender, EventArgs e)
        {
            SetSubject();
        }

        private void CogCommCardsEdit_Load(object sender, EventArgs e)
        {
            SetSubject();
        }

        private void SetSubject()
        {
        }
    }
}
