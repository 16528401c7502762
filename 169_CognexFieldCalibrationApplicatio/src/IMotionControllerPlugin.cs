using System;

namespace Cognex.FieldCalibrationApplication.Plugin
{
    ///<summary>
    /// Plugin interface for controlling camera positions during the field calibration process
    ///</summary>
    public interface IMotionControllerPlugin : IDisposable
    {
        ///<summary>
        /// Motion Status Constants
        ///</summary>
        MotionStatusConstants MotionStatus { get; }
        ///<summary>
        /// Whether there is a start position
        ///</summary>
        bool StartPosition { get; }
        ///<summary>
        /// Whether there is an stop position
        ///</summary>
        bool StopPosition { get; }
        ///<summary>
        /// Whether the motion controller is initialized
        ///</summary>
        bool Initialized { get; }
        ///<summary>
        /// Whether the motion controller is reversible
        ///</summary>
        bool Reversible { get; }
        ///<summary>
        /// Initialize the Plugin
        ///</summary>
        bool Initialize();
        ///<summary>
        /// Move the camera to the start position
        ///</summary>
        void MoveToStartPosition();
        ///<summary>
        /// Move the camera to the stop position
        ///</summary>
        void MoveToStopPosition();

    }

    ///<summary>
    /// Motion Status Constants
    ///</summary>
    public enum MotionStatusConstants
    {
        /// <summary>
        ///  Motion computed is idle.
        ///</summary>
        Idle = 0,
        /// <summary>
        ///  Motion computed is moving.
        ///</summary>
        Moving = 1
    }
}
