/*
 * Pairs an output property with the input property it feeds, stored as a key-value pair whose key
 * is the output. Equality and hashing delegate to that pair, so links joining the same two
 * properties compare equal. Empty has both ends null and IsValid false, and stands for no link.
 * Contains and IsInList match a property against the input side when it is an input, and against
 * the output side otherwise.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.EZBuilderView.LinksTreeView.Tree
{
    public struct PropertyLink
    {
        private readonly KeyValuePair<Property, Property> mKeyPair;

        public static PropertyLink Empty = new PropertyLink(null, null);

        public bool IsValid
        {
            get { return Output != null && Input != null; }
        }

        public Property Output
        {
            get { return mKeyPair.Key; }
        }

        public Property Input
        {
            get { return mKeyPair.Value; }
        }

        public PropertyLink(Property output, Property input)
        {
            mKeyPair = new KeyValuePair<Property, Property>(output, input);
        }

        public bool Contains(Property property)
        {
            // An input property is compared with Input only, and any other property with Output
            // only.
            if (property.IsInput)
            {
                return Input == property;
            }

            return Output == property;
        }

        public bool Equals(PropertyLink other)
        {
            return mKeyPair.Equals(other.mKeyPair);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is PropertyLink && Equals((PropertyLink)obj);
        }

        public override int GetHashCode()
        {
            return mKeyPair.GetHashCode();
        }

        public static bool IsInList(IEnumerable<PropertyLink> links, Property property)
        {
            if (property.IsInput)
            {
                return links.Any(l => l.Input == property);
            }

            return links.Any(l => l.Output == property);
        }
    }
}
