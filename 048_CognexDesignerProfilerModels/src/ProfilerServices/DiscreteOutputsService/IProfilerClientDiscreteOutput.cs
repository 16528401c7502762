/*
 * Exposes the raw, settable fields of one profiler client discrete output, where the type fields
 * are plain integers rather than enums.
 */
namespace Cognex.Designer.Profiler.Models.ProfilerServices.DiscreteOutputsService
{
    public interface IProfilerClientDiscreteOutput
    {
        #region Raw
        int SignalType { get; set; }
        int PredefinedType { get; set; }
        string OutputPath { get; set; }
        int DelayFromAcqUs { get; set; }
        int OutputType { get; set; }
        int PulseDurationUs { get; set; }
        int ForceOutput { get; set; }
        #endregion Raw
    }
}
