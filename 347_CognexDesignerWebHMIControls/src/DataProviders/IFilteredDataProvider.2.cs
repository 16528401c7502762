/*
 * Supplies an untyped data sequence plus the paths that name each item's value and display text.
 */
using System.Collections;

namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    public interface IFilteredDataProvider
    {
        IEnumerable GetData();
        string GetValuePath();
        string GetDisplayPath();
    }
}
