/*
 * Lists six file sort orders, by name, size or last modification time, each ascending or
 * descending, with display names read from localized resources and Order attributes setting their
 * listed position.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    using Properties;

    public enum CjsFileOrder
    {
        [DisplayName(typeof(Resources), "FileNameAscending"), Order(0)]
        FileNameAscending = 0,

        [DisplayName(typeof(Resources), "FileNameDescending"), Order(1)]
        FileNameDescending = 1,

        [DisplayName(typeof(Resources), "FileSizeAscending"), Order(2)]
        FileSizeAscending = 2,

        [DisplayName(typeof(Resources), "FileSizeDescending"), Order(3)]
        FileSizeDescending = 3,

        [DisplayName(typeof(Resources), "LastModificationTimeAscending"), Order(4)]
        LastModificationTimeAscending = 4,

        [DisplayName(typeof(Resources), "LastModificationTimeDescending"), Order(5)]
        LastModificationTimeDescending = 5
    }
}
