namespace PrecisionIODeviceSearch
{
    using System.Collections.Generic;
    using System.Composition;
    using System.Text.RegularExpressions;

    using Cognex.Designer.Devices.IO.IDE.Properties;
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.Designer.Devices.IO;

    /// <summary>
    /// Provides a searcher for <see cref="IConfigurablePrecisionIODevice"/>.
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    internal class PrecisionIOSearcher : SystemSearcher<IConfigurablePrecisionIODevice>
    {
        /// <summary>
        /// Finds errors.
        /// </summary>
        /// <param name="applicationComponent">The application component.</param>
        /// <returns>Array of error info.</returns>
        public override ErrorInformation[] FindErrors(IConfigurablePrecisionIODevice applicationComponent)
        {
            // Errors are reported only when the device says its event collection is invalid.
            if (!applicationComponent.EventCollectionValid)
            {
                var validationErrors = applicationComponent.ValidationErrorMsg;
                var errorList = new List<ErrorInformation>();

                // Produces one error entry per validation message, all under the same title and
                // component name.
                for (int i = 0; i < validationErrors.Length; i++)
                {
                    var errorString = validationErrors[i];
                    var error = new ErrorInformation(
                        Resources.CC24ConfiguredEvent,
                        errorString,
                        applicationComponent.Handle.Name,
                        false);

                    errorList.Add(error);
                }

                // An invalid collection with no messages yields an empty array, the same result as
                // a valid one.
                return errorList.ToArray();
            }

            // Returns an empty array rather than null, so callers can iterate over the result
            // without checking for null.
            return new ErrorInformation[0];
        }

        /// <summary>
        /// Finds references.
        /// </summary>
        /// <param name="applicationComponent">The component.</param>
        /// <param name="filter">The filter.</param>
        /// <returns>All items containing references to our component.</returns>
        public override TagSearchReference[] FindWithFilter(IConfigurablePrecisionIODevice applicationComponent, Regex filter)
        {
            // There are no references to the component
            return new TagSearchReference[0];
        }
    }
}
