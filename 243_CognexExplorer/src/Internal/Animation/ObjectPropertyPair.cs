/*
 * Serves as a dictionary key that pairs an element name with a dependency property, used to gather
 * setters into one animation per pair.
 */
using System.Windows;

namespace Cognex.Explorer.Internal.Animation
{
    class ObjectPropertyPair
    {
        private string _TargetName;
        private DependencyProperty _TargetProperty;

        public ObjectPropertyPair(string targetName, DependencyProperty targetProperty)
        {
            TargetName = targetName;
            TargetProperty = targetProperty;
        }

        public string TargetName { get { return _TargetName; } set { _TargetName = value; } }

        public DependencyProperty TargetProperty { get { return _TargetProperty; } set { _TargetProperty = value; } }

        public override bool Equals(object obj)
        {
            ObjectPropertyPair other = obj as ObjectPropertyPair;
            if (other != null)
            {
                if (TargetName == other.TargetName)
                {
                    // The property is compared by reference, so the same DependencyProperty
                    // instance must be registered on both sides; two null names count as equal.
                    return (object)TargetProperty == other.TargetProperty;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // A null name contributes 0 to the hash; changing either property after the pair is
            // used as a key breaks lookup.
            return (TargetName == null ? 0 : TargetName.GetHashCode()) ^ TargetProperty.GetHashCode();
        }
    }
}
