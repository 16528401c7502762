/*
 * Reports whether code runs inside a visual designer, using the default design-mode value
 * registered for DependencyObject.
 */
namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    using System.ComponentModel;
    using System.Windows;

    public static class CogDesignerHelper
    {
        /// <summary>
        ///  설계자 모드인지 여부를 반환한다.
        /// </summary>
        public static bool IsDesingMode
        {
            // The value comes from type metadata, so no element instance is needed.
            get
            {
                // http://stackoverflow.com/questions/3306454/c-sharp-wpf-isindesignmode;
                return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
            }
        }
    }
}
