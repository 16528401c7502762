using System.Collections.Generic;

namespace Cognex.Common
{
    /// <summary>
    /// The field setter of property-changed notifiers.
    /// </summary>
    public static class NotifyPropertyChangedUtilties
    {
        /// <summary>Stores value in field; false (and nothing stored) when they are equal already.</summary>
        public static bool SetField<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            return true;
        }
    }
}
