namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Shell;

    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    /// <summary>
    /// Maps an integer to a Visibility through lists of integer text, matched in invariant culture.
    /// </summary>
    [ValueConversion(typeof(int), typeof(Visibility))]
    public class IntToVisibilityConverter : StrongTypedConverterBase<int, Visibility>
    {
        public IntToVisibilityConverter()
        {
            this.VisibleValues = new List<string>();
            this.CollapsedValues = new List<string>();
            this.HiddenValues = new List<string>();
            // Unlisted numbers are hidden unless DefaultVisibility is changed.
            this.DefaultVisibility = Visibility.Hidden;
        }

        /// <summary>
        /// List of int values corresponding to Visibility.Visible
        /// </summary>
        public List<string> VisibleValues { get; set; }
        /// <summary>
        /// List of int values corresponding to Visibility.Collapsed
        /// </summary>
        public List<string> CollapsedValues { get; set; }
        /// <summary>
        /// List of int values corresponding to Visibility.Hidden
        /// </summary>
        public List<string> HiddenValues { get; set; }
        /// <summary>
        /// The visibility to be used when the int value is not found in every list
        /// default is <see cref="Visibility.Hidden"/>        
        /// </summary>
        public Visibility DefaultVisibility { get; set; }

        protected override Visibility ConvertValue(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Lists are checked in the order hidden, collapsed, visible; a number in several lists
            // takes the first match.
            if (this.HiddenValues.Contains(value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
            {
                return Visibility.Hidden;
            }

            if (this.CollapsedValues.Contains(value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
            {
                return Visibility.Collapsed;
            }

            if (this.VisibleValues.Contains(value.ToString(System.Globalization.CultureInfo.InvariantCulture)))
            {
                return Visibility.Visible;
            }
            else
                return DefaultVisibility;
        }

        protected override int ConvertValueBack(Visibility value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Backward conversion is not supported.");
        }
    }
}
