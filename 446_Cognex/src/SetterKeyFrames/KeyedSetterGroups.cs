using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Animation;

namespace SetterKeyFrames
{
    /// <summary>
    /// Setters whose values become key frames at KeyTime in a SetterKeyFrameTimeline.
    /// </summary>
    internal class KeyedSetterGroup : ObservableCollection<Setter>
    {
        public KeyTime KeyTime { get; set; }
    }

    internal class SetterGroupCollection : ObservableCollection<KeyedSetterGroup>
    {
    }

    /// <summary>
    /// Key of one animation timeline: setters with the same target name and property share it.
    /// </summary>
    internal sealed class TargetPropertyKey : IEquatable<TargetPropertyKey>
    {
        private readonly string _targetName;
        private readonly DependencyProperty _property;

        public TargetPropertyKey(string targetName, DependencyProperty property)
        {
            _targetName = targetName;
            _property = property;
        }

        public bool Equals(TargetPropertyKey other)
        {
            return other != null && string.Equals(_targetName, other._targetName, StringComparison.Ordinal)
                && Equals(_property, other._property);
        }

        public override bool Equals(object obj) => Equals(obj as TargetPropertyKey);

        public override int GetHashCode()
        {
            return ((_targetName?.GetHashCode() ?? 0) * 397) ^ (_property?.GetHashCode() ?? 0);
        }
    }
}
