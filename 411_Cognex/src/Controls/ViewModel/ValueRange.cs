using Cognex.Reflection;
using System;

namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// Basic Min, Max, Value range container
    /// </summary>
    public class ValueRange : BasePropertyBag
    {
        private ValueRange()
        {
            // Force starts true, so every Value assignment stores and notifies even when the value
            // is equal.
            Force = true;
        }

        /// <summary>
        /// Create a value range with the value set to the minimum
        /// </summary>
        /// <param name="min">Minimum </param>
        /// <param name="max">Maximum</param>
        public ValueRange(int min, int max) : this(min, min, max)
        {
        }

        /// <summary>
        /// Create a value range
        /// </summary>
        /// <param name="value"></param>
        /// <param name="min">Minimum value</param>
        /// <param name="max">Maximum value</param>
        public ValueRange(int value, int min, int max) : this()
        {
            // Bounds are stored as given and Value is not clamped, so a value outside the range or
            // min greater than max is kept. Use GetClampedValue for a bounded read.
            Minimum = min;
            Maximum = max;

            Value = value;
        }

        /// <summary>
        /// When true a change to <see cref="Value"/> is set regardless of the new value
        /// </summary>
        public bool Force
        {
            get { return GetField<bool>(); }
            set { SetField(value); }
        }

        /// <summary>
        /// Minimum Value in the range
        /// </summary>
        public int Minimum
        {
            get { return GetField<int>(); }
            set { SetField(value); }
        }

        /// <summary>
        /// Maximum value in the range
        /// </summary>
        public int Maximum
        {
            get { return GetField<int>(); }
            set { SetField(value); }
        }

        /// <summary>
        /// Actually value 
        /// </summary>
        public int Value
        {
            get { return GetField<int>(); }
            // While Force is false, assigning an equal value is skipped and raises no event.
            set { SetField(value, Force); }
        }

        /// <summary>
        /// Fetch <see cref="Value"/> using clamping to ensure the value is within set bounds
        /// </summary>
        /// <returns></returns>
        public int GetClampedValue()
        {
            return Clamp(Value, Minimum, Maximum);
        }


        /// <summary>
        /// Clamp value to range
        /// </summary>
        /// <param name="value">Value to be clamped</param>
        /// <param name="range">Value range</param>
        /// <returns>Clamped value</returns>
        public static int Clamp(int value, ValueRange range)
        {
            return Clamp(value, range.Minimum, range.Maximum);
        }

        /// <summary>
        /// Clamp <paramref name="value"/> between <paramref name="min"/> and <paramref name="max"/> 
        /// </summary>
        /// <param name="value">Value to be clamped</param>
        /// <param name="min">Minimum value that can be returned</param>
        /// <param name="max">Maximum value that can be returned</param>
        /// <returns>Clamped value</returns>
        public static int Clamp(int value, int min, int max)
        {
            // For example, Clamp(15, 0, 10) is 10. When min exceeds max, min wins: Clamp(5, 10, 0)
            // is 10.
            return Math.Max(min, Math.Min(value, max));
        }
    }
}
