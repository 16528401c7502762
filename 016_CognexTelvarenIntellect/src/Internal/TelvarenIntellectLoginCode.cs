/*
 * Lists login outcomes as uint codes: zero alone means AccessGranted, and each value from one to
 * seven names one refusal reason.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;

    [CLSCompliant(false), Serializable]
    internal enum TelvarenIntellectLoginCode : uint
    {
        AccessGranted = 0,
        Conflict = 6,
        Locked = 7,
        LoggerIsDown = 5,
        NoDatabase = 4,
        NoSuchUser = 1,
        NotAuthorized = 3,
        WrongPassword = 2
    }

}
