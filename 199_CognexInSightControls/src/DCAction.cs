using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// A container for a DotNetBar ButtonX element.  Only the required methods of ISolmetorActionObject
    /// are implemented.
    /// </summary>
    public class DCAction : ISolmetorActionObject
    {
        /// <summary>
        /// The button is not null-checked; every member that reads it throws if it is null.
        /// </summary>
        private ButtonX mObj;
        private bool mBindToEnabled;
        private bool mBindToEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="obj">ButtonX object that implements the command.</param>
        public DCAction(ButtonX obj)
            : this(obj, true, true)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="obj">ButtonX object that implements the command.</param>
        public DCAction(ButtonX obj, bool bindToEnabled, bool bindToEvent)
        {
            // The one-argument constructor passes true for both bind flags.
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
            // Menu text, context menu text, image index, image and icon size are fixed values
            // here; their setters discard input.
            get { return string.Empty; }
            set { }
        }
        
        /// <summary>
        /// Text representing the command as it would show up in a context menu.
        /// </summary>
        public string ContextMenuText
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// Text representing the command as it would show up in a tool tip or tool bar.
        /// </summary>
        public string ToolTipText
        {
            get { return this.mObj.Tooltip; }
            set { this.mObj.Tooltip = value; }
        }

        /// <summary>
        /// Returns the opposite of the current checked status.
        /// </summary>
        public bool NewCheckedStatus
        {
            // Computed from the button's Checked value each time it is read, never stored.
            get { return !this.mObj.Checked; }
        }

        /// <summary>
        /// Indicates whether or not the underlying item is checked.
        /// </summary>
        public bool CheckedStatus
        {
            get { return mObj.Checked; }
            set { mObj.Checked = value; }
        }

        /// <summary>
        /// Index of the image that represents a menu button.
        /// </summary>
        public int ImageIndex
        {
            get { return -1; }
            set { }
        }

        /// <summary>
        /// Image to use for a command if no index is given.
        /// </summary>
        public Image Image
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Size of the image to display.  Default size is 16 x 16.
        /// </summary>
        public Size IconSize
        {
            // Returns Size.Empty, not the 16 x 16 default.
            get { return Size.Empty; }
        }

        /// <summary>
        /// Indicates whether or not the underlying object is visible.
        /// </summary>
        public bool Visible
        {
            get { return this.mObj.Visible; }
            // Reading reflects the button, but assignments are ignored.
            set { }
        }

        /// <summary>
        /// Event to fire when the user triggers this command.
        /// </summary>
        public event EventHandler Activate
        {
            // Activate maps onto the button's Click event, so removal must pass the same delegate
            // that was added.
            add { this.mObj.Click += value; }
            remove { this.mObj.Click -= value; }
        }

        /// <summary>
        /// Indicates whether or not the underlying object is enabled.
        /// </summary>
        public bool Enabled
        {
            get { return this.mObj.Enabled; }
            set { this.mObj.Enabled = value; }
        }

        /// <summary>
        /// Indicates whether or not the Enabled attribute should be automatically 
        /// bound and managed by SOLMETOR.
        /// </summary>
        public bool BindToEnabled
        {
            // Both bind flags are fixed at construction.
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
        /// The action owns nothing to release: the button it wraps stays its form's.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Container for object specific data.
        /// </summary>
        public object Tag
        {
            get { return this.mObj.Tag; }
            set { this.mObj.Tag = value; }
        }

        #endregion
    }
}
