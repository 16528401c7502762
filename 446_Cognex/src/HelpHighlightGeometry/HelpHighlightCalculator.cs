namespace HelpHighlightGeometry
{
    using System.Windows;
    using System.Windows.Media;
    using Cognex.Tuna.Control.Common;

    internal abstract class HelpHighlightCalculator
    {
        #region PublicMember Calls

        /// <summary>
        /// Calculates the help highlight rectangle of a Bool Setting.
        /// </summary>
        /// <param name="settings">Instance of Bool Setting</param>
        /// <param name="mainWindow">Main Window Instance</param>
        /// <returns>Returns Rect Format</returns>
        public static Rect BoolSettingHelpRect(BoolSetting settings, DependencyObject mainWindow)
        {
            // Each typed overload passes the work to the setting, so all setting kinds compute
            // their highlight the same way.
            return settings.CalculateHelpHighlightRect(mainWindow);
        }

        /// <summary>
        /// Calculates the help highlight rectangle of a String Setting.
        /// </summary>
        /// <param name="settings">Instance of String Setting</param>
        /// <param name="mainWindow">Main Window Instance</param>
        /// <returns>Returns Rect Format</returns>
        public static Rect StringSettingHelpRect(StringSetting settings, DependencyObject mainWindow)
        {
            return settings.CalculateHelpHighlightRect(mainWindow);
        }

        /// <summary>
        /// Calculates the help highlight rectangle of a Double Setting.
        /// </summary>
        /// <param name="settings">Instance of Double Setting.</param>
        /// <param name="mainWindow">Main Window Instance</param>
        /// <returns>Returns Rect Format</returns>
        public static Rect DoubleSettingHelpRect(DoubleSetting settings, DependencyObject mainWindow)
        {
            return settings.CalculateHelpHighlightRect(mainWindow);
        }

        /// <summary>
        /// Calculates the help highlight rectangle of an Integer Setting.
        /// </summary>
        /// <param name="settings">Instance of Integer Setting.</param>
        /// <param name="mainWindow">Main Window Instance</param>
        /// <returns>Returns Rect Format</returns>
        public static Rect IntegerSettingHelpRect(IntegerSetting settings, DependencyObject mainWindow)
        {
            return settings.CalculateHelpHighlightRect(mainWindow);
        }

        public static Rect ElementHelpRect(FrameworkElement element, DependencyObject mainWindow)
        {
            // A hidden element has no place on screen, so Rect.Empty tells the caller there is
            // nothing to highlight.
            if (!element.IsVisible)
            {
                return Rect.Empty;
            }

            // Throws if mainWindow is not a Visual or is not an ancestor of element, so the
            // element must sit inside that window's visual tree.
            var boundingBoxTransform = element.TransformToAncestor((Visual)mainWindow);
            // Only the top-left corner is mapped; a rotated or scaled element gets an unrotated
            // box of its own size at that point.
            var topLeft = boundingBoxTransform.Transform(new Point(0, 0));

            // Width and height are the element's own ActualWidth and ActualHeight; an element at
            // (40, 12) of size 100 by 20 gives Rect(40, 12, 100, 20).
            return new Rect(topLeft.X, topLeft.Y, element.ActualWidth, element.ActualHeight);
        }

        #endregion PublicMember Calls
    }
}
