// Stands in for the commercial toolbar and menu suite TD.SandBar: its toolbar and menu items, built on
// ToolStripMenuItem so that they show on the ToolStrip bars below, open their sub-items as drop-downs and merge with
// ToolStripManager.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandBar
{
    /// <summary>How an item takes part when two bars are merged.</summary>
    public enum ItemMergeAction
    {
        Add,
        Insert,
        Merge,
        Remove,
        Replace,
    }

    /// <summary>The base of every item on a toolbar or menu.</summary>
    public class ToolbarItemBase : ToolStripMenuItem
    {
        private bool beginGroup;
        private ItemMergeAction mergeAction = ItemMergeAction.Add;
        private Rectangle layoutBounds;

        public ToolbarItemBase()
        {
            DropDown.ItemAdded += (s, e) => InsertGroupSeparator(DropDownItems, e.Item);
        }

        /// <summary>True when a separator goes before this item.</summary>
        public bool BeginGroup
        {
            get { return beginGroup; }
            set
            {
                beginGroup = value;
                ToolStrip owner = Owner;
                if (value && owner != null)
                {
                    InsertGroupSeparator(owner.Items, this);
                }
            }
        }

        /// <summary>The item's shown and set state (ToolStripItem.Visible reports false while the bar is hidden).</summary>
        public new bool Visible
        {
            get { return Available; }
            set { Available = value; }
        }

        public virtual new string ToolTipText
        {
            get { return base.ToolTipText; }
            set { base.ToolTipText = value; }
        }

        public new ItemMergeAction MergeAction
        {
            get { return mergeAction; }
            set
            {
                mergeAction = value;
                switch (value)
                {
                    case ItemMergeAction.Insert: base.MergeAction = System.Windows.Forms.MergeAction.Insert; break;
                    case ItemMergeAction.Merge: base.MergeAction = System.Windows.Forms.MergeAction.MatchOnly; break;
                    case ItemMergeAction.Remove: base.MergeAction = System.Windows.Forms.MergeAction.Remove; break;
                    case ItemMergeAction.Replace: base.MergeAction = System.Windows.Forms.MergeAction.Replace; break;
                    default: base.MergeAction = System.Windows.Forms.MergeAction.Append; break;
                }
            }
        }

        /// <summary>The bounds the item was last laid out in.</summary>
        protected Rectangle LayoutBounds
        {
            get { return layoutBounds; }
        }

        /// <summary>Lays the item out in the given bounds and redraws it there.</summary>
        protected void ApplyLayout(Rectangle bounds, Graphics graphics, bool vertical, bool rightToLeft)
        {
            layoutBounds = bounds;
            RightToLeft = rightToLeft ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
            Invalidate();
        }

        internal static void InsertGroupSeparator(ToolStripItemCollection items, ToolStripItem item)
        {
            var groupItem = item as ToolbarItemBase;
            if (groupItem == null || !groupItem.BeginGroup)
            {
                return;
            }
            int index = items.IndexOf(item);
            if (index > 0 && !(items[index - 1] is ToolStripSeparator))
            {
                items.Insert(index, new ToolStripSeparator());
            }
        }
    }

    /// <summary>An item that can be pressed: raises Activate when clicked.</summary>
    public class ButtonItemBase : ToolbarItemBase
    {
        public event EventHandler Activate;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            OnActivate(e);
        }

        protected virtual void OnActivate(EventArgs e)
        {
            EventHandler handler = Activate;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    /// <summary>A toolbar button.</summary>
    public class ButtonItem : ButtonItemBase
    {
        public ButtonItem()
        {
            DisplayStyle = ToolStripItemDisplayStyle.Image;
        }

        /// <summary>The menu item that goes with this button (kept only: callers bind both to their action).</summary>
        public MenuButtonItem BuddyMenu { get; set; }
    }

    public class MenuPopupEventArgs : CancelEventArgs
    {
    }

    /// <summary>A menu item: its sub-items are the Items, shown as its drop-down.</summary>
    public class MenuItemBase : ButtonItemBase
    {
        public delegate void BeforePopupEventHandler(object sender, MenuPopupEventArgs e);

        private Size iconSize = new Size(16, 16);

        public event BeforePopupEventHandler BeforePopup;

        public ToolStripItemCollection Items
        {
            get { return DropDownItems; }
        }

        /// <summary>The size the item's icon is drawn at.</summary>
        public Size IconSize
        {
            get { return iconSize; }
            set { iconSize = value; }
        }

        protected override void OnDropDownShow(EventArgs e)
        {
            var args = new MenuPopupEventArgs();
            BeforePopupEventHandler handler = BeforePopup;
            if (handler != null)
            {
                handler(this, args);
            }
            if (args.Cancel)
            {
                HideDropDown();
                return;
            }
            base.OnDropDownShow(e);
        }
    }

    /// <summary>What opens a popup menu (here the drop-down menu item itself).</summary>
    public interface IPopupMenuHost
    {
    }

    /// <summary>The drop-down that shows a menu item's sub-items.</summary>
    public class PopupMenu : ToolStripDropDownMenu
    {
        public PopupMenu(MenuItemBase menu, IPopupMenuHost host)
        {
            OwnerItem = menu;
        }
    }

    /// <summary>A menu item whose sub-items are all of its DefaultChildType (another type throws
    /// InvalidCastException), shown in the popup menu that CreatePopupMenu makes.</summary>
    public class DropDownMenuItem : MenuItemBase, IPopupMenuHost
    {
        public DropDownMenuItem()
        {
            DropDown.ItemAdded += (s, e) =>
            {
                if (!(e.Item is ToolStripSeparator) && !DefaultChildType.IsInstanceOfType(e.Item))
                {
                    throw new InvalidCastException(e.Item.GetType() + " is not a " + DefaultChildType);
                }
            };
        }

        protected virtual Type DefaultChildType
        {
            get { return typeof(MenuButtonItem); }
        }

        protected virtual PopupMenu CreatePopupMenu(IPopupMenuHost host)
        {
            return new PopupMenu(this, host);
        }

        protected override ToolStripDropDown CreateDefaultDropDown()
        {
            return CreatePopupMenu(this);
        }
    }

    /// <summary>An item of a drop-down menu.</summary>
    public class MenuButtonItem : MenuItemBase
    {
        public MenuButtonItem()
        {
        }

        public MenuButtonItem(string text)
        {
            Text = text;
        }

        public new Shortcut Shortcut
        {
            get { return (Shortcut)ShortcutKeys; }
            set { ShortcutKeys = (Keys)value; }
        }
    }

    /// <summary>A top-level item of a menu bar.</summary>
    public class MenuBarItem : MenuItemBase
    {
        public MenuBarItem()
        {
        }

        public MenuBarItem(string text)
        {
            Text = text;
        }
    }

    /// <summary>A menu that is not on a bar: shown as a context menu of the controls that MenuBar.SetSandBarMenu names.</summary>
    public class ContextMenuBarItem : MenuItemBase
    {
        /// <summary>Shows the items as a context menu at the given point of the control.</summary>
        public void Show(Control control, Point point)
        {
            DropDown.Show(control, point);
        }
    }

    /// <summary>A combo box on a toolbar.</summary>
    public class ComboBoxItem : ToolStripComboBox
    {
    }
}
