/*
 * Immutable event data carrying an angle and whether the manipulation that produced it has
 * finished; LineNormal raises it with false while dragging and with true on drop.
 */
using System;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    public class AngleManipulatedEventArgs : EventArgs
    {
        #region Public Constructors

        public AngleManipulatedEventArgs(double manipulatedAngle, bool manipulationFinished)
        {
            ManipulatedAngle = manipulatedAngle;
            ManipulationFinished = manipulationFinished;
        }

        #endregion

        #region Public PropertiesAndFields

        public double ManipulatedAngle { get; }

        public bool ManipulationFinished { get; }
        #endregion
    }
}
