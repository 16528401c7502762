using System;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// Stores error state information about a view model.
    /// </summary>
    public class ViewModelErrorState
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="message">Error Message</param>
        /// <param name="level">Error level</param>
        public ViewModelErrorState(String message, ErrorStateStatusLevel level = ErrorStateStatusLevel.Error)
        {
            // The level defaults to Error when the caller passes only a message, so a warning or
            // info state must name its level.
            this.Level = level;
            // The message is stored as given and may be null; nothing here checks it.
            this.Message = message;
        }

        /// <summary>
        /// Gets error status level
        /// </summary>
        public ErrorStateStatusLevel Level { get; private set; }

        /// <summary>
        /// error message
        /// </summary>
        public String Message { get; private set; }
    }


}
