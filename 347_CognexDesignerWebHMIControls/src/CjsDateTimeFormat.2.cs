/*
 * Lists two date-time display formats, each with a shown label and listing order.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    public enum CjsDateTimeFormat
    {
        [DisplayName("DD/MM/YYYY 12h"), Order(0)]
        USA,
        [DisplayName("YYYY-MM-DD 24h"), Order(1)]
        ISO
    }
}
