using System;
using System.ComponentModel;
using System.Linq;
using Cognex.Controls.ViewModel;
using Cognex.Reflection;

namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// Ties a group of value containers together so when one value changes a range for all other values change with it
    /// </summary>
    public sealed class ValueRangeGroup
    {
        /// <summary>
        /// Name of ValueRange.Value, resolved once and compared against PropertyChanged names.
        /// </summary>
        static readonly string sValueRangeProperty;

        readonly ValueRange[] mRanges;
        readonly int mMin;
        readonly int mMax;
        readonly int mLocalMin;
        
        static ValueRangeGroup()
        {
            sValueRangeProperty = PropertyHelper.GetPropertyInfo<ValueRange, int>(v => v.Value).Name;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="count">Number of value ranges to manage</param>
        /// <param name="min">Minimum value to set all value ranges to</param>
        /// <param name="max">Maximum value all the value ranges can evaluate together for their maximum value</param>
        /// <param name="localMin">Local minimum approach from the <paramref name="min"/> value</param>
        public ValueRangeGroup(int count, int min, int max, int localMin = 0)
        {
            mMin = min;
            mMax = max;
            mLocalMin = localMin;
            // Each range starts as [min, max] with its value at min.
            mRanges = new ValueRange[count];

            for(var i = 0; i < count; i++)
            {
                var range = new ValueRange(min, max);
                mRanges[i] = range;
                // Every range reports to the same handler, which rebalances the others.
                range.PropertyChanged += range_PropertyChanged;
            }
        }

        /// <summary>
        /// Notification that the valuse in the group have been updated
        /// </summary>
        public event EventHandler ValueRangeChanged;

        /// <summary>
        /// Get the <see cref="ValueRange"/> at a position in the group
        /// </summary>
        /// <param name="index">Position in the group</param>
        /// <returns>The <see cref="ValueRange"/> at <paramref name="index"/></returns>
        public ValueRange this[int index]
        {
            get { return mRanges[index]; }
        }

        void OnValueRangeChanged(EventArgs e)
        {
            var handler = ValueRangeChanged;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Get all the <see cref="ValueRange"/> objects in this group except for one
        /// </summary>
        /// <param name="skip">Value to exclude from the response</param>
        /// <returns>All <see cref="ValueRange"/> objects excluding <paramref name="skip"/></returns>
        System.Collections.Generic.IEnumerable<ValueRange> GetRangesExcept(ValueRange skip)
        {
            return mRanges.Where(r => r != skip);
        }

        void UpdateRange(ValueRange range, int min, int max)
        {
            // Force is off while bounds move. Value is then reassigned only when clamping changes
            // it, and only then is the group re-entered.
            range.Force = false;
            range.Minimum = min;
            range.Maximum = max;
            range.Value = ValueRange.Clamp(range.Value, min, max);
            // Force is restored so outside assignments to Value always notify again.
            range.Force = true;
        }

        void range_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == sValueRangeProperty)
            {
                var value = sender as ValueRange;

                var others = GetRangesExcept(value).ToArray();

                // A changed value at or below mLocalMin gives the others mMin as their floor. A
                // higher value gives them mLocalMin.
                var localMin = value.Value <= mLocalMin ? mMin : mLocalMin; 

                // The rest of the shared total goes to the others, never below their floor.
                var max = Math.Max(localMin, mMax - value.Value);
                // The budget is split by integer division and the last range takes the remainder.
                // With mMax 100 and one of three ranges set to 33, max is 67 and count is 33, so
                // the others get maxima 33 and 34.
                var count = max / others.Length;
                
                int i;
                for (i = 0; i < others.Length - 1; i++)
                {
                    UpdateRange(others[i], localMin, count);

                    max -= count;
                }

                UpdateRange(others.Last(), localMin, max);
            }

            // Raised for every property change on any range, not only Value.
            OnValueRangeChanged(e);
        }
    }
}
