// Stands in for the runtime namespaces of the maker's deep-learning runtime ViDi2 (ViDi2.Runtime, ViDi2.Runtime.Local):
// the control that holds the loaded workspaces by name, and the workspace and stream interfaces. The list keeps the
// names it is given; loading a workspace file needs the runtime's engine, which is not here, so Add throws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ViDi2.Runtime
{
    /// <summary>A stream of a runtime workspace: processes an image with its tools.</summary>
    public interface IStream
    {
        string Name { get; }
        ISample Process(IImage image, string toolSelection, IDictionary<string, string> parameters);
    }

    /// <summary>A workspace loaded into the runtime.</summary>
    public interface IWorkspace : ViDi2.IWorkspace
    {
        INameList<IStream> Streams { get; }
        void Close();
    }

    /// <summary>The workspaces a control holds, by name.</summary>
    public interface IWorkspaceList : INameList<IWorkspace>
    {
        IWorkspace Add(string name, string fileName);
        void Remove(string name);
    }
}

namespace ViDi2.Runtime.Local
{
    /// <summary>The local runtime's control: holds the workspaces loaded into it.</summary>
    public class Control : IDisposable
    {
        public Control(GpuMode gpuMode) { GpuMode = gpuMode; Workspaces = new WorkspaceList(); }
        public GpuMode GpuMode { get; }
        public IWorkspaceList Workspaces { get; }
        public void Dispose()
        {
            foreach (string name in Workspaces.Names.ToList()) Workspaces.Remove(name);
        }

        private sealed class WorkspaceList : IWorkspaceList
        {
            private readonly Dictionary<string, IWorkspace> mItems = new Dictionary<string, IWorkspace>();
            public int Count => mItems.Count;
            public IList<string> Names => mItems.Keys.ToList();
            public IWorkspace this[string name] => mItems[name];
            public IWorkspace Add(string name, string fileName)
            {
                if (mItems.ContainsKey(name)) throw new ArgumentException("A workspace of this name is already loaded: " + name, nameof(name));
                throw new NotSupportedException("The deep-learning runtime is not present: the workspace '" + fileName + "' cannot be loaded.");
            }
            public void Remove(string name)
            {
                if (mItems.TryGetValue(name, out IWorkspace ws)) { mItems.Remove(name); ws.Close(); }
            }
            public IEnumerator<IWorkspace> GetEnumerator() => mItems.Values.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
