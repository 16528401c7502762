using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    public partial class SelectFixturesDialog : Cognex.InSight.Controls.UI.Dialog
    {
        private List<FixtureItem> mFixtureList;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectFixturesDialog"/> class.
        /// </summary>
        public SelectFixturesDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the fixture items.
        /// </summary>
        /// <value>
        /// The fixture items.
        /// </value>
        public List<FixtureItem> FixtureItems
        {
            get { return mFixtureList; }
            set
            {
                mFixtureList = value;
                listBox.Items.Clear();
                // Replaces the whole list; setting a null value throws. Each row shows the
                // fixture's ToString and keeps the fixture as its value.
                listBox.Items.AddRange(mFixtureList.Select(f => new RadListDataItem(f.ToString(), f)));
            }
        }

        /// <summary>
        /// Gets the selected fixture items.
        /// </summary>
        /// <value>
        /// The selected fixture items.
        /// </value>
        public List<FixtureItem> SelectedFixtureItems
        {
            // The selection can include several items (MultiExtended). A value that is not a
            // FixtureItem becomes null in the list.
            get { return listBox.SelectedItems.Cast<Telerik.WinControls.UI.RadListDataItem>().Select(i => i.Value as FixtureItem).ToList(); }
        }
    }
}
