using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls {
    /// <summary>
    /// Determines the format of the date and time.
    /// </summary>
    public enum CjsDateTimeFormat {
        /// <summary>
        /// Displays the date in month, day, year format: "DD/MM/YYYY", and the time in 12-hour format.
        /// </summary>
        [Order(0)]
        [DisplayName("DD/MM/YYYY 12h")]
        USA = 0,

        /// <summary>
        /// Displays the date in year, month, day format: "YYYY-MM-DD", and the time in 24-hour format.
        /// </summary>
        [Order(1)]
        [DisplayName("YYYY-MM-DD 24h")]
        ISO = 1,
    }
}
