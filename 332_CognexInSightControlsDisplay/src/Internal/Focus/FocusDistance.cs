/*
 * Holds a focus position clamped to a range and mirrors it as a percentage of that range, raising
 * change notifications for both. Setting Percent converts it to a position and goes through the
 * Position setter, which clamps the value and then recomputes the stored percentage.
 */
namespace Cognex.InSight.Controls.Display.Internal.Focus
{
    using Cognex.Controls.ViewModel;

    internal sealed class FocusDistance : BaseNotifyPropertyChanged
    {
        private decimal mPercent;
        /// <summary>
        /// Guards against re-entry, for example a handler of the Position or Percent notification
        /// writing Position again while this setter is still running.
        /// </summary>
        private bool mChangingPosition;
        private IFocusDistanceRange mRange;
        /// <summary>
        /// It starts at -1, so the first assignment raises notifications unless the clamped value
        /// is also -1.
        /// </summary>
        private int mPosition = -1;

        public FocusDistance(IFocusDistanceRange range)
        {
            mRange = range;
        }

        public int Position
        {
            get { return mPosition; }
            set
            {
                if (!mChangingPosition)
                {
                    mChangingPosition = true;
                    try
                    {

                    // Ensure the value is within the range and that
                    // the range is an ascending numerical sequence.
                    value = SolmetorMath.Clamp(value, mRange.Minimum, mRange.Maximum);

                    // An unchanged position raises no notifications and leaves Percent as it was.
                    if (mPosition != value)
                    {
                        mPosition = value;
                        FirePropertyChanged("Position");
                        CalculatePercent();
                    }
                    }
                    finally
                    {
                        mChangingPosition = false;
                    }
                }
            }
        }

        public decimal Percent
        {
            get { return mPercent; }
            // Example with range 100..300: setting 25 gives 0.25, then (200 * 0.25) + 100 = 150.
            // The int cast truncates, so any fraction of a step is dropped.
            set
            {
                // Ensure that the range between 0.0 - 1.0
                decimal newPercent = value / 100.0m;

                // Work out the actual position value from the percentage
                Position = (int)((mRange.Maximum - mRange.Minimum) * newPercent) + mRange.Minimum;
            }
        }
        private void CalculatePercent()
        {
            decimal min = (decimal)mRange.Minimum;
            decimal max = (decimal)mRange.Maximum;
            decimal position = (decimal)mPosition;

            // Example with range 100..300 and position 150: (150 - 100) / 200 * 100 = 25. The
            // getter returns only this cached value.
            this.mPercent = (position - min) / (max - min) * 100.0m;
            FirePropertyChanged("Percent");
        }
    }
}
