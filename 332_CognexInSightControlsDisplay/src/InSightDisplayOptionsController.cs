/*
 * Mediates between a display-options view and an InSightDisplayOptions object holding a low and a
 * high saturation level. Assigning Options pushes its levels into the view through InternalInit.
 * RestoreDefaults pushes the levels of a freshly constructed options object instead, and Apply
 * copies the view's current levels back into the held object. The level handlers move the opposite
 * bound so that low stays below high. Once the first Options assignment has finished, they also
 * ask the view to raise its options-changed notification.
 */
using System;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display
{
    internal class InSightDisplayOptionsController
    {
        #region Data

        private readonly IDisplayOptionsView mView;
        /// <summary>
        /// Null until Options is set; Init and Apply dereference it, so both need a non-null
        /// Options first.
        /// </summary>
        private InSightDisplayOptions mInSightDisplayOptions;
        private ISolmetorExplorer mExplorer;
        /// <summary>
        /// Stays false until the first Options assignment finishes and is never reset, so handler
        /// calls made before then do not reach FireOptionsChanged.
        /// </summary>
        private bool mInitializationComplete;
        #endregion

        public InSightDisplayOptionsController(IDisplayOptionsView iControl)
        {
            mView = iControl;
        }

        public InSightDisplayOptions Options
        {
            get { return mInSightDisplayOptions; }
            set
            {
                mInSightDisplayOptions = value;
                if (mInSightDisplayOptions != null)
                {
                    Init();
                }
                // Set after Init and even when the assigned value is null, so view updates made
                // during the first load are not reported, while later ones are.
                mInitializationComplete = true;
            }
        }

        public ISolmetorExplorer Explorer
        {
            get { return mExplorer; }
            set { mExplorer = value; }
        }

        public void Init()
        {
            InternalInit(mInSightDisplayOptions);
        }

        public void RestoreDefaults()
        {
            // Only the view gets the default levels; the held options object keeps its values
            // until Apply copies the view into it.
            InternalInit(new InSightDisplayOptions());
        }

        private void InternalInit(InSightDisplayOptions options)
        {
            Byte lowSaturation = options.LowSaturationLevel;
            Byte highSaturation = options.HighSaturationLevel;

            // Each bound is set one step past the other level, keeping low strictly below high:
            // low 20 and high 200 give a low maximum of 199 and a high minimum of 21.
            mView.LowSaturationMax = (byte) (highSaturation - 1);
            mView.HighSaturationMin = (byte)(lowSaturation + 1);

            mView.LowSaturationLevel = lowSaturation;
            mView.HighSaturationLevel = highSaturation;
        }

        public void Apply()
        {
            // Requires Options to have been set to a non-null object, or this dereferences null.
            mInSightDisplayOptions.LowSaturationLevel = mView.LowSaturationLevel;
            mInSightDisplayOptions.HighSaturationLevel = mView.HighSaturationLevel;
        }

        internal void OnLowSaturationLevelChanged(byte low)
        {
            // Raises the high level's minimum to one above the new low level, so low 50 makes 51
            // the smallest allowed high level.
            mView.HighSaturationMin = low = (byte) ((byte) low + 1);
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        internal void OnLowSaturationLevelLeave(Byte low)
        {
        }

        internal void OnLowSaturationLevelTextChanged()
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        internal void OnHighSaturationLevelChanged(byte high)
        {
            // Mirror of the low-level handler: a high level of 200 lowers the low level's maximum
            // to 199.
            mView.LowSaturationMax = high = (byte) ((byte) high - 1);
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        internal void OnHighSaturationLevelLeave(Byte high)
        {
        }

        internal void OnHighSaturationLevelTextChanged()
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        internal void OnTextScalingEnabledChanged()
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }
    }
}
