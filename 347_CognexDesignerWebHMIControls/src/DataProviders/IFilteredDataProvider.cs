using System.Collections;

namespace Cognex.Designer.WebHMI.Controls.DataProviders {
    /// <summary>
    /// A common interface for standard data providers, which
    /// retrieve a list of data items from common system data repositories.
    /// </summary>
    public interface IFilteredDataProvider {
        /// <summary>
        /// Retrieves a list of items.
        /// </summary>
        /// <returns>An IEnumerable of data items.</returns>
        IEnumerable GetData();

        /// <summary>
        /// Gets the property path for the value of a data item.
        /// </summary>
        /// <returns>A string with the relative property path of the value.</returns>
        string GetValuePath();

        /// <summary>
        /// Gets the property path for the display of a data item.
        /// </summary>
        /// <returns>A string with the relative property path of the display.</returns>
        string GetDisplayPath();
    }
}
