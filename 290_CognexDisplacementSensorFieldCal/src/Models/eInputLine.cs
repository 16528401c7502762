namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    public enum eInputLine
    {
        /// <summary>
        /// Unknown is 8, one past the real lines 0 to 7, so each other member's value equals its
        /// input line number.
        /// </summary>
        Unknown = 8, //Intended as a skip
        InputLine_0 = 0,
        InputLine_1 = 1,
        InputLine_2 = 2,
        InputLine_3 = 3,
        InputLine_4 = 4,
        InputLine_5 = 5,
        InputLine_6 = 6,
        InputLine_7 = 7
    }
}
