using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// An EasyBuilder pane's button as the action object a display action binds to: the action's enabled state,
    /// text, image and visibility go to the button, and the button's click activates the action.
    /// </summary>
    public class EZAction : ISolmetorActionObject
    {
        private ButtonBase mButton;
        private string mContextMenuText;
        private string mToolTipText;
        private bool mChecked;
        private int mImageIndex = -1;

        public EZAction(ButtonBase button)
        {
            mButton = button ?? throw new ArgumentNullException(nameof(button));
            mButton.Click += ButtonClick;
        }

        public event EventHandler Activate;

        public string MenuText
        {
            get { return mButton.Text; }
            set { mButton.Text = value; }
        }

        public string ContextMenuText
        {
            get { return mContextMenuText; }
            set { mContextMenuText = value; }
        }

        public string ToolTipText
        {
            get { return mToolTipText; }
            set { mToolTipText = value; }
        }

        public bool NewCheckedStatus
        {
            get { return !mChecked; }
        }

        public bool CheckedStatus
        {
            get { return mChecked; }
            set { mChecked = value; }
        }

        public int ImageIndex
        {
            get { return mImageIndex; }
            set { mImageIndex = value; }
        }

        public Image Image
        {
            get { return mButton.Image; }
            set { mButton.Image = value; }
        }

        public Size IconSize
        {
            get { return mButton.Image != null ? mButton.Image.Size : Size.Empty; }
        }

        public bool Visible
        {
            get { return mButton.Visible; }
            set { mButton.Visible = value; }
        }

        public bool Enabled
        {
            get { return mButton.Enabled; }
            set { mButton.Enabled = value; }
        }

        public bool BindToEnabled
        {
            get { return true; }
        }

        public bool BindToEvent
        {
            get { return true; }
        }

        public object Tag { get; set; }

        public void Dispose()
        {
            if (mButton != null)
            {
                mButton.Click -= ButtonClick;
                mButton = null;
            }
        }

        private void ButtonClick(object sender, EventArgs e)
        {
            Activate?.Invoke(this, EventArgs.Empty);
        }
    }
}
