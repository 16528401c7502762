// Stands in for the training control of the maker's deep-learning runtime ViDi2 (ViDi2.Training.Local.Control) and
// the progress interfaces its editor uses (ViDi2.UI). The training control needs the runtime's training licence;
// no licence is present here, so making one always fails with LicenseException.
using System;
using System.Collections.Generic;

namespace ViDi2
{
    /// <summary>Thrown where the runtime's licence does not allow what is asked.</summary>
    public class LicenseException : Exception
    {
        public LicenseException(string message) : base(message) { }
    }

    /// <summary>The runtime's licence.</summary>
    public interface ILicense
    {
        LicenseType Type { get; }
    }

    /// <summary>A device the runtime computes on; Type names its kind ("GPU", "CPU").</summary>
    public interface IComputeDevice
    {
        string Type { get; }
    }

    /// <summary>A control of the runtime: the devices it computes on and its diagnostic log.</summary>
    public interface IControl
    {
        IEnumerable<IComputeDevice> ComputeDevices { get; }
        System.Xml.XmlDocument LogMessages { get; }
    }
}

namespace ViDi2.Training
{
    /// <summary>A training control: a control of the runtime holding training workspaces.</summary>
    public interface IControl : ViDi2.IControl
    {
        IWorkspaceList Workspaces { get; }
    }
}

namespace ViDi2.Training.Local
{
    /// <summary>How a training control reaches its workspaces on disk.</summary>
    public class LibraryAccess
    {
        public LibraryAccess(ITrainingWorkspaceManager workspaceManager)
        {
            WorkspaceManager = workspaceManager ?? throw new ArgumentNullException(nameof(workspaceManager));
        }
        public ITrainingWorkspaceManager WorkspaceManager { get; }
    }

    /// <summary>The local training control. It needs the runtime's training licence, which is not present.</summary>
    public class Control : IControl, IDisposable
    {
        public Control(LibraryAccess libraryAccess, GpuMode gpuMode, IList<int> gpuDevices, bool useRemoteTraining)
        {
            throw new LicenseException("No deep-learning training licence is present on this computer.");
        }

        public IWorkspaceList Workspaces { get; }
        public IEnumerable<IComputeDevice> ComputeDevices { get; }
        public System.Xml.XmlDocument LogMessages { get; }
        public ILicense License { get; }
        public void Dispose() { }
    }
}

namespace ViDi2.UI
{
    /// <summary>The progress of a long runtime operation, as the runtime reports it.</summary>
    public interface IProgressControl
    {
        bool Indeterminate { get; }
        double Value { get; }
        double ScalingFactor { get; set; }
        long TargetLength { get; set; }
        long Position { get; set; }
        string ProgressFormat { get; set; }
        string Unit { get; set; }
        string Description { get; set; }
        bool ShowETA { get; set; }
        string ETA { get; }
        string Speed { get; }
        string Progress { get; }
    }
}

namespace ViDi2.UI.Avalon.Common
{
    /// <summary>Marks the namespace, which the callers import.</summary>
    public static class NamespaceMarker { }
}

namespace ViDi2.Training.UI
{
    /// <summary>Makes the progress display of an operation and runs the operation with it.</summary>
    public interface IProgressControlFactory
    {
        ViDi2.UI.IProgressControl Create(Action<ViDi2.UI.IProgressControl, System.Threading.CancellationToken> run);
        ViDi2.UI.IProgressControl Create(Action<ViDi2.UI.IProgressControl> run);
    }
}
