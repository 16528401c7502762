namespace Cognex.InSight.EZBuilderView.LinksTreeView {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// A unique pair for each possible link
    /// </summary>
    public struct PropertyLink {
        // static members
        public static PropertyLink Empty = new PropertyLink(null, null);

        // memberfields
        private readonly KeyValuePair<Property, Property> mKeyPair;

        /// <summary>
        /// Is this link valid. Checks to see if both input and output links are loaded
        /// </summary>
        public bool IsValid {
            get {
                // Empty and default(PropertyLink) both hold nulls, so both are invalid.
                return Output != null && Input != null;
            }
        }

        public Property Output {
            get {
                return mKeyPair.Key;
            }
        }

        public Property Input {
            get {
                return mKeyPair.Value;
            }
        }

        /// <summary>
        /// The order is output first, then input.
        /// </summary>
        public PropertyLink(Property output, Property input) {
            mKeyPair = new KeyValuePair<Property, Property>(output, input);
        }

        public bool Contains(Property property) {
            // property must not be null. Its direction picks which end is compared, and the
            // comparison is by reference.
            return property.IsInput ?  Input == property : Output == property;
        }

        #region Object Methods
        public bool Equals(PropertyLink other) {
            // KeyValuePair's default equality compares both ends with Property.Equals, so links
            // over equal properties are equal.
            return mKeyPair.Equals(other.mKeyPair);
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) {
                return false;
            }

            return obj is PropertyLink && this.Equals((PropertyLink)obj);
        }

        public override int GetHashCode() {
            return mKeyPair.GetHashCode();
        }
        #endregion

        //! If the Output or Input property is in the list of KeyValuePairs
        public static bool IsInList(IEnumerable<PropertyLink> links, Property property) {
            // An input is searched among the link inputs, an output among the link outputs
            return property.IsInput ? links.Any(l => l.Input == property) : links.Any(l => l.Output == property);
        }
    }
}
