using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Animation;

// The setter groups that TimelineBuilder animates: each group holds the setters whose values
// become key frames at the group's KeyTime.
namespace bNoFSlcsVtvPqNurhp
{
    internal class SetterGroup : ObservableCollection<Setter>
    {
        public KeyTime KeyTime { get; set; }
    }
}

namespace WlIkSlvrmNrHWbwjNn
{
    internal class SetterGroupCollection : ObservableCollection<bNoFSlcsVtvPqNurhp.SetterGroup>
    {
    }
}

namespace ReYMOXAywIhc9wj2k7
{
    /// <summary>
    /// Key of one animation: setters with the same target name and property share it.
    /// </summary>
    internal sealed class TargetKey : IEquatable<TargetKey>
    {
        private readonly string _targetName;
        private readonly DependencyProperty _property;

        public TargetKey(string targetName, DependencyProperty property)
        {
            _targetName = targetName;
            _property = property;
        }

        public bool Equals(TargetKey other)
        {
            return other != null && string.Equals(_targetName, other._targetName, StringComparison.Ordinal)
                && Equals(_property, other._property);
        }

        public override bool Equals(object obj) => Equals(obj as TargetKey);

        public override int GetHashCode()
        {
            return ((_targetName?.GetHashCode() ?? 0) * 397) ^ (_property?.GetHashCode() ?? 0);
        }
    }
}
