using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls.Implementation
{
    /// <summary>
    /// Describes a tool strip button that works with a ToolPalette instance.
    /// </summary>
    /// <remarks>Used for ToolPalette behavior which is specific to Vision Pro 6 and below.</remarks>
    public abstract class ToolPaletteToolButtonBase : ToolStripMenuItem, IToolPaletteToolButton, INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Fills with default settings when inheriting.
        /// </summary>
        protected ToolPaletteToolButtonBase()
        {
            DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleLeft;
            // Default menu item size: 152 by 22.
            Size = new Size(152, 22);
        }

        #endregion

        #region Public methods and properties

        /// <summary>
        /// Implements INotifyPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the IToolPaletteTool object on this toolstrip button.
        /// </summary>
        public abstract IToolPaletteTool Tool { get; }

        /// <summary>
        /// Rejects clicks when the button is set to check on click.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            // Checked is owned by Activate and Deactivate. Letting a click toggle it would leave
            // Checked out of step with IsActive, so CheckOnClick throws NotSupportedException.
            if (CheckOnClick)
            {
                throw new NotSupportedException(
                    Resources.RkImageMaskCogToolPaletteButtonCannotBeCheckOnClick);
            }
            else
            {
                base.OnClick(e);
            }
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // A local copy keeps a handler unsubscribing between the null check and the call from
            // causing a null reference.
            PropertyChangedEventHandler temp = PropertyChanged;

            if (temp != null)
            {
                temp(this, new PropertyChangedEventArgs(propertyName));
            }
        }



        /// <summary>
        /// Forwards to the ToolStripItem Image property.
        /// </summary>
        Image IToolPaletteToolButton.Image
        {
            get
            {
                return Image;
            }
        }

        /// <summary>
        /// Activates this tool strip button and places it into the "checked" state.
        /// This method is intended to be used only in ToolPalette.
        /// </summary>
        public void Activate()
        {
            // No effect when already active. OnActivate runs before the state flips, so if it
            // throws the button stays inactive and unchecked. PropertyChanged fires only on a real
            // change.
            if (!IsActive)
            {
                OnActivate();

                IsActive = true;
                Checked = true;
                OnPropertyChanged("IsActive"); //Helps with sync issues.
            }
        }

        /// <summary>
        /// Gets a value indicating whether this tool strip button is currently active.
        /// </summary>
        public bool IsActive
        {
            get;
            private set;
        }

        /// <summary>
        /// Deactivate this tool strip button and places it into the "unchecked" state.
        /// This method is intended to be used only in ToolPalette.
        /// </summary>
        public void Deactivate()
        {
            // Mirrors Activate: no effect when inactive, OnDeactivate runs first, and Checked
            // always tracks IsActive.
            if (IsActive)
            {
                OnDeactivate();

                IsActive = false;
                Checked = false;
                OnPropertyChanged("IsActive"); //helps with sync issues.
            }
        }

        #endregion

        #region Nonpublic methods and properties

        /// <summary>
        /// Is required because for ToolPaletteToolButton, we want the tool to become enabled.
        /// But for KeyGesture, we don't because that will just enable the tool constantly.
        /// </summary>
        protected abstract void OnActivate();

        /// <summary>
        /// Is required because for ToolPaletteToolButton, we want the tool to become disabled.
        /// But for KeyGesture, we don't because that will just enable the tool constantly.
        /// </summary>
        protected abstract void OnDeactivate();

        /// <summary>
        /// Hidden from property browsers; it forwards to the public abstract Tool.
        /// </summary>
        [Browsable(false)]
        IToolPaletteTool IToolPaletteToolButton.Tool
        {
            get
            {
                return Tool;
            }
        }


        #endregion



    }
}
