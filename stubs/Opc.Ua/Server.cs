// Stand-in for the OPC UA .NET stack's server side (Opc.Ua.Server): the node manager base class keeps the nodes
// it is given in a table by node id; no sessions, no subscriptions, no network endpoint.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Opc.Ua.Server
{
    public class ServerSystemContext : ISystemContext { }

    public class NodeHandle
    {
        public NodeId NodeId { get; set; }
        public NodeState Node { get; set; }
        public bool Validated { get; set; }
    }

    public class LocalReference
    {
        public LocalReference(NodeId sourceId, NodeId referenceTypeId, bool isInverse, NodeId targetId)
        { SourceId = sourceId; ReferenceTypeId = referenceTypeId; IsInverse = isInverse; TargetId = targetId; }
        public NodeId SourceId { get; }
        public NodeId ReferenceTypeId { get; }
        public bool IsInverse { get; }
        public NodeId TargetId { get; }
    }

    public abstract class CustomNodeManager2 : IDisposable
    {
        // Index 0 is the specification's namespace and 1 the server's own: each node manager takes the next one.
        private static int lastNamespaceIndex = 1;
        private readonly List<NodeState> rootNotifiers = new List<NodeState>();

        protected CustomNodeManager2()
        {
            NamespaceIndex = (ushort)Interlocked.Increment(ref lastNamespaceIndex);
        }

        public object Lock { get; } = new object();
        public ServerSystemContext SystemContext { get; } = new ServerSystemContext();
        public ushort NamespaceIndex { get; }
        protected IDictionary<NodeId, NodeState> PredefinedNodes { get; } = new Dictionary<NodeId, NodeState>();

        public virtual void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences) { }
        public virtual void DeleteAddressSpace() { }
        public virtual NodeId New(ISystemContext context, NodeState node) => node.NodeId;

        protected virtual NodeHandle GetManagerHandle(ServerSystemContext context, NodeId nodeId, IDictionary<NodeId, NodeState> cache) => null;
        protected virtual NodeState ValidateNode(ServerSystemContext context, NodeHandle handle, IDictionary<NodeId, NodeState> cache) => handle?.Node;

        protected bool IsNodeIdInNamespace(NodeId nodeId) => !(nodeId is null) && nodeId.NamespaceIndex == NamespaceIndex;

        protected void AddRootNotifier(NodeState notifier)
        {
            if (!rootNotifiers.Contains(notifier)) rootNotifiers.Add(notifier);
        }

        /// <summary>Puts the node and all its children in the table (a node without an id gets one from New).</summary>
        protected void AddPredefinedNode(ISystemContext context, NodeState node)
        {
            if (node.NodeId is null) node.NodeId = New(context, node);
            PredefinedNodes[node.NodeId] = node;
            foreach (var child in node.Children) AddPredefinedNode(context, child);
        }

        /// <summary>Takes the node and its children out of the table and out of their parent.</summary>
        protected void RemovePredefinedNode(ISystemContext context, NodeState node, List<LocalReference> referencesToRemove)
        {
            if (node.NodeId is null || !PredefinedNodes.Remove(node.NodeId)) return;
            if (node is BaseInstanceState instance && instance.Parent != null)
            {
                instance.Parent.Children.Remove(instance);
                referencesToRemove.Add(new LocalReference(instance.Parent.NodeId, instance.ReferenceTypeId, false, node.NodeId));
            }
            foreach (var child in new List<BaseInstanceState>(node.Children)) RemovePredefinedNode(context, child, referencesToRemove);
        }

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            lock (Lock) { PredefinedNodes.Clear(); rootNotifiers.Clear(); }
        }
    }
}
