using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls {
    /// <summary>
    /// Determines the way the Image should push its content to the space taken up in the container. (= "zoom type")
    /// </summary>
    public enum CjsZoomType {
        /// <summary>
        /// The image gets displayed with manual zoom.
        /// </summary>
        [Order(0)]
        Manual = 0,

        /// <summary>
        /// The image gets scaled until it fits into the control.
        /// </summary>
        [Order(1)]
        Fit = 1,

        /// <summary>
        /// The image gets scaled until it reaches the control's borders.
        /// </summary>
        [Order(2)]
        Fill = 2
    }
}
