/*
 * Publishes query components from a register as read-only string variable nodes in an OPC UA
 * address space. When the address space is created, existing application queries are loaded into a
 * dictionary keyed by their component handle pointer, each wrapped in a binding around a variable
 * placed under a folder from the folder manager, and then the root folder is added as a predefined
 * node. Handlers for register events add or remove query nodes later, and handlers for runtime
 * Started and Stopped bind or unbind every tracked binding. Node lookups resolve only predefined
 * ids in this manager's namespace, and disposal detaches the handlers and disposes the bindings
 * under the manager lock.
 */
namespace OpcUaDesignerNodes
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Database;
    using Cognex.Diagnostics.Logging;

    using ComponentNodes;
    using NodeFactories;
    using NodeSupport;
    using Cognex.Designer.OpcUa.Internal.Reference;

    using Opc.Ua;
    using Opc.Ua.Server;

    internal class DesignerNodeManager : CustomNodeManager2
    {
        #region Private Fields

        private bool disposed;

        private readonly FolderNodeManager serverInstance;

        private readonly ILogger logger;

        private readonly IRuntime runtime;

        private readonly IRegister register;

        /// <summary>
        /// Tracks one binding per query, keyed by component.Handle.Ptr; a second query with the
        /// same pointer is rejected by TryAdd, and every stored binding is disposed in Dispose.
        /// </summary>
        private ConcurrentDictionary<int, QueryNodeBinding> addedQueries;

        #endregion

        protected override void Dispose(bool disposing)
        {
            // A repeated call returns here, so handlers are not detached twice, bindings are not
            // disposed twice and base.Dispose runs only once.
            if (this.disposed)
            {
                return;
            }

            // Only the managed path touches the runtime, the register and the bindings.
            if (disposing)
            {
                // Close resources and unsubscribe when the Server is disposed.
                lock (this.Lock)
                {
                    // Unsubscribe server from events.
                    this.runtime.Started -= this.OnStarted;
                    this.register.ComponentAdded -= this.OnComponentAdded;
                    this.runtime.Stopped -= this.OnStopped;
                    this.register.ComponentRemoving -= this.OnComponentRemoving;

                    // Close resources and dispose objects.
                    foreach (QueryNodeBinding node in this.addedQueries.Values)
                    {
                        node.Dispose();
                    }

                    // Remove dictionary entries.
                    this.addedQueries.Clear();
                }
            }

            // The flag is set even when disposing is false, so a later managed call does no
            // cleanup.
            this.disposed = true;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates a new node id for a node.
        /// </summary>
        /// <remarks>
        /// Returns an id built from the parent's string identifier and the node's symbolic name.
        /// </remarks>
        public override NodeId New(ISystemContext context, NodeState node)
        {
            // For example, a parent whose string identifier is "Folder" and a child whose
            // SymbolicName is "Q1" give "Folder", the separator and "Q1", in the parent's
            // namespace index.
            BaseInstanceState instance = node as BaseInstanceState;

            if (instance != null && instance.Parent != null)
            {
                string id = instance.Parent.NodeId.Identifier as string;

                if (id != null)
                {
                    return new NodeId(id + Namespaces.ColonSeparator + instance.SymbolicName, instance.Parent.NodeId.NamespaceIndex);
                }
            }

            // Nodes without a parent, non-instance nodes and parents with non-string identifiers
            // keep their existing NodeId.
            return node.NodeId;
        }

        #region Private Methods

        private void LoadPredefinedQueries()
        {
            // The filter matters because TryToAddQueryNode throws for a query that is not an
            // IApplicationComponent.
            foreach (IQuery query in this.register.FindComponents<IQuery>().Where(q => q is IApplicationComponent))
            {
                QueryNodeBinding node;
                // The result is not checked, and no node is registered here; CreateAddressSpace
                // adds the root folder after this loop.
                this.TryToAddQueryNode(query, out node);
            }
        }

        #endregion

        private void OnComponentAdded(object sender, ComponentEventArgs e)
        {
            lock (this.Lock)
            {
                // Components that are not queries are ignored.
                var query = e.Handle.GetComponent() as IQuery;

                if (query == null)
                {
                    return;
                }

                QueryNodeBinding node;

                // Only a newly tracked node is handed to the folder manager; a duplicate handle
                // pointer returns false and nothing is registered.
                if (this.TryToAddQueryNode(query, out node))
                {
                    this.serverInstance.RegisterPredefinedNode(node.State);
                }
            }
        }

        private void OnComponentRemoving(object sender, ComponentEventArgs e)
        {
            lock (this.Lock)
            {
                var query = e.Handle.GetComponent() as IQuery;

                if (query == null)
                {
                    return;
                }

                // Runs while the manager lock is still held, so removal cannot interleave with an
                // add.
                this.OnQueryRemoved(query);
            }
        }

        private void OnQueryRemoved(IQuery query)
        {
            IApplicationComponent component = query as IApplicationComponent;

            if (component == null)
            {
                // The handle pointer is the dictionary key, so a query without a component handle
                // cannot be looked up.
                throw new ArgumentException(Strings.InternalError);
            }

            QueryNodeBinding node;

            // A query that was never tracked is skipped without error.
            if (this.addedQueries.TryRemove(component.Handle.Ptr, out node))
            {
                // An empty list is passed for the references that removal would otherwise collect.
                this.RemovePredefinedNode(this.SystemContext, node.State, new List<LocalReference>());
            }
        }

        private void OnStarted(object sender, EventArgs args)
        {
            // Starting the Server.
            foreach (QueryNodeBinding node in this.addedQueries.Values)
            {
                node.Bind();
            }
        }

        private void OnStopped(object sender, EventArgs args)
        {
            // Stopping the Server.
            foreach (QueryNodeBinding node in this.addedQueries.Values)
            {
                node.Unbind();
            }
        }

        private bool TryToAddQueryNode(IQuery query, out QueryNodeBinding node)
        {
            node = null;
            IApplicationComponent component = query as IApplicationComponent;

            if (component == null)
            {
                throw new ArgumentException(Strings.InternalError);
            }

            // Each component gets its parent folder from the folder manager, which creates it when
            // needed.
            FolderState parent = this.serverInstance.GetOrCreateFolderForComponent(component);

            BaseDataVariableState variable;
            // The variable and binding are built before TryAdd, so they also exist when the add
            // fails.
            this.MapToStateVariable(parent, component, out variable);

            node = new QueryNodeBinding(query, variable, this.SystemContext);

            return this.addedQueries.TryAdd(component.Handle.Ptr, node);
        }

        private void MapToStateVariable(NodeState parent, IApplicationComponent comp, out BaseDataVariableState queryNodeState)
        {
            // Connecting comp to BaseDataVariableState.
            queryNodeState = VariableNodeFactory.CreateVariable(parent, comp.Handle.Name, comp.Handle.ShortName, DataTypeIds.String, 2, this.NamespaceIndex);

            // Both levels grant only CurrentRead, so clients can read the value but cannot write
            // it.
            queryNodeState.AccessLevel = AccessLevels.CurrentRead;
            queryNodeState.UserAccessLevel = AccessLevels.CurrentRead;
        }

        #region INodeManager Overrides

        override public void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            lock (this.Lock)
            {
                // Populate folder reference.
                IList<IReference> references;

                // Makes sure an Objects folder entry exists in the shared reference map; this
                // method adds no references to it.
                if (!externalReferences.TryGetValue(ObjectIds.ObjectsFolder, out references))
                {
                    externalReferences[ObjectIds.ObjectsFolder] = references = new List<IReference>();
                }

                // Set up and create nodes.
                try
                {
                    // A loading failure is logged to both the logger and the SDK trace, and the
                    // root folder is still added with whatever loaded.
                    this.LoadPredefinedQueries();
                }
                catch (Exception e)
                {
                    this.logger.TraceException("Query Loading failure.", e);
                    Utils.Trace(e, "Query Loading failure.");
                }

                AddPredefinedNode(this.SystemContext, this.serverInstance.RootFolder);
            }    
        }

        protected override NodeHandle GetManagerHandle(ServerSystemContext context, NodeId nodeId, IDictionary<NodeId, NodeState> cache)
        {
            lock (this.Lock)
            {
                // Returning null for foreign ids lets other node managers answer them.
                if (!this.IsNodeIdInNamespace(nodeId))
                {
                    return null;
                }

                if (!this.PredefinedNodes.TryGetValue(nodeId, out var node))
                {
                    return null;
                }

                // Marking the handle validated makes ValidateNode return the node directly.
                NodeHandle handle = new NodeHandle
                {
                    NodeId = nodeId,
                    Node = node,
                    Validated = true
                };

                return handle;
            }
        }

        /// <summary>
        /// Verifies that the specified node exists.
        /// </summary>
        protected override NodeState ValidateNode(
            ServerSystemContext context,
            NodeHandle handle,
            IDictionary<NodeId, NodeState> cache)
        {
            // A null or unvalidated handle yields null; handles from GetManagerHandle are always
            // validated.
            if (handle == null)
            {
                return null;
            }
            else if (handle.Validated)
            {
                return handle.Node;
            }

            return null;
        }

        #endregion
    }
}
