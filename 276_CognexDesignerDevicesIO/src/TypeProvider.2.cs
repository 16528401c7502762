using System;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// The TypeProvider static class provides data types for the current class.
    /// </summary>
    public static class TypeProvider
    {
        /// <summary>
        /// Gets or sets the type NDM Stopped Constants.
        /// </summary>
        public static Type NdmStoppedConstantsType { get; set; }

        /// <summary>
        /// Gets or sets the type of Enum PriorityState.
        /// </summary>
        public static Type PrioStateType { get; set; }

        /// <summary>
        /// Gets or sets the type of Enum.
        /// </summary>
        public static Type EvenTokenType { get; set; }
    }
}
