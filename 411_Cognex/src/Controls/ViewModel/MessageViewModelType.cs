using System;

namespace Cognex.Controls.ViewModel
{
    /// <summary>
    /// Enum to include all possible MessageViewModel instantiation kinds
    /// </summary>
    public enum MessageViewModelType
    {
        /// <summary>
        /// Error message
        /// </summary>
        Error,

        /// <summary>
        /// Information message
        /// </summary>
        Information
    }
}
