using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using System;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    /// <summary>
    /// An <see cref="ICellNameValidationProvider"/> that uses an InSight display to perform its validation. This validation provider can be safely used with a 
    /// designer display.
    /// </summary>
    public class DisplayNameValidationProvider : ICellNameValidationProvider
    {
        /// <summary>
        /// The display that provides the validation for a given cell name.
        /// </summary>
        private readonly SolmetorInSightDisplay display;

        /// <summary>
        /// Creates a new instance of the <see cref="DisplayNameValidationProvider"/> class using the specified InSight display.
        /// </summary>
        /// <param name="display">
        /// The InSight display that this provider will use to validate cell names.
        /// </param>
        public DisplayNameValidationProvider(SolmetorInSightDisplay display)
        {
            this.display = display;
        }

        /// <summary>
        /// Returns the reason that the cell name is invalid or <see langword="null"/> if the name is valid.
        /// </summary>
        /// <param name="cellLocation">
        /// The cell location of the cell to validate a name for.
        /// </param>
        /// <param name="name">
        /// The name to get the validity for.
        /// </param>
        /// <returns>
        /// An error message if the value is invalid. Otherwise <see langword="null"/>.
        /// </returns>
        public string ValidateCellName(SolmetorCellLocation cellLocation, string name)
        {
            // The device signals an invalid name by throwing, so the exception message becomes the
            // validation result.
            try
            {
                this.display.InSightInternal.ValidateCellName(cellLocation, name);
                // Returning null is the only way a name is reported as valid; callers treat any
                // non-null string as an error.
                return null;
            }
            catch (Exception exception)
            {
                // Every exception type is turned into a message, so a communication failure also
                // shows up as an invalid name rather than escaping the setter.
                return exception.Message;
            }
        }
    }
}
