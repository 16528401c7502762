using System.Collections;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences.IDE.Internal.Windows.Validation
{
    /// <summary>
    /// Interface created to seperate data validation logic such as calculating the error messages.
    /// </summary>
    public interface ITableValidator
    {
        /// <summary>
        /// Bool value cached from GetTableLevelErrors() used for the table flag styling.
        /// </summary>
        bool IsValid { get; set; }

        /// <summary>
        /// Returns tableValidators within the VmTableEditor.TableErrors collection.
        /// </summary>
        /// <param name="row">Specific model created from VmTableEditor.CreateValidatedRow() and set out in ValidationRow.cs.
        /// This model holds the errorMessage, errorCaption and location (Row/Column).
        /// </param>
        /// <param name="parentCollection">The VmTableEditor.ItemsSource collection.</param>
        IEnumerable<TableError> GetTableLevelErrors(ValidatedRow row, IEnumerable parentCollection);
    }
}
