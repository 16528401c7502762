using System;

namespace Cognex.FieldCalibrationApplication.Core
{
    /// <summary>
    /// Thrown when the handler is asked to use a comm card before one has been selected.
    /// </summary>
    public class VisionControllerCommCardHandlerNotSelectedException : Exception
    {
        public VisionControllerCommCardHandlerNotSelectedException() {}
    }

    ///<summary>Thrown when someone tries to SelectCommCard while the comm card's input bank line is already set.</summary>
    public class VisionControllerCommCardHandlerTriggerLineAlreadySetException : Exception
    {
        /// <summary>
        /// To avoid this, call ClearTriggerLine before selecting another card.
        /// </summary>
        public VisionControllerCommCardHandlerTriggerLineAlreadySetException() {}
    }

    ///<summary>Thrown when someone tries to access a trigger line number without the trigger line number being previously set</summary>
    public class VisionControllerCommCardHandlerTriggerLineNotSetException : Exception
    {
        public VisionControllerCommCardHandlerTriggerLineNotSetException() {}
    }

    ///<summary>Thrown when someone tries to use a line number not in our comm card's range</summary>
    public class VisionControllerCommCardHandlerInvalidLineNumberException : Exception
    {
        /// <summary>
        /// Valid lines run from 0 up to, but not including, NumInputBankLines.
        /// </summary>
        public VisionControllerCommCardHandlerInvalidLineNumberException() {}
    }

    ///<summary>Thrown when someone tries to use a comm card with an invalid trigger event</summary>
    public class VisionControllerCommCardHandlerInvalidEventException : Exception
    {
        /// <summary>
        /// Raised when the card reports its event set as not valid after the trigger event has been
        /// added.
        /// </summary>
        public VisionControllerCommCardHandlerInvalidEventException() {}
    }

    ///<summary>Thrown when someone tries to use a comm card with an invalid sensor model</summary>
    public class VisionControllerCommCardHandlerInvalidSensorModelException : Exception
    {
        /// <summary>
        /// Raised when the sensors in the list are not DS1000, the only family that can be
        /// triggered from the output bank.
        /// </summary>
        public VisionControllerCommCardHandlerInvalidSensorModelException() {}
    }

}
