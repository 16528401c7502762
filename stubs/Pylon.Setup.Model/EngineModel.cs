// Stands in for the setup model's engine types (namespace Pylon.Setup.Model.Engine): the engine interface the pages
// call, its log levels and restart states, and the event data of the engine's callbacks.
using System;

namespace Pylon.Setup.Model.Engine
{
    public enum LogLevel
    {
        None,
        Standard,
        Verbose,
        Debug,
        Error,
    }

    public enum ApplyRestart
    {
        None,
        RestartRequired,
        RestartInitiated,
    }

    public enum RequestState
    {
        None,
        ForceAbsent,
        Absent,
        Cache,
        Present,
        Repair,
    }

    public interface ISetupEngine
    {
        string ProductVariant { get; }

        string BundleVersion { get; }

        string LogFileName { get; }

        ApplyRestart Restart { get; }

        bool IsForceReboot { get; set; }

        bool IsInstallRunning { get; set; }

        event EventHandler<ExecuteProgressEventArgs> ExecuteProgress;

        event EventHandler<PlanPackageCompleteEventArgs> PlanPackageComplete;

        event EventHandler<ExecutePackageBeginEventArgs> ExecutePackageBegin;

        void Log(LogLevel level, string format, params object[] args);

        void PauseInstall();

        void ResumeInstall();

        void CancelInstall();
    }

    public class DetectCompleteEventArgs : EventArgs
    {
        public DetectCompleteEventArgs(int status)
        {
            Status = status;
        }

        public int Status { get; }
    }

    public class PlanCompleteEventArgs : EventArgs
    {
        public PlanCompleteEventArgs(int status)
        {
            Status = status;
        }

        public int Status { get; }
    }

    public class ApplyCompleteEventArgs : EventArgs
    {
        public ApplyCompleteEventArgs(int status, ApplyRestart restart)
        {
            Status = status;
            Restart = restart;
        }

        public int Status { get; }

        public ApplyRestart Restart { get; }
    }

    public class ExecuteProgressEventArgs : EventArgs
    {
        public ExecuteProgressEventArgs(string packageId, int progressPercentage, int overallPercentage)
        {
            PackageId = packageId;
            ProgressPercentage = progressPercentage;
            OverallPercentage = overallPercentage;
        }

        public string PackageId { get; }

        public int ProgressPercentage { get; }

        public int OverallPercentage { get; }
    }

    public class PlanPackageCompleteEventArgs : EventArgs
    {
        public PlanPackageCompleteEventArgs(string packageId, RequestState requestState)
        {
            PackageId = packageId;
            RequestState = requestState;
        }

        public string PackageId { get; }

        public RequestState RequestState { get; }
    }

    public class ExecutePackageBeginEventArgs : EventArgs
    {
        public ExecutePackageBeginEventArgs(string packageId, bool shouldExecute)
        {
            PackageId = packageId;
            ShouldExecute = shouldExecute;
        }

        public string PackageId { get; }

        public bool ShouldExecute { get; }
    }
}
