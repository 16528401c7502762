/*
 * Pairs a cell location with a value object that cannot change after construction. Hashing uses
 * only the location, so two instances at the same location share a hash code whatever their
 * values.
 */
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
    internal sealed class SolmetorAuthorizedValue
    {
        private readonly object mValue;
        private SolmetorCellLocation mLocation;

        public object Value
        {
            get { return mValue; }
        }

        public SolmetorCellLocation Location
        {
            get { return mLocation; }
        }

        public SolmetorAuthorizedValue(SolmetorCellLocation location, object value)
        {
            this.mLocation = location;
            this.mValue = value;
        }

        public override int GetHashCode()
        {
            return mLocation.GetHashCode();
        }
    }
}
