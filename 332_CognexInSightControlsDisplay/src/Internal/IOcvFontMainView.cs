/*
 * Exposes a font editing view through properties and list operations. A caller reads and writes
 * the font name and polarity, sets which buttons are enabled, and fills or clears the list items
 * and their images. It also seeds the tree with a root node and a selected node. Properties with
 * only setters let the caller push state that it cannot read back.
 */
using System.Windows.Forms;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IOcvFontMainView
    {
        System.Windows.Forms.Cursor CurrentCursor { set; }
        string FontName { get; set; }
        bool UseDarkOnLightPolarity { get; set; }
        bool UseLightOnDarkPolaity { get; set; }
        bool EnableModelOrInstance { get; set; }
        bool EnablePolarityGroupBox { set; }
        bool DeleteAllEnabled { set; }
        bool RelabelEnabled { set; }
        bool EnableCheckboxEnabled { set; }
        bool DeleteEnabled { set; }
        bool ShowSelectedItem { get; set; }
        ISolmetorImageBuffer SelectedImage { set; }
        int SelectedItemIndex { get; set; }


        ListView.SelectedListViewItemCollection SelectedItems { get; }

        ImageList LargeImages { set; }
        ListViewItem[] ListItems { get; set; }
        void AddListItem(ListViewItem item);
        void RemoveListItem(ListViewItem item);
        void ClearListItems();

        void SetListItemFontEnableState(int index, bool enabled);
        void RefreshList();
        void ClearListSelection();

        TreeNode SelectedTreeNode { set; }
        void InitTree(TreeNode root, TreeNode selected);
    }
}
