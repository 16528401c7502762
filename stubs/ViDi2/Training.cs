// Stands in for the training side of the maker's deep-learning runtime ViDi2 (ViDi2.Training, ViDi2.Training.Local,
// ViDi2.Training.UI, ViDi2.Local, ViDi2.Common.Utilities): the workspace, stream and tool interfaces, the licence
// kinds, the folder of training workspaces on disk, and the runtime's service locator. No tool trains or processes
// here: there is no training control behind the interfaces.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ViDi2
{
    /// <summary>What the runtime's licence allows.</summary>
    public enum LicenseType { Runtime, ViDiRuntime, Training, Train, VersionControl }

    /// <summary>Thrown when a workspace, stream or tool asked for by name does not exist.</summary>
    public class NotFoundException : Exception
    {
        public NotFoundException(string message) : base(message) { }
    }

    /// <summary>A workspace, training or runtime.</summary>
    public interface IWorkspace
    {
        string UniqueName { get; }
    }
}

namespace ViDi2.Training
{
    /// <summary>A tool of a training stream.</summary>
    public interface ITool
    {
        string Name { get; }
        ToolType Type { get; }
        /// <summary>The stream the tool belongs to.</summary>
        IStream Stream { get; }
        /// <summary>The tool feeding this one (null for a tool at the head of the chain).</summary>
        ITool Parent { get; }
        IRegionOfInterest RegionOfInterest { get; }
        /// <summary>The tool's image database.</summary>
        IDatabase Database { get; }
        /// <summary>The filters last used in the tool's database explorer.</summary>
        object RecentFilters { get; }
    }
    public interface IRedTool : ITool { }
    public interface IGreenTool : ITool { }
    public interface IBlueTool : ITool
    {
        IBlueToolParameters Parameters { get; }
    }

    /// <summary>The blue tool's settings that the callers set.</summary>
    public interface IBlueToolParameters
    {
        /// <summary>The filter choosing the features the tool learns.</summary>
        string FeatureFilter { get; set; }
    }

    /// <summary>The tools of a stream.</summary>
    public interface IToolList : INameList<ITool>
    {
        ITool Add(string name, ToolType type);
        /// <summary>Every tool of the stream, the ones fed by others included.</summary>
        IEnumerable<ITool> Descendants { get; }
    }

    /// <summary>A stream of a training workspace.</summary>
    public interface IStream
    {
        string Name { get; }
        IToolList Tools { get; }
        /// <summary>The workspace the stream belongs to.</summary>
        IWorkspace Workspace { get; }
        /// <summary>The stream's image database.</summary>
        IDatabase Database { get; }
    }

    /// <summary>A training workspace.</summary>
    public interface IWorkspace : ViDi2.IWorkspace
    {
        string DisplayName { get; }
        bool IsOpen { get; }
        bool IsLocked { get; }
        INameList<IStream> Streams { get; }
        void Unlock();
        void Save();
        /// <summary>Saves the workspace; the flag is the caller's (part 055 passes false).</summary>
        void Save(bool flag);
        void Close(bool save, bool force);
        /// <summary>Opens the workspace (loads it from its folder).</summary>
        void Open();
        /// <summary>Brings the fixtures of the workspace's views up to date.</summary>
        void UpdateFixtures();
        /// <summary>The workspace as an archive to be written to a file.</summary>
        System.IO.Stream Export(bool full);
        /// <summary>Whether the workspace has changes not saved yet.</summary>
        bool IsModified { get; }
        /// <summary>Whether a long operation (training, processing) runs on the workspace.</summary>
        bool IsBusy { get; }
        /// <summary>Copies the workspace under a new name.</summary>
        void Clone(string name);
    }

    /// <summary>The training workspaces a control holds, by name.</summary>
    public interface IWorkspaceList : INameList<IWorkspace>
    {
        void Remove(string name);
        /// <summary>Reads the list again from the workspace folder.</summary>
        void Refresh();
    }
}

namespace ViDi2.Local
{
    /// <summary>A folder of workspaces: each workspace is a folder of its own under Path.</summary>
    public class WorkspaceDirectory
    {
        public WorkspaceDirectory(string path) { Path = path; }

        public string Path { get; set; }

        public bool ShouldCalculateWorkspaceSize { get; set; }

        /// <summary>The workspaces in the folder: name and full path.</summary>
        public Dictionary<string, string> Workspaces =>
            Directory.Exists(Path) ? Directory.GetDirectories(Path).ToDictionary(d => System.IO.Path.GetFileName(d), d => d) : new Dictionary<string, string>();

        public string NewWorkspacePath(string workspace) => System.IO.Path.Combine(Path, workspace);

        public void DeleteWorkspace(string workspaceName)
        {
            string dir = NewWorkspacePath(workspaceName);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        /// <summary>The bytes the workspace's files take (0 when sizes are not calculated or it is missing).</summary>
        public long GetWorkspaceSize(string workspaceName, string lastModifiedAt)
        {
            string dir = NewWorkspacePath(workspaceName);
            if (!ShouldCalculateWorkspaceSize || !Directory.Exists(dir)) return 0;
            return new DirectoryInfo(dir).EnumerateFiles("*", SearchOption.AllDirectories).Sum(f => f.Length);
        }
    }
}

namespace ViDi2.Training.Local
{
    /// <summary>Keeps the folder of training workspaces.</summary>
    public interface ITrainingWorkspaceManager
    {
        string Path { get; }
        Dictionary<string, string> Workspaces { get; }
        void DeleteWorkspace(string workspaceName);
        string NewWorkspacePath(string workspace);
    }

    /// <summary>A folder of training workspaces, with their automatic saves.</summary>
    public class WorkspaceDirectory : ViDi2.Local.WorkspaceDirectory
    {
        /// <summary>The name of the automatic save kept in a workspace's folder.</summary>
        public const string AutoSaveFileName = "autosave";

        public WorkspaceDirectory(string path) : base(path) { }

        public bool HasAutoSave(string workspaceName) => File.Exists(System.IO.Path.Combine(NewWorkspacePath(workspaceName), AutoSaveFileName));

        /// <summary>Moves a workspace's folder to a new name.</summary>
        public void CutWorkspace(string workspaceID, string copiedWorkspaceID) =>
            Directory.Move(NewWorkspacePath(workspaceID), NewWorkspacePath(copiedWorkspaceID));
    }
}

namespace ViDi2.Training.UI
{
    /// <summary>Whether the editor shows its expert settings.</summary>
    public interface IExpertModeStateService
    {
        bool IsExpertMode { get; }
    }
}

namespace ViDi2.Common.Utilities
{
    /// <summary>The runtime's service locator: factories registered by type (and key), instances made once.</summary>
    public class ServiceLocator
    {
        public static ServiceLocator Instance { get; } = new ServiceLocator();

        private readonly Dictionary<Tuple<Type, string>, Func<object>> mFactories = new Dictionary<Tuple<Type, string>, Func<object>>();
        private readonly Dictionary<Tuple<Type, string>, object> mInstances = new Dictionary<Tuple<Type, string>, object>();

        public void Register<T>(Func<T> factory, string key = null) where T : class
        {
            lock (mFactories)
            {
                var k = Tuple.Create(typeof(T), key);
                mFactories[k] = () => factory();
                mInstances.Remove(k);
            }
        }

        /// <summary>The instance of T (made by its factory on first use); null where none is registered.</summary>
        public T GetInstance<T>(string key = null) where T : class
        {
            lock (mFactories)
            {
                var k = Tuple.Create(typeof(T), key);
                if (mInstances.TryGetValue(k, out object o)) return (T)o;
                if (!mFactories.TryGetValue(k, out Func<object> f)) return null;
                T made = (T)f();
                mInstances[k] = made;
                return made;
            }
        }

        /// <summary>Removes every registration of T (with or without a key) and the instances made from them.</summary>
        public void Unregister<T>() where T : class
        {
            lock (mFactories)
            {
                foreach (var k in mFactories.Keys.Where(k => k.Item1 == typeof(T)).ToList()) mFactories.Remove(k);
                foreach (var k in mInstances.Keys.Where(k => k.Item1 == typeof(T)).ToList()) mInstances.Remove(k);
            }
        }

        /// <summary>Registers the factory for T in place of any registered before.</summary>
        public void Replace<T>(Func<T> factory) where T : class
        {
            Unregister<T>();
            Register(factory);
        }

        /// <summary>A new instance of T from its factory (null where none is registered).</summary>
        public T GetNewInstance<T>(string key = null) where T : class
        {
            Func<object> f;
            lock (mFactories)
            {
                if (!mFactories.TryGetValue(Tuple.Create(typeof(T), key), out f)) return null;
            }
            return (T)f();
        }

        /// <summary>The instance of T registered without a key (null where none is registered).</summary>
        public T GetExistingInstance<T>() where T : class => GetInstance<T>();
    }
}
