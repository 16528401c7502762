using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    using Properties;

    /// <summary>
    /// Order sets the dropdown sequence; display names come from the resource table.
    /// </summary>
    public enum CjsStatusIconType
    {
        /// <summary>
        /// A circle solid color.
        /// </summary>
        [DisplayName(typeof(Resources), "Circle"), Order(0)]
        Circle,

        /// <summary>
        /// A rectangle solid color.
        /// </summary>
        [DisplayName(typeof(Resources), "Rectangle"), Order(1)]
        Rectangle,

        /// <summary>
        /// A circle with a circle or line sign in the center.
        /// </summary>
        [DisplayName(typeof(Resources), "CircleWithSign"), Order(2)]
        CircleWithSign,

        /// <summary>
        /// A rectangle with a circle or line sign in the center.
        /// </summary>
        [DisplayName(typeof(Resources), "RectangleWithSign"), Order(3)]
        RectangleWithSign
    }
}
