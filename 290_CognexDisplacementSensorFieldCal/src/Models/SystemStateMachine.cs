namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    /// <summary>
    /// The state that the calibrator's screens last reached, shared by all view models.
    /// </summary>
    public sealed class SystemStateMachine
    {
        public enum eState
        {
            State_10 = 10, State_13 = 13, State_14 = 14, State_33 = 33, State_36 = 36, State_41 = 41,
            State_43 = 43, State_44 = 44, State_51 = 51, State_60 = 60, State_61 = 61, State_73 = 73,
            State_91 = 91,
        }

        public static SystemStateMachine Instance { get; } = new SystemStateMachine();

        private SystemStateMachine() { }

        public eState CurrentState { get; set; }
    }
}
