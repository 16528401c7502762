/*
 * Chooses a Visibility for a motion input setting by matching its member name against three
 * configurable name lists. The lists are consulted in the order Hidden, Collapsed, Visible, and a
 * setting listed nowhere yields Hidden. Backward conversion always throws, so bindings must be
 * one-way.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Shell;

    using Cognex.VisionPro.ImageProcessing;
    using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;

    [ValueConversion(typeof(CogMotionInputConstants), typeof(Visibility))]
    public class MotionInputToVisiblityConverter : StrongTypedConverterBase<CogMotionInputConstants, Visibility>
    {
        /// <summary>
        /// Lists start empty, so until names are added every setting converts to Hidden; replacing
        /// a list with null makes conversion throw NullReferenceException.
        /// </summary>
        public MotionInputToVisiblityConverter()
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

        protected override Visibility ConvertValue(CogMotionInputConstants value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The check order decides conflicts: a name present in both CollapsedValues and
            // VisibleValues gives Collapsed, and one in HiddenValues gives Hidden whatever else
            // lists it.
            if (this.HiddenValues.Contains(value.ToString()))
            {
                return Visibility.Hidden;
            }

            if (this.CollapsedValues.Contains(value.ToString()))
            {
                return Visibility.Collapsed;
            }

            // Matching uses the exact, case-sensitive member name from ToString(); anything not
            // found in any list ends at Hidden.
            if (this.VisibleValues.Contains(value.ToString()))
            {
                return Visibility.Visible;
            }
            else
                return Visibility.Hidden;
        }

        protected override CogMotionInputConstants ConvertValueBack(Visibility value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Backward conversion is not supported");
        }
    }
}
