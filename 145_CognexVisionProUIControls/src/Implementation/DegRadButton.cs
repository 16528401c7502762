using System;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls.Implementation
{
    /// <summary>
    /// Implementation.DegRadButton indicates whether numerical properties are presented 
    /// in degrees or radians. It inherits System.Windows.Forms.Button. 
    /// </summary>
    [
        System.Drawing.ToolboxBitmapAttribute(typeof(ResourceFinder), "Cognex.VisionProUI.Controls.Bitmaps.DegRadButton.bmp"),
        System.ComponentModel.ToolboxItem(true)
    ]
    public class DegRadButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Starts true, so a new button shows degrees and RefreshDegMode in the constructor
        /// installs the radian-to-degree converter once a numeric control is attached.
        /// </summary>
        private bool            _mInDegMode       = true   ;
        private INumericControl _mNumericControl          ;

        /// <summary>
        /// Both factors are compile-time constants; for example 90 degrees times PI/180 gives about
        /// 1.5708 radians, and 1.5708 times 180/PI gives back about 90.
        /// </summary>
        private const double McDegToRadFactor =  Math.PI / 180;
        private const double McRadToDegFactor =  180 / Math.PI ;

        /// <summary>
        /// One shared converter is enough because it holds no state; every button in degree mode
        /// assigns the same instance.
        /// </summary>
        private static IDoubleConverter mRadToDegConverter;

        static DegRadButton()
        {
            mRadToDegConverter = new RadToDegConverter();
        }

        /// <summary>
        /// Construct an Implementation.DegRadButton instance.
        /// </summary>
        public DegRadButton()
        {
            // initialize control to display degrees
            RefreshDegMode();
        }

        /// <summary>
        /// Gets or sets value indicating whether the control is in degree mode.
        /// </summary>
        [DefaultValue(true)]
        public bool InDegMode
        {
            get
            {
                return _mInDegMode;
            }

            set
            {
                // The value is compared first so that setting the same mode does not reassign the
                // converter or the scale on the numeric control.
                if (value != _mInDegMode)
                {
                    _mInDegMode = value;
                    RefreshDegMode();
                }
            }
        }

        /// <summary>
        /// Gets or sets the numeric control that is associated with the toggle control.
        /// </summary>
        [DefaultValue(null)]
        public INumericControl NumericControl
        {
            get
            {
                return _mNumericControl;
            }
            set
            {
                // reset state if old numeric control is non-null
                if (_mNumericControl != null)
                {
                    // The old control is unhooked before the field is overwritten; otherwise its
                    // events would keep updating this button after it is replaced.
                    _mNumericControl.ValueConverterChanged -= new EventHandler(mNumericControl_ValueConverterChanged);
                    if (_mNumericControl is Control)
                    {
                        ((Control)_mNumericControl).VisibleChanged -= new EventHandler(mNumericControl_VisibleChanged);
                        ((Control)_mNumericControl).EnabledChanged -= new EventHandler(mNumericControl_EnabledChanged);
                    }

                    // The old control is handed back in its native radian form: in degree mode its
                    // converter is cleared, and in radian mode its NumericUpDown scale is put back
                    // to 1.
                    if (_mInDegMode)
                    {
                        _mNumericControl.ValueConverter = null;
                    }
                    else if (_mNumericControl is NumericUpDown)
                    {
                        ((NumericUpDown)_mNumericControl).ValueScale = 1.0;
                    }
                }

                _mNumericControl = value;

                // initialize state if new numeric control is non-null
                if (_mNumericControl != null)
                {
                    _mNumericControl.ValueConverterChanged += new EventHandler(mNumericControl_ValueConverterChanged);
                    // This runs before the Visible and Enabled copies so the new control already
                    // has this button's converter and scale when the button mirrors its state.
                    RefreshDegMode();
                    if (_mNumericControl is Control)
                    {
                        Control control = _mNumericControl as Control;
                        
                        control.VisibleChanged += new EventHandler(mNumericControl_VisibleChanged);
                        // This copies the current state once, because the VisibleChanged and
                        // EnabledChanged handlers only react to later changes.
                        this.Visible = control.Visible; 

                        control.EnabledChanged += new EventHandler(mNumericControl_EnabledChanged);
                        this.Enabled = control.Enabled; 
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the button text.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Only the label for the current mode is accepted, so the text can never disagree
                // with InDegMode; any other value, including null, throws.
                if (value != (InDegMode ? Resources.RkDeg : Resources.RkRad))
                {
                    throw new System.NotSupportedException();
                }
                base.Text = value;
            }
        }

        /// <summary>
        /// Invoked when the mouse button is clicked; changes the text and causes the Click event to be raised.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);

            // The mode flips after base.OnClick, so Click handlers still see the mode from before
            // the click.
            InDegMode = !_mInDegMode;
        }

        /// <summary>
        /// Invoked when the mouse pointer enters the control's border.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(System.EventArgs e)
        {
            base.OnMouseEnter (e);

            // initialize empty tool tips
            System.Windows.Forms.ToolTip toolTipsProvider = this.FindToolTipProvider(Parent);

            if (toolTipsProvider != null)
            {
                if (string.IsNullOrEmpty(toolTipsProvider.GetToolTip(this)))
                {
                    // A tooltip is set only when none exists, so text that a parent panel has
                    // already assigned is kept.
                    toolTipsProvider.SetToolTip(this, Resources.RkTipDegRad);
                }
            }
        }

        /// <summary>
        /// Sets the location and size of the control, ensuring that the control is sufficiently tall and wide to never go zero-sized
        /// </summary>
        /// <param name="x">The new left position</param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="specified"></param>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // never let it go too narrow for button text
            if (width < 28)
            {
                // 28 by 20 pixels is the smallest size allowed; smaller requested sizes, including
                // zero or negative ones, are raised to it.
                width = 28;
            }

            // never let it go too short for button text
            if (height < 20)
            {
                height = 20;
            }

            // fall into base class processing
            base.SetBoundsCore(x, y, width, height, specified);
        }

        private System.Windows.Forms.ToolTip FindToolTipProvider(Control parent)
        {
            if (parent == null)
            {
                return null;
            }

            EditControlBase ecb = parent as EditControlBase;
            // This walks up the parent chain to the nearest EditControlBase and uses its tooltip
            // component; it returns null if none is found.
            return ecb != null ? ecb.mToolTips : FindToolTipProvider(parent.Parent);
        }

        private void mNumericControl_EnabledChanged(object sender, System.EventArgs e)
        {
            Control control = sender as Control;
            this.Enabled = control.Enabled;
        }

        private void mNumericControl_ValueConverterChanged(object sender, System.EventArgs e)
        {
            // The button label is refreshed whenever the converter changes, including when
            // something else assigns the converter on the control.
            RefreshText();
        }

        private void mNumericControl_VisibleChanged(object sender, System.EventArgs e)
        {
            Control control = sender as Control;
            this.Visible = control.Visible;
        }

        private void RefreshDegMode()
        {
            if (_mNumericControl != null)
            {
                // In degree mode, values stored in radians are shown in degrees; with a null
                // converter, values are shown as stored.
                _mNumericControl.ValueConverter = _mInDegMode ? mRadToDegConverter : null;
            }

            if (_mNumericControl is NumericUpDown)
            {
                ((NumericUpDown)_mNumericControl).ValueScale = _mInDegMode ? 1 : McDegToRadFactor;
            }

            RefreshText();
        }

        private void RefreshText()
        {
            Text = _mInDegMode ? Resources.RkDeg : Resources.RkRad;
        }

        private class RadToDegConverter: IDoubleConverter
        {
            public double ConvertTo(double radianValue)
            {
                // For display, a stored radian value is mapped to degrees, for example PI/2
                // becomes 90.
                return radianValue*McRadToDegFactor;
            }

            public double ConvertFrom(double degreeValue)
            {
                // This is the inverse of ConvertTo, so a value typed in degrees is stored as
                // radians.
                return degreeValue*McDegToRadFactor;
            }
        }
    }
}
