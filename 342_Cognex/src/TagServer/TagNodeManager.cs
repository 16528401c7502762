namespace TagServer
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.Core.Tags.Internal.Extensions;
    using Cognex.Designer.OpcUa.Internal;
    using Cognex.Designer.OpcUa.Internal.Reference;
    using Cognex.Diagnostics;
    using NodeSupport;
    using Opc.Ua;
    using Opc.Ua.Server;
    using TagNodes;

    /// <summary>
    /// A node manager for a server that exposes several variables.
    /// </summary>
    /// <remarks>
    /// This node manager creates, provides access to, and manages child tag nodes.
    /// </remarks>
    internal partial class TagNodeManager : CustomNodeManager2
    {
        /// <summary>
        /// Dispose Method.
        /// </summary>
        /// <param name="disposing">True if the method is called from the Dispose method, false otherwise.</param>
        protected override void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                // Handles are cleared under the same lock that OnTagsChanged takes, so a tag
                // change cannot run against a half-cleared collection.
                lock (this.Lock)
                {
                    foreach (var variableHandle in this.variableHandles.Values)
                    {
                        variableHandle.Dispose();
                    }

                    this.variableHandles.Clear();
                    this.variableHandles = null;
                    // The events are static and would keep this manager alive. Without
                    // unsubscribing, they would call handlers after variableHandles is set to
                    // null.
                    TagStore.TagsChanged -= this.OnTagsChanged;
                    Runtime2.Started -= this.OnRuntimeStarted;
                    Runtime2.Stopped -= this.OnRuntimeStopped;
                    Startup.Loaded -= this.RefreshTagValues;
                }
            }

            // The base class is disposed even when called from a finalizer.
            this.disposed = true;

            base.Dispose(disposing);
        }

        /// <inheritdoc />
        public override NodeId New(ISystemContext context, NodeState node)
        {
            var instance = node as BaseInstanceState;

            if (instance == null || instance.Parent == null)
            {
                return (NodeId)node.NodeId;
            }

            var id = instance.Parent.NodeId.Identifier as string;

            if (id == null)
            {
                // A parent with a numeric, Guid or opaque identifier leaves the node's own id
                // unchanged.
                return (NodeId)node.NodeId;
            }

            return new NodeId(id + Namespaces.ReferenceApplications + instance.SymbolicName, instance.Parent.NodeId.NamespaceIndex);
        }

        /// <summary>
        /// Creates the contents of the address space.
        /// </summary>
        private void CreateAddressSpaceContent()
        {
            var deviceTags = TagStore.Tags.Where(this.IsConfigurationFiltered);

            // Sorting by name keeps the node creation order the same from run to run.
            foreach (var tag in deviceTags.OrderBy(t => t.Handle.Name))
            {
                this.AddTagNode(tag, out _);
            }
        }

        /// <summary>
        /// Restores the values of all tags and pushes them to all subscribed monitored items.
        /// </summary>
        private void RefreshTagValues(object sender, EventArgs eventArgs)
        {
            foreach (var variableHandle in this.variableHandles.Values)
            {
                variableHandle.State().Value = variableHandle.Source().GetValue();
            }
        }

        /// <summary>
        /// Compares the provided tag configuration to the blacklist filtering options.
        /// </summary>
        private bool IsConfigurationFiltered(ITag tag)
        {
            var hasOpcDataType = VariableNodeFactory.TryGetDataTypeId(tag.DataType, out _);
            var isLegalOpcName = NodeHelper.IsValidTagName(tag);
            var isNotSystemTag = tag.Category != TagCategory.System;
            var isBlacklisted = false;

            // The tag counts as blacklisted only when the extension value is a boxed bool that is
            // true. A missing or non-bool value does not blacklist it.
            if (tag is IMemoryTag memTag && memTag.GetExtension(OpcUaServerTagExtension.BlacklistTagField) is bool blacklisted && blacklisted)
            {
                isBlacklisted = true;
            }

            // The blacklist is looked at only after the data type, name and category checks pass.
            if (!(hasOpcDataType && isLegalOpcName && isNotSystemTag))
            {
                return false;
            }

            return !isBlacklisted;
        }

        /// <summary>
        /// Deletes a tag node.
        /// </summary>
        /// <param name="tag">The tag corresponding to the node that should be deleted.</param>
        private void RemoveTagNode(ITag tag)
        {
            // A tag that has no node is ignored.
            if (!this.variableHandles.TryRemove(tag.Handle.Ptr, out var variableHandle))
            {
                return;
            }

            this.RemovePredefinedNode(this.SystemContext, variableHandle.State(), new List<LocalReference>());
        }

        /// <summary>
        /// Adds nodes for new tags and binds all nodes in preparation for runtime start.
        /// </summary>
        private void OnRuntimeStarted(object sender, EventArgs e)
        {
            // Only tags whose blacklist field is a bool set to false are taken. Tags without a
            // bool value there are not added at runtime start.
            var newTags = TagExtender.GetTagsWithExtension(new OpcUaServerTagExtension())
                                     .Where(t => t.GetExtension(OpcUaServerTagExtension.BlacklistTagField) is bool blacklisted && !blacklisted)
                                     .Where(this.IsNotRegistered);

            foreach (var memoryTag in newTags)
            {
                var designTag = memoryTag as ITag;

                if (!this.AddTagNode(designTag, out var designVariableHandle))
                {
                    continue;
                }

                // Nodes added here must be registered one by one. Nodes built during
                // CreateAddressSpace exist before the root is registered.
                this.AddPredefinedNode(this.SystemContext, designVariableHandle.State());
            }

            foreach (var variableHandle in this.variableHandles.Values)
            {
                // A node whose data type cannot be brought in line with its tag is removed rather
                // than bound.
                if (variableHandle.SyncDataType())
                {
                    variableHandle.Bind();
                }
                else
                {
                    this.RemoveTagNode(variableHandle.Source());
                }
            }
        }

        /// <summary>
        /// Checks whether the memory tag is a tag that has no node yet.
        /// </summary>
        private bool IsNotRegistered(IMemoryTag memoryTag)
        {
            var tag = memoryTag as ITag;

            if (tag == null)
            {
                return false;
            }

            return !this.variableHandles.ContainsKey(tag.Handle.Ptr);
        }

        /// <summary>
        /// Stop all monitoring and update node values in preparation for runtime stop.
        /// </summary>
        private void OnRuntimeStopped(object sender, EventArgs e)
        {
            foreach (var variableHandle in this.variableHandles.Values)
            {
                variableHandle.Unbind();
            }
        }

        /// <summary>
        /// Update changed nodes with new configuration.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event arguments.</param>
        private void OnTagsChanged(object sender, TagsChangedEventArgs args)
        {
            lock (this.Lock)
            {
                // Tags that fail the filter are ignored, whether they are being added or removed.
                if (!this.IsConfigurationFiltered(args.Tag))
                {
                    return;
                }

                if (args.Mode == ItemChangedMode.Removed)
                {
                    this.RemoveTagNode(args.Tag);
                    return;
                }

                if (!this.AddTagNode(args.Tag, out var variableHandle))
                {
                    return;
                }

                // Tags added while the server runs are made visible here, not through
                // AddPredefinedNode.
                NodeHelper.PublishNode(variableHandle.State());
            }
        }

        /// <summary>
        /// Create a new node for tag and send updated node configuration to clients in a Change Notification.
        /// </summary>
        private bool AddTagNode(ITag tag, out TagNodeBinding variableHandle)
        {
            variableHandle = null;

            if (!this.IsConfigurationFiltered(tag))
            {
                return false;
            }

            var folder = NodeHelper.GetParentFolder(tag);

            if (!this.CreateTagVariable(folder, tag, out var variable))
            {
                return false;
            }

            variableHandle = new TagNodeBinding(tag, variable, this.SystemContext);

            // Before startup completes, the node keeps its default value. RefreshTagValues fills
            // it in when Startup.Loaded fires.
            if (Startup.StartupCompleted)
            {
                variableHandle.State().Value = tag.GetValue();
            }

            // False when a node for the same tag pointer already exists. The new binding is then
            // dropped and nothing is registered.
            return this.variableHandles.TryAdd(tag.Handle.Ptr, variableHandle);
        }

        /// <summary>
        /// Creates the variable node for a tag, read-only if the tag is read-only or the runtime is stopped.
        /// </summary>
        private bool CreateTagVariable(NodeState parent, ITag tag, out BaseDataVariableState variable)
        {
            variable = null;

            if (!VariableNodeFactory.TryGetDataTypeId(tag.DataType, out var dataTypeId))
            {
                return false;
            }

            var valueRank = DataTypes.GetValueRank(tag.DataType);

            variable = VariableNodeFactory.CreateVariable(parent, tag.Handle.Name, tag.Handle.ShortName, dataTypeId, valueRank, this.NamespaceIndex);

            // The runtime mode is read once, when the node is created.
            if (tag.IsReadOnly || Runtime2.Mode == RuntimeMode.Stop)
            {
                variable.AccessLevel = AccessLevels.CurrentRead;
                variable.UserAccessLevel = AccessLevels.CurrentRead;
            }

            return true;
        }

        #region INodeManager Members

        /// <summary>
        /// Does any initialization required before the address space can be used.
        /// </summary>
        /// <remarks>
        /// The externalReferences is an out parameter that allows the node manager to link to nodes
        /// in other node managers. For example, the 'Objects' node is managed by the CoreNodeManager and
        /// should have a reference to the root folder node(s) exposed by this node manager.
        /// </remarks>
        public override void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            lock (this.Lock)
            {
                if (!externalReferences.TryGetValue(ObjectIds.ObjectsFolder, out IList<IReference> references))
                {
                    externalReferences[ObjectIds.ObjectsFolder] = references = new List<IReference>();
                }

                // A failure while building the content is logged, and the root is still added so
                // the server starts with whatever was created.
                try
                {
                    this.CreateAddressSpaceContent();
                }
                catch (Exception e)
                {
                    log.TraceException("Error creating the address space.", e);
                    Utils.Trace(e, "Error creating the address space.");
                }

                this.AddPredefinedNode(this.SystemContext, NodeHelper.Root);
            }
        }

        #endregion

        #region INodeManager2 Members

        /// <summary>
        /// Returns a handle for the node.
        /// </summary>
        protected override NodeHandle GetManagerHandle(ServerSystemContext context, NodeId nodeId, IDictionary<NodeId, NodeState> cache)
        {
            lock (this.Lock)
            {
                // quickly exclude nodes that are not in the namespace.
                if (!this.IsNodeIdInNamespace(nodeId))
                {
                    return null;
                }

                // check cache.
                if (!this.PredefinedNodes.TryGetValue(nodeId, out NodeState node))
                {
                    return null;
                }

                // return handle.
                return new NodeHandle()
                {
                    NodeId = nodeId,
                    Node = node,
                    Validated = true
                };
            }
        }

        /// <summary>
        /// Verifies that the specified node exists.
        /// </summary>
        protected override NodeState ValidateNode(ServerSystemContext context, NodeHandle handle, IDictionary<NodeId, NodeState> cache)
        {
            // not valid if no root.
            if (handle == null)
            {
                return null;
            }

            // check if previously validated.
            if (handle.Validated)
            {
                // GetManagerHandle always marks its handles as validated. Any other handle is
                // rejected.
                return handle.Node;
            }

            return null;
        }
        #endregion
    }
}
