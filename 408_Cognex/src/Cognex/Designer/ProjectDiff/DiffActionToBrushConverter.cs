/*
 * Maps a record's diff action to a solid brush for WPF bindings, and maps a brush back to an
 * action, so a tree item can be colored by whether it was added, deleted, changed or unchanged.
 */
#pragma warning disable 1591

namespace Cognex.Designer.ProjectDiff {
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;
    using Cognex.Diff.UI.ReflectionRecord;

    [ValueConversion(typeof(ReflectionRecordDiffAction), typeof(Brush))]
    public class DiffActionToBrushConverter : IValueConverter {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // A null or non-enum value skips the switch and falls to the gray default below, which
            // is the same color as Unchanged.
            if (value is ReflectionRecordDiffAction) {
                var action = (ReflectionRecordDiffAction)value;
                // Each call creates a new brush, so no two bound items share one instance.
                switch (action)
                {
                    case ReflectionRecordDiffAction.Added:
                        return new SolidColorBrush(Colors.LightGreen);
                    case ReflectionRecordDiffAction.Deleted:
                        return new SolidColorBrush(Colors.OrangeRed);
                    case ReflectionRecordDiffAction.Unchanged:
                        return new SolidColorBrush(Colors.Gray);
                    case ReflectionRecordDiffAction.Changed:
                        return new SolidColorBrush(Colors.LightGoldenrodYellow);
                }
            }
            // Also reached for any enum value outside the four cases named above.
            return new SolidColorBrush(Colors.Gray);
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Matching is by color alone, and anything unrecognized maps to Unchanged: for
            // example, a Colors.Blue brush or a non-brush value both return Unchanged.
            var brush = value as SolidColorBrush;
            if (brush != null) {
                if (brush.Color == Colors.LightGreen) {
                    return ReflectionRecordDiffAction.Added;
                }
                else if (brush.Color == Colors.Gray) {
                    return ReflectionRecordDiffAction.Unchanged;
                }
                else if (brush.Color == Colors.LightGoldenrodYellow) {
                    return ReflectionRecordDiffAction.Changed;
                }
                else if (brush.Color == Colors.OrangeRed) {
                    return ReflectionRecordDiffAction.Deleted;
                }
            }
            return ReflectionRecordDiffAction.Unchanged;
        }
    }
}

#pragma warning restore 1591
