/*
 * Declares a run-job view with an online button, job status and warning text.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public interface IRunJobView
    {
        ISolmetorActionObject OnlineButton { get; }
        IJobStatusView JobStatus { get; }
        void SetWarningText(string text);
    }
}
