/*
 * Chooses a Visibility for an acquisition trigger model by looking up its member name in three
 * configurable name lists. Lists are checked Hidden, then Collapsed, then Visible, and a model
 * listed in none of them yields Hidden. Converting a Visibility back to a trigger model is not
 * supported.
 */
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

    using Cognex.VisionPro.ImageFile;
    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    [ValueConversion(typeof(CogAcqTriggerModelConstants), typeof(Visibility))]
    public class TriggerModelToVisiblityConverter : StrongTypedConverterBase<CogAcqTriggerModelConstants, Visibility>
    {
        /// <summary>
        /// Every list starts empty, so every trigger model converts to Hidden until names are
        /// added; assigning null to a list makes conversion throw NullReferenceException.
        /// </summary>
        public TriggerModelToVisiblityConverter()
        {
            this.VisibleValues = new List<string>();
            this.CollapsedValues = new List<string>();
            this.HiddenValues = new List<string>();
        }

        /// <summary>
        /// List of values corresponding to Visibility.Visible
        /// </summary>
        public List<string> VisibleValues { get; set; }
        /// <summary>
        /// List of values corresponding to Visibility.Collapsed
        /// </summary>
        public List<string> CollapsedValues { get; set; }
        /// <summary>
        /// List of values corresponding to Visibility.Hidden
        /// </summary>
        public List<string> HiddenValues { get; set; }

        protected override Visibility ConvertValue(CogAcqTriggerModelConstants value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Because Hidden is checked first and Collapsed second, a model named in several lists
            // gets the earliest match, e.g. one in both CollapsedValues and VisibleValues gives
            // Collapsed.
            if (this.HiddenValues.Contains(value.ToString()))
            {
                return Visibility.Hidden;
            }

            if (this.CollapsedValues.Contains(value.ToString()))
            {
                return Visibility.Collapsed;
            }

            // Matching is by exact, case-sensitive member name from ToString(); a model not found
            // here falls through to Hidden, the same result as an explicit Hidden entry.
            if (this.VisibleValues.Contains(value.ToString()))
            {
                return Visibility.Visible;
            }
            else
                return Visibility.Hidden;
        }

        protected override CogAcqTriggerModelConstants ConvertValueBack(Visibility value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Backward conversion is not supported");
        }
    }
}
