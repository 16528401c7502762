/*
 * CCAction wraps one WinForms object (a ToolStripMenuItem, a ToolStripButton or a Control) behind
 * the ISolmetorActionObject interface, so callers can read and set text, checked state, images,
 * visibility, enabled state and click handlers without knowing which kind it holds. Most members
 * test the wrapped object's runtime type and forward to the matching property or event. When the
 * object is not a kind a member handles, its getter returns a fixed default and its setter does
 * nothing. The two bind flags are fixed at construction and are only reported back.
 */
using System;
using Cognex.InSight.Controls;
using System.Windows.Forms;
using System.Drawing;



namespace  Cognex.InSight.Controls
{

    /// <summary>
    /// We have our own SOLMETOR actions, because we need to bind Items and Controls
    /// </summary>
    public class CCAction : Cognex.InSight.ISolmetorActionObject
    {
        #region Field

        /// <summary>
        /// Set once in the constructor and never reassigned; it may be null or any type, in which
        /// case every type test below fails and each member falls back to its default.
        /// </summary>
        private Object mObj;
        /// <summary>
        /// Only read back through BindToEnabled; nothing in this class acts on it.
        /// </summary>
        private bool mBindToEnabled;
        /// <summary>
        /// Only read back through BindToEvent; nothing in this class acts on it.
        /// </summary>
        private bool mBindToEvent;

        #endregion Field




        #region Constructor

        /// <summary>
        /// Both bind flags default to true.
        /// </summary>
        public CCAction(Object obj)
            : this(obj, true, true)
        {
        }

        /// <summary>
        /// The object is stored without any type or null check, so an unsupported object only shows
        /// up as members returning defaults.
        /// </summary>
        public CCAction(Object obj, bool bindToEnabled, bool bindToEvent)
        {
            mObj = obj;
            mBindToEnabled = bindToEnabled;
            mBindToEvent = bindToEvent;
        }


        #endregion Constructor



        #region Property

        /// <summary>
        /// Applies only to a ToolStripMenuItem; for a button or control the text reads as empty and
        /// writes are dropped.
        /// </summary>
        public string MenuText
        {
            get
            {
                string st = string.Empty;

                ToolStripMenuItem mi = mObj as ToolStripMenuItem;



                if (mi != null)
                {
                    st = mi.Text;
                }

                return st;
            }

            set
            {
                ToolStripMenuItem mi = mObj as ToolStripMenuItem;

                // A null value is ignored, so the text can be set to an empty string but never to
                // null.
                if (mi != null && value != null)
                {
                    mi.Text = value;
                }
            }
        }


        /// <summary>
        /// Always reads as empty, and the setter discards its value.
        /// </summary>
        public string ContextMenuText
        {
            get
            {
                return string.Empty;
            }

            set
            {
            }
        }


        /// <summary>
        /// Applies only to a ToolStripButton; a menu item's tooltip is neither read nor written
        /// here.
        /// </summary>
        public string ToolTipText
        {
            get
            {
                string st = string.Empty;
                ToolStripButton btn = mObj as ToolStripButton;

                if (btn != null)
                {
                    st = btn.ToolTipText;
                }

                return st;
            }

            set
            {
                ToolStripButton btn = mObj as ToolStripButton;

                if (btn != null && value != null)
                {
                    btn.ToolTipText = value;
                }
            }
        }


        // returns the checked state the menu/button will have after it is selected.
        public bool NewCheckedStatus
        {
            // Reports the negation of the current Checked state, for example false for a checked
            // button. Any other object gives false.
            get
            {
                bool checkedStatus = false;

                if (mObj is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = mObj as ToolStripMenuItem;

                    checkedStatus = !item.Checked;
                }
                else if (mObj is ToolStripButton)
                {
                    ToolStripButton comBox = mObj as ToolStripButton;

                    checkedStatus = !comBox.Checked;
                }

                return checkedStatus;
            }
        }


        /// <summary>
        /// Reads false for objects other than a menu item or button, and the setter ignores them.
        /// </summary>
        public bool CheckedStatus
        {
            get
            {
                bool checkedStatus = false;

                if (mObj is ToolStripMenuItem)
                {
                    checkedStatus = (mObj as ToolStripMenuItem).Checked;
                }
                else if (mObj is ToolStripButton)
                {
                    checkedStatus = (mObj as ToolStripButton).Checked;
                }

                return checkedStatus;
            }

            set
            {
                if (mObj is ToolStripMenuItem)
                {
                    (mObj as ToolStripMenuItem).Checked = value;
                }
                else if (mObj is ToolStripButton)
                {
                    (mObj as ToolStripButton).Checked = value;
                }
            }
        }


        /// <summary>
        /// Reads -1 when the object is neither a menu item nor a button.
        /// </summary>
        public int ImageIndex
        {
            get
            {
                int imageIndex = -1;

                if (mObj is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = mObj as ToolStripMenuItem;

                    imageIndex = item.ImageIndex;
                }
                else if (mObj is ToolStripButton)
                {
                    ToolStripButton button = mObj as ToolStripButton;

                    imageIndex = button.ImageIndex;
                }
                return imageIndex;
            }

            set
            {
                // Values below -1 are dropped, so -2 leaves the index unchanged, while -1 is
                // passed through.
                if (value >= -1)
                {
                    if (mObj is ToolStripMenuItem)
                    {
                        ToolStripMenuItem item = mObj as ToolStripMenuItem;

                        // The index is only applied once the item sits on a strip that has an
                        // ImageList; before that, the call has no effect.
                        if (item.Owner != null && item.Owner.ImageList != null)
                        {
                            item.ImageIndex = value;
                        }
                    }
                    else if (mObj is ToolStripButton)
                    {
                        ToolStripButton btn = mObj as ToolStripButton;

                        if (btn.Owner != null && btn.Owner.ImageList != null)
                        {
                            btn.ImageIndex = value;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Only a menu item's Image is read or written here; a button's image is reachable only
        /// through IconSize.
        /// </summary>
        public Image Image
        {
            get
            {
                Image image = null;

                if (mObj is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = mObj as ToolStripMenuItem;

                    image = item.Image;
                }

                return image;
            }

            set
            {
                if (mObj is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = mObj as ToolStripMenuItem;

                    item.Image = value;
                }
            }
        }


        /// <summary>
        /// Only buttons report a size; a menu item or control gives Size.Empty.
        /// </summary>
        public System.Drawing.Size IconSize
        {
            get
            {
                System.Drawing.Size IconSize = System.Drawing.Size.Empty;

                if (mObj is ToolStripButton)
                {
                    ToolStripButton btn = mObj as ToolStripButton;

                    // A button with no image leaves the size empty.
                    if (btn.Image != null)
                    {
                        IconSize = btn.Image.Size;
                    }
                }

                return IconSize;
            }
        }


        /// <summary>
        /// Any object that is not a menu item reads as visible, whatever its own Visible value is.
        /// </summary>
        public bool Visible
        {
            get
            {
                bool visible = true;

                if (mObj is ToolStripMenuItem)
                {
                    visible = (mObj as ToolStripMenuItem).Visible;
                }

                return visible;
            }

            set
            {
                // Only menu items can be hidden or shown through this action.
                if (mObj is ToolStripMenuItem)
                {
                    (mObj as ToolStripMenuItem).Visible = value;
                }
            }
        }


        /// <summary>
        /// Subscriptions go straight to the wrapped item's Click event. A plain Control gets no
        /// handler, and the call does not fail.
        /// </summary>
        public event EventHandler Activate
        {
            add
            {
                if (mObj is ToolStripMenuItem)
                {
                    ToolStripMenuItem mi = mObj as ToolStripMenuItem;

                    mi.Click += value;
                    return;
                }

                if (mObj is ToolStripButton)
                {
                    ToolStripButton btn = mObj as ToolStripButton;

                    btn.Click += value;
                    return;
                }

            }

            // Removal works only with the same delegate instance that was added, as with any .NET
            // event.
            remove
            {
                if (mObj is ToolStripMenuItem)
                {
                    ToolStripMenuItem mi = mObj as ToolStripMenuItem;

                    mi.Click -= value;
                    return;
                }

                if (mObj is ToolStripButton)
                {
                    ToolStripButton btn = mObj as ToolStripButton;

                    btn.Click -= value;
                    return;
                }

            }

        }



        /// <summary>
        /// Unlike the other members, this one also handles a plain Control. ToolStrip items derive
        /// from ToolStripItem rather than Control, so the Control test never catches a menu item or
        /// button.
        /// </summary>
        public bool Enabled
        {

            get
            {
                // Objects of an unhandled type read as disabled.
                bool enabled = false;

                if (mObj is Control)
                {
                    Control control = mObj as Control;

                    enabled = control.Enabled;

                }
                else if (mObj is ToolStripMenuItem)
                {
                    ToolStripMenuItem mi = mObj as ToolStripMenuItem;

                    enabled = mi.Enabled;
                }
                else if (mObj is ToolStripButton)
                {
                    ToolStripButton btn = mObj as ToolStripButton;

                    enabled = btn.Enabled;
                }

                return enabled;
            }

            set
            {
                // Each branch returns after setting the state, so at most one target is changed.
                if (mObj is Control)
                {
                    Control control = mObj as Control;

                    control.Enabled = value;

                    return;
                }

                if (mObj is ToolStripMenuItem)
                {
                    ToolStripMenuItem mi = mObj as ToolStripMenuItem;

                    mi.Enabled = value;

                    return;
                }

                if (mObj is ToolStripButton)
                {
                    ToolStripButton btn = mObj as ToolStripButton;

                    btn.Enabled = value;

                    return;
                }
            }
        }

        /// <summary>
        /// Reports the flag given at construction; it defaults to true with the one-argument
        /// constructor.
        /// </summary>
        public bool BindToEnabled
        {
            get
            {
                return mBindToEnabled;
            }
        }

        /// <summary>
        /// Reports the flag given at construction; it defaults to true with the one-argument
        /// constructor.
        /// </summary>
        public bool BindToEvent
        {
            get
            {
                return mBindToEvent;
            }
        }

        /// <summary>
        /// The wrapped menu item, button or control belongs to its form, which disposes it; the action
        /// holds nothing of its own to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Only button and menu item tags are exposed; a plain Control's Tag reads as null, and
        /// setting it does nothing.
        /// </summary>
        public Object Tag
        {
            get
            {
                ToolStripButton btn = mObj as ToolStripButton;
                if (btn != null)
                {
                    return btn.Tag;
                }
                ToolStripMenuItem mnu = mObj as ToolStripMenuItem;
                if (mnu != null)
                {
                    return mnu.Tag;
                }
                return null;
            }
            set
            {
                // The button is tested first, and the else branch makes sure only one item's Tag
                // is assigned.
                ToolStripButton btn = mObj as ToolStripButton;
                if (btn != null)
                {
                    btn.Tag = value;
                }
                else
                {
                    ToolStripMenuItem mnu = mObj as ToolStripMenuItem;
                    if (mnu != null)
                    {
                        mnu.Tag = value;
                    }
                }
            }
        }


        #endregion Property
    }






}
