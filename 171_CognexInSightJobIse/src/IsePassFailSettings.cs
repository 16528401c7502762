/*
 * Holds the overall pass/fail configuration read from a SETOVERALLPASSFAIL line: the cell whose
 * result is judged and the status chosen for each outcome of that cell. All values are set once in
 * the constructor and are read-only outside the class.
 */
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Ise
{
    public class IsePassFailSettings
    {
        /// <summary>
        /// Built from the column and row halves of the hex word address.
        /// </summary>
        public CellLocation CellLocation { get; private set; }
        public IsePassFailResultStatus OnNegative { get; private set; }
        public IsePassFailResultStatus OnZero { get; private set; }
        public IsePassFailResultStatus OnPositive { get; private set; }
        public IsePassFailResultStatus OnPosition { get; private set; }
        public IsePassFailResultStatus OnError { get; private set; }
        public IsePassFailResultStatus OnStruct { get; private set; }

        public IsePassFailSettings(
            CellLocation cellLocation,
            IsePassFailResultStatus onNegative,
            IsePassFailResultStatus onZero,
            IsePassFailResultStatus onPositive,
            IsePassFailResultStatus onPosition,
            IsePassFailResultStatus onError,
            IsePassFailResultStatus onStruct)
        {
            CellLocation = cellLocation;
            OnNegative = onNegative;
            OnZero = onZero;
            OnPositive = onPositive;
            OnPosition = onPosition;
            OnError = onError;
            OnStruct = onStruct;
        }
    }
}
