using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>
    /// Classifies how a test check is used. Unknown is 0, so it is the default.
    /// </summary>
    public enum TestUsage
    {
        Unknown = 0,
        ValueCheck = 1,
        Defect = 2,
        // Names of the validation editors (388) for the same uses.
        Good = ValueCheck, Success = ValueCheck, JobDefect = Defect
    };
}
