using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;

namespace Placeholders
{
    /// <summary>
    /// Represents a placeholder function that provides a zone.
    /// </summary>
    internal class ZoneFunction : PlaceHolderFunction, IZoneProvider
    {
        /// <summary>
        /// Backing field for Zone; it holds null until a value is assigned.
        /// </summary>
        private string zone;

        public string Zone
        {
            get
            {
                return zone;
            }
            // Private so only this class can assign the zone; other code can only read it.
            private set
            {
                zone = value;
            }
        }
    }
}
