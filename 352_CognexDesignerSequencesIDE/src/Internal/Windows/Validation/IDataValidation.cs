using System.ComponentModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.Validation
{
    /// <summary>
    /// Interface created to seperate data validation logic such as calculating the error messages.
    /// </summary>
    public interface IDataValidation : INotifyPropertyChanged
    {
        /// <summary>
        /// Returns error messages in the form: errorMessage\97\LinkPath (The order is swapped for the targetRow)
        /// </summary>
        string ValidationErrors { get; }

        /// <summary>
        /// Returns an error message associated with the provided validation path.
        /// </summary>
        /// <param name="validationPath">The path whose associeted error message is queried.</param>
        /// <returns>An error message, if the validationPath has an associated error.</returns>
        string GetErrorMessage(string validationPath);
    }
}
