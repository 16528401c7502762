namespace Cognex.InSight.Controls.Display.Protocols
{
    /// <summary>
    /// None is 0 and Unknown is 15; the real device types lie between 1 and 14.
    /// </summary>
    public enum SolmetorMelsecDeviceType
    {
        None = 0,
        InputRelay = 1,
        OutputRelay = 2,
        InternalRelay = 3,
        LatchRelay = 4,
        Annunciator = 5,
        LinkRelay = 6,
        DataRegister = 7,
        LinkRegister = 8,
        FileBlockRegister = 9,
        FileRegister = 10,
        TimerValue = 11,
        CounterValue = 12,
        ExtensionRegister = 13,
        StateRelay = 14,
        Unknown = 15,
        // the device letters part 140's Melsec settings list by (the same devices), and the edge relay and the
        // timer and counter contacts and coils, which the names above lack (the next free values)
        X = InputRelay, Y = OutputRelay, M = InternalRelay, L = LatchRelay, F = Annunciator, B = LinkRelay,
        D = DataRegister, W = LinkRegister, TN = TimerValue, CN = CounterValue,
        V = 16, TS = 17, TC = 18, CS = 19, CC = 20,
    }
}
