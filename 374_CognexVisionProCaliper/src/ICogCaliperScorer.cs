// The scoring-function interface of the caliper library that its scorers implement and its editors
// (part 366) name: a scorer can be switched on and off and reports its changes.
namespace Cognex.VisionPro.Caliper
{
    /// <summary>A caliper scoring function.</summary>
    public interface ICogCaliperScorer
    {
        /// <summary>Whether the caliper uses this scorer.</summary>
        bool Enabled { get; set; }

        /// <summary>Raised when a property of the scorer changes.</summary>
        event CogChangedEventHandler Changed;
    }
}
