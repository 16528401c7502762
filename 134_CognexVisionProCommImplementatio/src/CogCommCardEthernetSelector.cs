/*
 * A drop-down user control that, when loaded, runs card discovery behind a modal loading dialog,
 * lists each discovered card by name and selects the first one. Items and the combo entries are
 * filled in the same order, so a combo index picks the matching card. Each selection change stores
 * that card in SelectedItem and raises SelectedItemChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.VisionPro.Comm.Implementation.Internal
{
    public partial class CogCommCardEthernetSelector : System.Windows.Forms.UserControl
    {
        public CogCommCardEthernetSelector()
        {
            InitializeComponent();
        }

        public CogCommCard SelectedItem { get; set; }

        public IList<CogCommCard> Items { get; set; }

        public event EventHandler SelectedItemChanged;

        private void OnSelectedCardChanged()
        {
            if (SelectedItemChanged != null)
                SelectedItemChanged(this, new EventArgs());
        }

        private void cmbCards_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This relies on Items and cmbCards.Items having the same order and count, as
            // LoadCards fills them.
            SelectedItem = Items[cmbCards.SelectedIndex];
            OnSelectedCardChanged();
        }

        private void LoadCards()
        {
            using (var loadingForm = new CogCommCardEthernetLoadingForm())
            {
                loadingForm.WaitMessage = "Discovering IO Boards...";
                loadingForm.WorkerAction = DiscoverCards;
                // Items and the drop-down list change only when the dialog returns OK.
                if (loadingForm.ShowDialog() == DialogResult.OK)
                {
                    Items = (loadingForm.Result as CogCommCards).ToList();
                    foreach (var card in Items)
                        cmbCards.Items.Add(card.Name);

                    // Setting index 0 fires SelectedIndexChanged, so SelectedItem is set and
                    // listeners hear of the first card without any user action.
                    if (cmbCards.Items.Count > 0)
                        cmbCards.SelectedIndex = 0;
                }
            }
        }

        private void DiscoverCards(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                e.Result = new CogCommCards();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                e.Cancel = true;
            }
        }
        private void CogCommCardSelector_Load(object sender, EventArgs e)
        {
            LoadCards();
        }
    }
}
