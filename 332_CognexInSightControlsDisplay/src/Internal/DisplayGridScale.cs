/*
 * Routes the grid scale to one of two stored scales, chosen by whether the custom view is showing.
 * Update copies the custom-view scale when DisplayShowCustomViewNow is true and the normal-view
 * scale otherwise, and raises OnChanged only on a different value. Writes go straight to the
 * selected stored scale, so that scale's own setter clamps them. The setter does not touch mValue;
 * mValue changes only when Update next runs.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The current grid scale, in sheet/pixel.
    /// </summary>
    internal sealed class DisplayGridScale : DynamicValueComputed
    {
        private readonly DisplayNormalViewGridScale mNormalViewGridScale;
        private readonly DisplayCustomViewGridScale mCustomViewGridScale;
        private readonly DisplayShowCustomViewNow mShowCustomViewNow;
        private double mValue;

        public DisplayGridScale(DisplayNormalViewGridScale normalViewGridScale, DisplayCustomViewGridScale customViewGridScale, DisplayShowCustomViewNow showCustomViewNow) :
            base(new DynamicValue[] { normalViewGridScale, customViewGridScale, showCustomViewNow })
        {
            mNormalViewGridScale = normalViewGridScale;
            mCustomViewGridScale = customViewGridScale;
            mShowCustomViewNow = showCustomViewNow;
        }

        public double Value
        {
            get
            {
                Validate();
                return mValue;
            }
            set
            {
                // A write reaches only the scale selected now, so each view keeps its own scale
                // when the user switches views later.
                if (mShowCustomViewNow.Value)
                {
                    mCustomViewGridScale.Value = value;
                }
                else
                {
                    mNormalViewGridScale.Value = value;
                }
            }
        }

        protected override void Update()
        {
            double value;
            if (mShowCustomViewNow.Value)
            {
                value = mCustomViewGridScale.Value;
            }
            else
            {
                value = mNormalViewGridScale.Value;
            }
            if (mValue != value)
            {
                mValue = value;
                OnChanged();
            }
        }
    }
}
