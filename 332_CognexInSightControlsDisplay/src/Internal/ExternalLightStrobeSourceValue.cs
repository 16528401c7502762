using System;

namespace Cognex.InSight.Controls.Display.Internal {
    /// <summary>
    /// An encapsulation of external light strobe sources as a boolean for the sake of binding.
    /// </summary>
    public sealed class ExternalLightStrobeSourceValue : IEquatable<ExternalLightStrobeSourceValue> {
        /// <summary>
        /// Represents an exposure source.
        /// </summary>
        public static readonly ExternalLightStrobeSourceValue ExposureStart = new ExternalLightStrobeSourceValue(ExternalLightStrobeSource.ExposureStart, false);

        /// <summary>
        /// Represents a trigger source.
        /// </summary>
        public static readonly ExternalLightStrobeSourceValue Trigger = new ExternalLightStrobeSourceValue(ExternalLightStrobeSource.Trigger, true);

        private readonly ExternalLightStrobeSource mSource;
        private readonly bool mValue;

        private ExternalLightStrobeSourceValue(ExternalLightStrobeSource source, bool value) {
            mSource = source;
            mValue = value;
        }

        private bool IsEqualTo(ExternalLightStrobeSourceValue other) {
            return other.mSource.Equals(mSource);
        }

        /// <summary>
        /// Provides an implicit conversion for this to <see cref="bool"/>.
        /// </summary>
        /// <param name="value">The converted value.</param>
        public static implicit operator bool(ExternalLightStrobeSourceValue value) {
            return value.mValue;
        }

        /// <summary>
        /// Provides an implicit conversion from a <see cref="bool"/> to this.
        /// </summary>
        /// <param name="value">The converted value.</param>
        public static implicit operator ExternalLightStrobeSourceValue(bool value) {
            return value ? Trigger : ExposureStart;
        }

        /// <summary>
        /// Provides an implicit conversion for this to <see cref="ExternalLightStrobeSource"/>.
        /// </summary>
        /// <param name="value">The converted value.</param>
        public static implicit operator ExternalLightStrobeSource(ExternalLightStrobeSourceValue value) {
            return value.mSource;
        }

        /// <summary>
        /// Provides an implicit conversion from a <see cref="ExternalLightStrobeSource"/> to this.
        /// </summary>
        /// <param name="value">The converted value.</param>
        public static implicit operator ExternalLightStrobeSourceValue(ExternalLightStrobeSource value) {
            // Every source other than Trigger maps to ExposureStart.
            return value == ExternalLightStrobeSource.Trigger ? Trigger : ExposureStart;
        }

        /// <summary>
        /// Returns a hash code for this ExternalLightStrobeSourceValue. 
        /// </summary>
        /// <returns>A hash code for the current ExternalLightStrobeSourceValue.</returns>
        public override int GetHashCode() {
            return this.mSource.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified Object is equal to this ExternalLightStrobeSourceValue.
        /// </summary>
        /// <param name="obj">The Object to compare with the current Object.</param>
        /// <returns>true if the current Object is equal to obj; otherwise, false.</returns>
        public override bool Equals(object obj) {
            var temp = obj as ExternalLightStrobeSourceValue;
            if (ReferenceEquals(temp, null)) {
                return false;
            }
            return this.IsEqualTo(temp);
        }

        /// <summary>
        /// Throws on null, unlike Equals(object), which returns false.
        /// </summary>
        bool IEquatable<ExternalLightStrobeSourceValue>.Equals(ExternalLightStrobeSourceValue other) {
            return this.IsEqualTo(other);
        }
    }
}
