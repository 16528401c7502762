using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls {
    /// <summary>
    /// The sort order for the contents of a Media Explorer control.
    /// </summary>
    public enum CjsFileOrder {
        /// <summary>
        /// Ordering based on file name, ascending
        /// </summary>
        [Order(0)]
        [DisplayName(typeof(Properties.Resources), "FileNameAscending")]
        FileNameAscending = 0,

        /// <summary>
        /// Ordering based on file name, descending
        /// </summary>
        [Order(1)]
        [DisplayName(typeof(Properties.Resources), "FileNameDescending")]
        FileNameDescending = 1,

        /// <summary>
        /// Ordering based on file size, ascending
        /// </summary>
        [Order(2)]
        [DisplayName(typeof(Properties.Resources), "FileSizeAscending")]
        FileSizeAscending = 2,

        /// <summary>
        /// Ordering based on file size, descending
        /// </summary>
        [Order(3)]
        [DisplayName(typeof(Properties.Resources), "FileSizeDescending")]
        FileSizeDescending = 3,

        /// <summary>
        /// Ordering based on last modification time, ascending
        /// </summary>
        [Order(4)]
        [DisplayName(typeof(Properties.Resources), "LastModificationTimeAscending")]
        LastModificationTimeAscending = 4,

        /// <summary>
        /// Ordering based on last modification time, descending
        /// </summary>
        [Order(5)]
        [DisplayName(typeof(Properties.Resources), "LastModificationTimeDescending")]
        LastModificationTimeDescending = 5
    }
}
