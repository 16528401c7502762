/*
 * Button that switches a linked numeric control between showing degrees and radians, while the
 * number the control stores stays in radians. In degree mode RefreshDegMode installs a shared
 * converter that multiplies by 180/π for display and divides back on entry; in radian mode the
 * converter is removed. The button's caption, Visible and Enabled state follow the linked control
 * through event handlers, and each click flips InDegMode, which reapplies the converter and the
 * caption.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.VisionPro.Implementation
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogResourceFinder), "Cognex.VisionPro.Bitmaps.CogDegRadButton.bmp")]
    public class CogDegRadButton : Button
    {
        /// <summary>
        /// Equals 180/π (about 57.2958), so 1.5708 radians maps to 90 degrees; the next constant is
        /// its inverse, π/180.
        /// </summary>
        const double mcRadToDegFactor = 90.0 / 0.5 / Math.PI;
        const double mcDegToRadFactor = 0.5 * Math.PI / 90.0;

        /// <summary>
        /// Control whose display is switched; while it is null, RefreshDegMode only updates the
        /// caption.
        /// </summary>
        ICogNumericControl mNumericControl;

        public CogDegRadButton()
        {
            RefreshDegMode();
        }

        [DefaultValue(null)]
        public ICogNumericControl NumericControl
        {
            get { return mNumericControl; }
            set
            {
                // Detaches from the previous control first so it no longer drives this button's
                // caption, visibility or enabled state.
                if (mNumericControl != null)
                {
                    mNumericControl.ValueConverterChanged -= mNumericControl_ValueConverterChanged;
                    if (mNumericControl is Control)
                    {
                        ((Control)mNumericControl).VisibleChanged -= mNumericControl_VisibleChanged;
                        ((Control)mNumericControl).EnabledChanged -= mNumericControl_EnabledChanged;
                    }
                }
                // Returns the previous control to plain units before letting go of it: in degree
                // mode its converter is cleared, otherwise a CogNumericUpDown gets its ValueScale
                // back to 1.0, undoing what RefreshDegMode applied.
                if (mNumericControl != null)
                {
                    if (mInDegMode)
                        mNumericControl.ValueConverter = null;
                    else if (mNumericControl is CogNumericUpDown)
                        ((CogNumericUpDown)mNumericControl).ValueScale = 1.0;
                }

                mNumericControl = value;

                if (mNumericControl != null)
                {
                    mNumericControl.ValueConverterChanged += mNumericControl_ValueConverterChanged;
                    // Applies the current mode to the new control before its Visible and Enabled
                    // values are copied onto this button.
                    RefreshDegMode();
                    if (mNumericControl is Control)
                    {
                        ((Control)mNumericControl).VisibleChanged += mNumericControl_VisibleChanged;
                        Visible = ((Control)mNumericControl).Visible;
                        ((Control)mNumericControl).EnabledChanged += mNumericControl_EnabledChanged;
                        Enabled = ((Control)mNumericControl).Enabled;
                    }
                }
            }
        }

        /// <summary>
        /// Clamps the requested size to at least 28 by 20 pixels, so a request of 10 by 30 becomes
        /// 28 by 30.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (width < 28)
            {
                width = 28;
            }

            if (height < 20)
            {
                height = 20;
            }

            base.SetBoundsCore(x, y, width, height, specified);
        }

        void mNumericControl_EnabledChanged(object sender, EventArgs e)
        {
            Control control = sender as Control;
            Enabled = control.Enabled;
        }

        void mNumericControl_VisibleChanged(object sender, EventArgs e)
        {
            Control control = sender as Control;
            Visible = control.Visible;
        }

        /// <summary>
        /// Reasserts the caption whenever the linked control's converter changes.
        /// </summary>
        void mNumericControl_ValueConverterChanged(object sender, EventArgs e)
        {
            RefreshText();
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Going through InDegMode rather than the field makes the toggle reapply the converter
            // and the caption.
            InDegMode = !mInDegMode;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            var toolTipProvider = FindToolTipProvider(Parent);
            // Only fills in a tooltip when none is set, so text assigned elsewhere is kept.
            if (toolTipProvider != null && string.IsNullOrEmpty(toolTipProvider.GetToolTip(this)))
            {
                toolTipProvider.SetToolTip(this, LocalizeString("RkTipDegRad"));
            }
        }

        /// <summary>
        /// Walks up the parent chain and returns the ToolTip of the nearest CogEditControlBaseV2
        /// ancestor, or null when none is found before the top.
        /// </summary>
        ToolTip FindToolTipProvider(Control parent)
        {
            if (parent == null)
                return null;
            if (parent is CogEditControlBaseV2)
                return ((CogEditControlBaseV2)parent).mToolTips;
            return FindToolTipProvider(parent.Parent);
        }

        [DefaultValue(true)]
        public bool InDegMode
        {
            get
            {
                return mInDegMode;
            }
            set
            {
                if (value != mInDegMode)
                {
                    mInDegMode = value;
                    RefreshDegMode();
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Only the caption for the current mode is accepted; any other text throws
                // NotSupportedException, so the caption changes by switching InDegMode rather than
                // by assigning Text.
                if (value != (mInDegMode ? LocalizeString("RkDeg") : LocalizeString("RkRad")))
                {
                    throw new NotSupportedException();
                }
                base.Text = value;
            }
        }

        void RefreshDegMode()
        {
            if (mNumericControl != null)
            {
                // In degree mode the stored value is treated as radians and shown in degrees; in
                // radian mode no converter is used, so the stored value is shown as is.
                mNumericControl.ValueConverter = mInDegMode ? mRadToDegConverter : null;
            }
            // A CogNumericUpDown also gets a ValueScale of 1.0 in degree mode and π/180 in radian
            // mode.
            if (mNumericControl is CogNumericUpDown)
            {
                ((CogNumericUpDown)mNumericControl).ValueScale = mInDegMode ? 1.0 : mcDegToRadFactor;
            }
            RefreshText();
        }

        void RefreshText()
        {
            Text = mInDegMode ? LocalizeString("RkDeg") : LocalizeString("RkRad");
        }

        private static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), key);
        }

        /// <summary>
        /// Stateless converter: ConvertTo turns a stored radian value into degrees for display, and
        /// ConvertFrom turns entered degrees back into radians, so 90 becomes about 1.5708.
        /// </summary>
        class CogRadToDegConverter : ICogDoubleConverter
        {
            public double ConvertTo(double radianValue)
            {
                return radianValue * mcRadToDegFactor;
            }

            public double ConvertFrom(double degreeValue)
            {
                return degreeValue * mcDegToRadFactor;
            }
        }

        /// <summary>
        /// One instance is shared by every button, which works because the converter holds no
        /// state.
        /// </summary>
        static ICogDoubleConverter mRadToDegConverter = new CogRadToDegConverter();

        /// <summary>
        /// Set before the constructor body runs, so the constructor's RefreshDegMode starts with
        /// the degree caption.
        /// </summary>
        bool mInDegMode = true;
    }
}
