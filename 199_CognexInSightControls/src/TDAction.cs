using System;
using System.Windows.Forms;
using System.Drawing;
using TD.SandBar;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// A container for divelements elements.  Only the required methods of ISolmetorActionObject
    /// are implemented.
    /// </summary>
    public class TDAction : ISolmetorActionObject
    {
        /// <summary>
        /// Held as object, so each member tests the runtime type. Unsupported types give defaults:
        /// empty text, -1, null, Size.Empty, false, or true for Visible. Their setters do nothing.
        /// </summary>
        private object mObj;
        private bool mBindToEnabled;
        private bool mBindToEvent;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="obj">Toolbar or menu item that implements the command.</param>
        public TDAction(object obj)
            : this(obj, true, true)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="obj">Toolbar or menu item that implements the command.</param>
        public TDAction(object obj, bool bindToEnabled, bool bindToEvent)
        {
            this.mObj = obj;
            this.mBindToEnabled = bindToEnabled;
            this.mBindToEvent = bindToEvent;
        }

        #region ISolmetorActionObject Members
        /// <summary>
        /// Text representing the command as it would show up in a menu.
        /// </summary>
        public string MenuText
        {
            get
            {
                string retval = string.Empty;

                // Menu text is available only for MenuButtonItem. A null value is ignored rather
                // than clearing the text.
                MenuButtonItem item = this.mObj as MenuButtonItem;
                if (item != null)
                {
                    retval = item.Text;
                }

                return retval;
            }
            set
            {
                MenuButtonItem item = this.mObj as MenuButtonItem;
                if ((item != null) && (value != null))
                {
                    item.Text = value;
                }
            }
        }

        /// <summary>
        /// Text representing the command as it would show up in a context menu.
        /// </summary>
        public string ContextMenuText
        {
            get { return string.Empty; }
            set {}
        }

        /// <summary>
        /// Text representing the command as it would show up in a tool tip or tool bar.
        /// </summary>
        public string ToolTipText
        {
            get
            {
                string retval = string.Empty;

                // Tooltip text is available only for ButtonItem; other types read empty and ignore
                // writes.
                ButtonItem item = this.mObj as ButtonItem;
                if (item != null)
                {
                    retval = item.ToolTipText;
                }

                return retval;
            }
            set
            {
                ButtonItem item = this.mObj as ButtonItem;
                if ((item != null) && (value != null))
                {
                    item.ToolTipText = value;
                }
            }
        }

        /// <summary>
        /// Returns the opposite of the current checked status.
        /// </summary>
        public bool NewCheckedStatus
        {
            get
            {
                bool retval = false;

                // The first matching type wins, and any other object reads false.
                if (this.mObj is MenuButtonItem)
                {
                    MenuButtonItem item = this.mObj as MenuButtonItem;
                    retval = !item.Checked;
                }
                else if (this.mObj is ButtonItem)
                {
                    ButtonItem item = this.mObj as ButtonItem;
                    retval = !item.Checked;
                }

                return retval;
            }
        }

        /// <summary>
        /// Indicates whether or not the underlying item is checked.
        /// </summary>
        public bool CheckedStatus
        {
            get
            {
                bool retval = false;

                if (this.mObj is MenuButtonItem)
                {
                    retval = ((MenuButtonItem)this.mObj).Checked;
                }
                else if (this.mObj is ButtonItem)
                {
                    retval = ((ButtonItem)this.mObj).Checked;
                }

                return retval;
            }
            set
            {
                if (this.mObj is MenuButtonItem)
                {
                    ((MenuButtonItem)this.mObj).Checked = value;
                }
                else if (this.mObj is ButtonItem)
                {
                    ((ButtonItem)this.mObj).Checked = value;
                }
            }
        }

        /// <summary>
        /// Index of the image that represents a menu button.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                int retval = -1;

                if (this.mObj is MenuButtonItem)
                {
                    MenuButtonItem item = this.mObj as MenuButtonItem;
                    retval = item.ImageIndex;
                }
                else if (this.mObj is ButtonItem)
                {
                    ButtonItem item = this.mObj as ButtonItem;
                    retval = item.ImageIndex;
                }

                return retval;
            }
            set
            {
                if (this.mObj is MenuButtonItem)
                {
                    MenuButtonItem item = this.mObj as MenuButtonItem;
                    item.ImageIndex = value;
                }
                else if (this.mObj is ButtonItem)
                {
                    ButtonItem item = this.mObj as ButtonItem;
                    item.ImageIndex = value;
                }
                else if (this.mObj is ColorMenu)
                {
                    ColorMenu item = this.mObj as ColorMenu;
                    item.ImageIndex = value;
                }
            }
        }

        /// <summary>
        /// Image to use for a command if no index is given.
        /// </summary>
        public Image Image
        {
            get
            {
                Image retval = null;

                // Image and IconSize are supported only for MenuButtonItem.
                if (this.mObj is MenuButtonItem)
                {
                    MenuButtonItem item = this.mObj as MenuButtonItem;
                    retval = item.Image;
                }

                return retval;
            }
            set
            {
                if (this.mObj is MenuButtonItem)
                {
                    MenuButtonItem item = this.mObj as MenuButtonItem;
                    item.Image = value;
                }
            }
        }

        /// <summary>
        /// Size of the image to display.  Default size is 16 x 16.
        /// </summary>
        public Size IconSize
        {
            get
            {
                Size retval = Size.Empty;

                if (this.mObj is MenuButtonItem)
                {
                    MenuButtonItem item = this.mObj as MenuButtonItem;
                    retval = item.IconSize;
                }

                return retval;
            }
        }

        /// <summary>
        /// Indicates whether or not the underlying object is visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                // Non-menu objects report visible by default, and their Visible setter does
                // nothing.
                bool retval = true;

                if (this.mObj is MenuButtonItem)
                {
                    retval = ((MenuButtonItem)this.mObj).Visible;
                }

                return retval;
            }
            set
            {
                if (this.mObj is MenuButtonItem)
                {
                    ((MenuButtonItem)this.mObj).Visible = value;
                }
            }
        }

        /// <summary>
        /// Event to fire when the user triggers this command.
        /// </summary>
        public event EventHandler Activate
        {
            add
            {
                // Handlers on unsupported types are silently dropped, so they never fire.
                if (this.mObj is MenuButtonItem)
                {
                    MenuButtonItem mbi = this.mObj as MenuButtonItem;
                    mbi.Activate += value;
                }
                else if (this.mObj is ButtonItem)
                {
                    ButtonItem bi = this.mObj as ButtonItem;
                    bi.Activate += value;
                }
            }
            remove
            {
                if (this.mObj is MenuButtonItem)
                {
                    MenuButtonItem mbi = this.mObj as MenuButtonItem;
                    mbi.Activate -= value;
                }
                else if (this.mObj is ButtonItem)
                {
                    ButtonItem bi = this.mObj as ButtonItem;
                    bi.Activate -= value;
                }
            }
        }

        /// <summary>
        /// Indicates whether or not the underlying object is enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                bool retval = false;

                // Control is tested first, then the SandBar bases. Unknown types read as disabled,
                // unlike Visible, which defaults to true.
                if (this.mObj is Control)
                {
                    Control ctrl = this.mObj as Control;
                    retval = ctrl.Enabled;
                }
                else if (this.mObj is MenuItemBase)
                {
                    MenuItemBase mi = this.mObj as MenuItemBase;
                    retval = mi.Enabled;
                }
                else if (this.mObj is ButtonItemBase)
                {
                    ButtonItemBase bi = this.mObj as ButtonItemBase;
                    retval = bi.Enabled;
                }
                else if (this.mObj is ComboBoxItem)
                {
                    ComboBoxItem bi = this.mObj as ComboBoxItem;
                    retval = bi.Enabled;
                }

                return retval;
            }
            set
            {
                if (this.mObj is Control)
                {
                    Control ctrl = this.mObj as Control;
                    ctrl.Enabled = value;
                }
                else if (this.mObj is MenuItemBase)
                {
                    MenuItemBase mi = this.mObj as MenuItemBase;
                    mi.Enabled = value;
                }
                else if (this.mObj is ButtonItemBase)
                {
                    ButtonItemBase bi = this.mObj as ButtonItemBase;
                    bi.Enabled = value;
                }
                else if (this.mObj is ComboBoxItem)
                {
                    ComboBoxItem bi = this.mObj as ComboBoxItem;
                    bi.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Indicates whether or not the Enabled attribute should be automatically 
        /// bound and managed by SOLMETOR.
        /// </summary>
        public bool BindToEnabled
        {
            get { return this.mBindToEnabled; }
        }

        /// <summary>
        /// Indicates whether the default event should be managed by SOLMETOR.  If this
        /// is true, no additional event should be subscribed.
        /// </summary>
        public bool BindToEvent
        {
            get { return this.mBindToEvent; }
        }

        /// <summary>
        /// Container for object specific data.
        /// </summary>
        /// <summary>
        /// The action owns nothing to release: the item it wraps stays its form's.
        /// </summary>
        public void Dispose()
        {
        }

        public object Tag
        {
            get
            {
                // When both casts succeed, ButtonItem takes precedence.
                ButtonItem bi = this.mObj as ButtonItem;
                MenuButtonItem mbi = this.mObj as MenuButtonItem;
                if (bi != null)
                    return bi.Tag;
                else if (mbi != null)
                    return mbi.Tag;
                else
                    return null;
            }
            set
            {
                ButtonItem bi = this.mObj as ButtonItem;
                MenuButtonItem mbi = this.mObj as MenuButtonItem;
                if (bi != null)
                    bi.Tag = value;
                else if (mbi != null)
                    mbi.Tag = value;
            }
        }

        #endregion
    }
}
