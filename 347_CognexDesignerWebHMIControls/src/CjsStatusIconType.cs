using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls {
    /// <summary>
    /// The status icon shape for a <see cref="CjsStatusControl"/>
    /// </summary>
    public enum CjsStatusIconType {
        /// <summary>
        /// Circle
        /// </summary>
        [Order(0)]
        [DisplayName(typeof(Properties.Resources), "Circle")]
        Circle = 0,

        /// <summary>
        /// Rectangle
        /// </summary>
        [Order(1)]
        [DisplayName(typeof(Properties.Resources), "Rectangle")]
        Rectangle = 1,

        /// <summary>
        /// Circle with sign
        /// </summary>
        [Order(2)]
        [DisplayName(typeof(Properties.Resources), "CircleWithSign")]
        CircleWithSign = 2,

        /// <summary>
        /// Rectangle with sign
        /// </summary>
        [Order(3)]
        [DisplayName(typeof(Properties.Resources), "RectangleWithSign")]
        RectangleWithSign = 3
    }
}
