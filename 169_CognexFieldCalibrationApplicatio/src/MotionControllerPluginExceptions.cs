namespace Cognex.FieldCalibrationApplication.Plugin
{
    /// <summary>
    /// Exception thrown when the <b>IMotionControllerPlugin.Initialize()</b> has
    /// not yet been called.
    /// </summary>
    public class MotionControllerPluginNotInitializedException : System.Exception
    {
        /// <summary>
        /// Construct a MotionControllerPluginNotInitializedException object.
        /// </summary>
        public MotionControllerPluginNotInitializedException() { }
    }

    /// <summary>
    /// Exception thrown when the motion controller does not support the requested operation
    /// </summary>
    public class MotionControllerPluginNotSupportedException : System.Exception
    {
        /// <summary>
        /// Construct a MotionControllerPluginNotSupportedException object.
        /// </summary>
        public MotionControllerPluginNotSupportedException() { }
    }

    /// <summary>
    /// Exception thrown when the motion controller operation unexpectedly failed.
    /// </summary>
    public class MotionControllerPluginOperationException : System.Exception
    {
        /// <summary>
        /// Construct a MotionControllerPluginOperationException object.
        /// </summary>
        public MotionControllerPluginOperationException() { }
    }
}
