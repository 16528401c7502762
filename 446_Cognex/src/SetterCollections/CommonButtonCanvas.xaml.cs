/*
 * Defines two small data holders: an observable list of WPF Setters tagged with one KeyTime, and a
 * class pairing a target name with a DependencyProperty. PropertyTarget overrides equality so that
 * two instances with the same name and the same property compare equal and hash alike, which lets
 * them work as dictionary or set keys.
 */
namespace SetterCollections
{
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Animation;

    /// <summary>
    /// Collection of setters with an associated key time.
    /// </summary>
    internal class AnimatedSetterCollection : ObservableCollection<Setter>
    {
        /// <summary>
        /// Holds the key time that Timing reads and writes; nothing else in the class uses it.
        /// </summary>
        private KeyTime mKeyTime;

        #region ConstructorsDestructors
        public AnimatedSetterCollection()
            : base()
        {
        }
        #endregion

        /// <summary>
        /// Adding or removing setters leaves the key time unchanged, and setting it raises no
        /// collection change notification.
        /// </summary>
        public KeyTime Timing
        {
            get
            {
                return mKeyTime;
            }
            set
            {
                mKeyTime = value;
            }
        }
    }
}

namespace PropertyTargets
{
using System.Windows;

    /// <summary>
    /// Identifies a named target together with one of its dependency properties.
    /// </summary>
    internal class PropertyTarget
    {
        private string mTargetName;
        private DependencyProperty mTargetProperty;

        public PropertyTarget(string targetName, DependencyProperty targetProperty)
        {
            TargetName = targetName;
            TargetProperty = targetProperty;
        }

        public string TargetName
        {
            get { return mTargetName; }
            set { mTargetName = value; }
        }

        public DependencyProperty TargetProperty
        {
            get { return mTargetProperty; }
            set { mTargetProperty = value; }
        }

        /// <summary>
        /// Two targets are equal when their names match by ordinal string comparison and both refer
        /// to the same DependencyProperty object; a null or non-PropertyTarget argument gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as PropertyTarget;

            if (other == null)
            {
                return false;
            }

            if (TargetName != other.TargetName)
            {
                return false;
            }

            return TargetProperty == other.TargetProperty;
        }

        public override int GetHashCode()
        {
            // XORs the two hashes, which agrees with Equals because equal targets share both name
            // and property.
            return TargetName.GetHashCode() ^ TargetProperty.GetHashCode();
        }
    };
}
