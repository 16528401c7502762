using System;

namespace Cognex.InSight.Controls.Display.Internal {
    /// <summary>
    /// An encapulation of external light polarity as a boolean for the sake of binding.
    /// </summary>
    public sealed class ExternalLightPolarityValue : IEquatable<ExternalLightPolarityValue> {
        /// <summary>
        /// Represents a disabled polarity value
        /// </summary>
        /// <remarks>This is an "identity" value much like what "null" is for String... </remarks>
        public static readonly ExternalLightPolarityValue Disabled = new ExternalLightPolarityValue(ExternalLightPolarity.Disabled, false);
    
        /// <summary>
        /// Represents a positive polarity value.
        /// </summary>
        /// <remarks>"Sinking" in the Sink/Source nomeclature. </remarks>
        public static readonly ExternalLightPolarityValue Sinking = new ExternalLightPolarityValue(ExternalLightPolarity.Sinking, false);

        /// <summary>
        /// Represents a negative polarity value.
        /// </summary>
        /// <remarks>"Sourcing" in the Sink/Source nomeclature. </remarks>
        public static readonly ExternalLightPolarityValue Sourcing = new ExternalLightPolarityValue(ExternalLightPolarity.Sourcing, true);

        private readonly ExternalLightPolarity mPolarity;
        private readonly bool mValue;

        private ExternalLightPolarityValue(ExternalLightPolarity polarity, bool value) {
            mPolarity = polarity;
            mValue = value;
        }

        /// <summary>
        /// Equality uses the polarity only; the bool is derived from it.
        /// </summary>
        private bool IsEqualTo(ExternalLightPolarityValue other) {
            return other.mPolarity.Equals(mPolarity);
        }

        /// <summary>
        /// Provides an implicit conversion for this to <see cref="bool"/>.
        /// </summary>
        /// <param name="value">The converted value.</param>
        public static implicit operator bool(ExternalLightPolarityValue value) {
            // Both Disabled and Sinking convert to false, so going through bool loses Disabled: it
            // comes back as Sinking.
            return value.mValue;
        }

        /// <summary>
        /// Provides an implicit conversion from a <see cref="bool"/> to this.
        /// </summary>
        /// <param name="value">The converted value.</param>
        public static implicit operator ExternalLightPolarityValue(bool value) {
            // A bool can never produce Disabled.
            return value ? Sourcing : Sinking;
        }

        /// <summary>
        /// Provides an implicit conversion for this to <see cref="ExternalLightPolarity"/>.
        /// </summary>
        /// <param name="value">The converted value.</param>
        public static implicit operator ExternalLightPolarity(ExternalLightPolarityValue value) {
            return value.mPolarity;
        }

        /// <summary>
        /// Provides an implicit conversion from a <see cref="ExternalLightPolarity"/> to this.
        /// </summary>
        /// <param name="value">The converted value.</param>
        public static implicit operator ExternalLightPolarityValue(ExternalLightPolarity value) {
            // Any polarity other than Sourcing or Sinking maps to Disabled.
            switch (value) {
                case ExternalLightPolarity.Sourcing:
                    return Sourcing;
                case ExternalLightPolarity.Sinking:
                    return Sinking;
                default:
                    return Disabled;
            }
        }

        /// <summary>
        /// Returns a hash code for this ExternalLightPolarityValue 
        /// </summary>
        /// <returns>A hash code for the current ExternalLightPolarityValue</returns>
        public override int GetHashCode() {
            return this.mPolarity.GetHashCode();
        }
        /// <summary>
        /// Determines whether the specified Object is equal to this ExternalLightPolarityValue
        /// </summary>
        /// <param name="obj">The Object to compare with the current Object</param>
        /// <returns>true if the current Object is equal to obj; otherwise, false</returns>
        public override bool Equals(object obj) {
            var temp = obj as ExternalLightPolarityValue;
            if (ReferenceEquals(temp, null)) {
                return false;
            }
            return this.IsEqualTo(temp);
        }

        /// <summary>
        /// Throws on null, unlike Equals(object), which returns false.
        /// </summary>
        bool IEquatable<ExternalLightPolarityValue>.Equals(ExternalLightPolarityValue other) {
            return this.IsEqualTo(other);
        }
    }
}
