using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Design;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Represents a container with a title, which effectivly groups the contained controls.
    /// </summary>
    public class GroupBox : RadGroupBox, ICognexControl
    {
        // Cached to avoid unnecessary lookups.
        static private readonly string themeClassName;

        static GroupBox()
        {
            // The Telerik theme is looked up by class name, so this control reports the base
            // RadGroupBox name and takes its styling from that theme.
            themeClassName = typeof(RadGroupBox).FullName;
        }

        /// <summary>
        /// Gets or sets the fully qualified name of the class that provides the themeing for this control.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get
            {
                return themeClassName;
            }

            // Ignored so that the designer or a theme loader can never point this control at a
            // theme class that does not exist.
            set
            {
                // No-op.
            }
        }

        /// <summary>
        /// Determines whether the ampersand character in the title will be treated as mnemonic or not.
        /// </summary>
        [Description("Determines whether the ampersand character in the title will be treated as mnemonic or not.")]
        [System.ComponentModel.DefaultValue(true)]
        public bool UseMnemonic
        {
            get
            {
                return this.GroupBoxElement.Header.TextPrimitive.UseMnemonic;
            }

            set
            {
                this.GroupBoxElement.Header.TextPrimitive.UseMnemonic = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public GroupBox()
        {
            Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
            this.DoubleBuffered = true;
            UseMnemonic = true;
        }

        #region Destructor / Dispose()
        //
        // A protected virtual Dispose method, and finalizer for the class,
        // implementing the IDisposable pattern so derived classes may override dispose
        // functionality properly.
        //
        public void Dispose()
        {
            // dispose managed and unmanaged objects
            this.Dispose(true);

            // the Dispose call includes an explicit call to GC.SuppressFinalize only if 
            // the Dispose(bool) method returned normally, that is, without an exception. 
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        ~GroupBox()
        {
            this.Dispose(false);
        }

        #endregion Destructor / Dispose()

        #region Methods
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            // Recompute internal size when a control is added explicitly (event is fired off when the control is first added)
            // We have to do this ourselves because the parent (RadGroupBox) will not recompute the size of the box when
            // a control is added in the constructor (bug?). If added from the designer, it's called then. But if we then
            // programatically add controls at runtime, it's not on the designer and the size will not be accurate.
            if (AutoSize)
            {
                Size sz = this.ClientSize;
                // The box only grows when a control sticks out past the current client area; it
                // never shrinks here.
                if (e.Control.Right > sz.Width)
                {
                    // For example, a control whose Right is 150, with right padding 2 and right
                    // margin 3, makes the client width 155.
                    sz.Width = e.Control.Right + Padding.Right + e.Control.Margin.Right;
                }

                if (e.Control.Bottom > sz.Height)
                {
                    sz.Height = e.Control.Bottom + Padding.Bottom + e.Control.Margin.Bottom;
                }

                this.ClientSize = sz;
            }
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            if (this.UseMnemonic && IsMnemonic(charCode, this.HeaderText))
            {
                // The group box takes focus itself when its header's access key is pressed.
                return this.Focus();
            }

            return base.ProcessMnemonic(charCode);
        }

        private void AdjustForeColor()
        {
            // Assume RadGroupBox implementation and depend on implementation smarts for efficiency
            if (this.GroupBoxElement.Header.Fill.BackColor != this.BackColor)
            {
                this.GroupBoxElement.Header.Fill.BackColor = this.BackColor;
            }

            GroupBoxContent gbc = this.GroupBoxElement.Content;
            // A single colour makes the content fill flat instead of a gradient.
            gbc.Fill.NumberOfColors = 1;
            // Child index 1 is expected to be the border; the type check leaves the border
            // unchanged if the element tree is laid out differently.
            if (gbc.Children.Count > 1)
            {
                BorderPrimitive bp = gbc.Children[1] as BorderPrimitive;
                if (bp != null)
                {
                    bp.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
                    bp.BoxStyle = BorderBoxStyle.FourBorders;
                }
            }
        }

        protected override void OnLoad(Size desiredSize)
        {
            base.OnLoad(desiredSize);

            // Header and border colours are applied after loading and again whenever the parent's
            // back colour changes, so the header keeps matching the box.
            this.AdjustForeColor();
        }

        protected override void OnParentBackColorChanged(EventArgs e)
        {
            base.OnParentBackColorChanged(e);

            this.AdjustForeColor();
        }
        #endregion Methods
    }
}
