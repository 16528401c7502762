/*
 * Publishes the functions of a function manager as OPC UA method nodes placed in folders supplied
 * by a shared folder node manager. CreateAddressSpace builds a method node, with input and output
 * argument properties, for each function whose argument and return types map to OPC UA data types
 * and that the folder manager does not exclude. It records a binding keyed by handle name, then
 * adds the root folder as a predefined node. Descriptor change events rebuild or drop single
 * nodes, and runtime start and stop events bind or unbind every recorded binding. Node lookups
 * resolve only nodes already held as predefined nodes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.Functions.Internal;
using Opc.Ua;
using Opc.Ua.Server;
using Cognex.Designer.Core;
using FunctionNodes;
using NodeFactories;
using NodeSupport;
using ItemChangedMode = Cognex.Designer.Core.ItemChangedMode;

namespace FunctionNodeBridge
{
    class FunctionNodeManager : CustomNodeManager2
    {
        /// <summary>
        /// Keyed by the function's handle name. Each value pairs the function proxy with its method
        /// node, and insertion, replacement and removal all use the same key.
        /// </summary>
        private readonly ConcurrentDictionary<string, FunctionNodeBinding> _handle2Node;

        /// <summary>
        /// Makes a second Dispose call return before the handlers are detached again or
        /// base.Dispose runs twice.
        /// </summary>
        private bool _disposed;

        private readonly IFunctionManager _functionManager;
        private readonly IRuntime _runtime;

        /// <summary>
        /// Supplies the parent folder for each function, the exclusion rule, the root folder, and
        /// registration of method nodes built after the address space exists.
        /// </summary>
        private readonly FolderNodeManager _core;

        protected override void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                lock (Lock)
                {
                    _runtime.Stopped -= Runtime_Stopping;
                    _runtime.Started -= this.Runtime_Started;
                }
            }

            // Set on every path, including disposing == false, so any later call is a no-op.
            _disposed = true;

            base.Dispose(disposing);
        }

        public override void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            lock (Lock)
            {
                IList<IReference> references;
                if (!externalReferences.TryGetValue(ObjectIds.ObjectsFolder, out references))
                {
                    externalReferences[ObjectIds.ObjectsFolder] = references = new List<IReference>();
                }

                // A descriptor that fails validation or whose name is already recorded is skipped.
                // Nodes that succeed are already attached under their parent folders.
                foreach (var descriptor in _functionManager.Functions)
                {
                    var proxy = _functionManager.CreateFunctionProxy(descriptor.Name);
                    if (!this.TryCreateMethodFromFunctionProxy(proxy, out var node))
                    {
                        continue;
                    }
                }
                // AddPredefinedNode walks a node's children, so every method attached beneath the
                // root folder becomes a predefined node in this single call.
                AddPredefinedNode(SystemContext, _core.RootFolder);
            }
        }


        public override void DeleteAddressSpace()
        {
            lock (Lock)
            {
            }
        }

        /// <summary>
        /// Returns a handle only for a node in this namespace that is already in PredefinedNodes.
        /// The handle is marked Validated, so ValidateNode hands back the node without further
        /// work.
        /// </summary>
        protected override NodeHandle GetManagerHandle(ServerSystemContext context, NodeId nodeId,
            IDictionary<NodeId, NodeState> cache)
        {
            lock (Lock)
            {
                if (!this.IsNodeIdInNamespace(nodeId))
                {
                    return null;
                }

                NodeState node;
                if (!this.PredefinedNodes.TryGetValue(nodeId, out node))
                {
                    return null;
                }

                return new NodeHandle()
                {
                    NodeId = nodeId,
                    Node = node,
                    Validated = true,
                };
            }
        }

        /// <summary>
        /// Any handle not pre-validated resolves to null, so only nodes found by GetManagerHandle
        /// are visible.
        /// </summary>
        protected override NodeState ValidateNode(ServerSystemContext context, NodeHandle handle, IDictionary<NodeId, NodeState> cache)
        {
            if (handle == null)
            {
                return null;
            }

            if (handle.Validated)
            {
                return handle.Node;
            }
            return null;
        }

        /// <summary>
        /// NodeId and BrowseName both use the full handle name as a string identifier in this
        /// namespace, while the display and symbolic names use the short name.
        /// </summary>
        private MethodState CreateMethodState(NodeState parent, string browseName, string shortName)
        {
            var method = new MethodState(parent)
            {
                NodeId = new NodeId(browseName, NamespaceIndex),
                BrowseName = new QualifiedName(browseName, NamespaceIndex),
                DisplayName = new LocalizedText(Core.Tag, shortName),
                SymbolicName = shortName,

                WriteMask = AttributeWriteMask.None,
                UserWriteMask = AttributeWriteMask.None,
            };

            // Executability is decided once, when the node is built, from the runtime mode at that
            // moment.
            if (_runtime.Mode == RuntimeMode.Solution)
            {
                method.Executable = true;
                method.UserExecutable = true;
            }
            else
            {
                method.Executable = false;
                method.UserExecutable = false;
            }

            if (parent != null)
            {
                parent.AddChild(method);
            }

            // Marks the link from the parent folder as a HasComponent reference.
            method.ReferenceTypeId = ReferenceTypeIds.HasComponent;

            return method;
        }

        private void FunctionDescriptorChanged(object o, FunctionDescriptorChangedEventArgs eventArgs)
        {
            lock (Lock)
            {
                // Any mode other than Removed rebuilds the node. The old binding is deleted first,
                // because TryAdd would otherwise find the name already present and report failure.
                if (eventArgs.Mode != ItemChangedMode.Removed)
                {
                    if (this._handle2Node.TryGetValue(eventArgs.Descriptor.Name, out var existing))
                    {
                        this.DeleteFunctionNode(existing);
                    }
                    var proxy = _functionManager.CreateFunctionProxy(eventArgs.Descriptor.Name);
                    if (!this.TryCreateMethodFromFunctionProxy(proxy, out var node))
                    {
                        return;
                    }
                    // The address space already exists at this point, so the new node is handed to
                    // the folder manager instead of being picked up by CreateAddressSpace.
                    _core.RegisterPredefinedNode(node.State());
                    return;
                }
                // A removal for a name that was never recorded, for example one that failed type
                // validation, is ignored.
                if (!this._handle2Node.TryGetValue(eventArgs.Descriptor.Name, out var wrapper))
                {
                    return;
                }

                this.DeleteFunctionNode(wrapper);
            }
        }

        private bool HaveValidDataTypes(IFunction function)
        {
            if (function == null)
            {
                return false;
            }
            // Every argument type and the return type must map to an OPC UA data type node id. A
            // function with no arguments passes the All check, so only its return type decides.
            var validTypes = function.Arguments.All(argumentDescriptor => VariableNodeFactory.TryGetDataTypeNodeId(argumentDescriptor.Type, out var _)) && VariableNodeFactory.TryGetDataTypeNodeId(function.ReturnType, out _);
            return validTypes && !_core.IsExcludedComponent(function);
        }

        private void DeleteFunctionNode(FunctionNodeBinding wrapper)
        {
            // The dictionary removal gates the node removal, so deleting the same binding twice
            // removes the node only once.
            if (this._handle2Node.TryRemove(((IApplicationComponent)wrapper.Source()).Handle.Name, out _))
            {
                this.RemovePredefinedNode(this.SystemContext, wrapper.State(), new List<LocalReference>());
            }
        }

        private void Runtime_Started(object sender, EventArgs e)
        {
            // Binds only the bindings recorded when the runtime starts.
            lock (this._handle2Node)
            {
                foreach (var wrapper in this._handle2Node.Values)
                {
                    wrapper.Bind();
                }
            }
        }
        private void Runtime_Stopping(object sender, EventArgs e)
        {
            lock (this._handle2Node)
            {
                // Unbinds the same set of recorded bindings when the runtime stops.
                foreach (var wrapper in this._handle2Node.Values)
                {
                    wrapper.Unbind();
                }
            }
        }

        private bool TryCreateMethodFromFunctionProxy(IFunctionProxy proxy, out FunctionNodeBinding wrapper)
        {
            wrapper = null;
            if (proxy == null)
            {
                return false;
            }
            var function = (IFunction)proxy.Source;

            if (!this.HaveValidDataTypes(function))
            {
                return false;
            }

            // The parent folder is obtained from the folder manager before the method tree is
            // built under it.
            var parent = this._core.GetOrCreateFolderForComponent(function);
            if (!this.CreateOpcUAMethodTree(parent, function, out var opcUaMethod))
            {
                return false;
            }
            wrapper = new FunctionNodeBinding(proxy, opcUaMethod);
            // Returns false when another binding already uses this handle name.
            return this._handle2Node.TryAdd(((IApplicationComponent)proxy.Source).Handle.Name, wrapper);
        }

        private bool CreateOpcUAMethodTree(NodeState parent, IFunction function, out MethodState opcUaMethod)
        {
            opcUaMethod = null;
            if (!this.HaveValidDataTypes(function))
            {
                return false;
            }

            string name = function.Handle.Name;
            opcUaMethod = this.CreateMethodState(parent, name, function.Handle.ShortName);

            var inputArguments = new PropertyState<Argument[]>(opcUaMethod);
            opcUaMethod.InputArguments = inputArguments;
            // Property NodeIds append the standard browse name to the method name, so a method
            // named "Jobs.Run" gets "Jobs.RunInputArguments".
            inputArguments.NodeId = new NodeId(opcUaMethod.BrowseName.Name + BrowseNames.InputArguments, NamespaceIndex);
            inputArguments.BrowseName = BrowseNames.InputArguments;
            inputArguments.DisplayName = inputArguments.BrowseName.Name;
            inputArguments.TypeDefinitionId = VariableTypeIds.PropertyType;
            inputArguments.ReferenceTypeId = ReferenceTypeIds.HasProperty;
            inputArguments.DataType = DataTypeIds.Argument;
            inputArguments.ValueRank = ValueRanks.OneDimension;
            // Builds one Argument per function argument, in the same order. Each description reads
            // type name then argument name, for example "Int32 count".
            inputArguments.Value = function.Arguments.Select(argumentDescriptor => new Argument
                    {
                        Name = argumentDescriptor.Name,
                        Description = argumentDescriptor.TypeName + " " + argumentDescriptor.Name,
                        DataType = DataTypes.GetDataTypeId(argumentDescriptor.Type),
                        ValueRank = DataTypes.GetValueRank(argumentDescriptor.Type)
                    })
                    .ToArray();

            var outputArguments = new PropertyState<Argument[]>(opcUaMethod);
            opcUaMethod.OutputArguments = outputArguments;
            outputArguments.NodeId = new NodeId(opcUaMethod.BrowseName.Name + BrowseNames.OutputArguments, NamespaceIndex);
            outputArguments.BrowseName = BrowseNames.OutputArguments;
            outputArguments.DisplayName = outputArguments.BrowseName.Name;
            outputArguments.TypeDefinitionId = VariableTypeIds.PropertyType;
            outputArguments.ReferenceTypeId = ReferenceTypeIds.HasProperty;
            outputArguments.DataType = DataTypeIds.Argument;
            outputArguments.ValueRank = ValueRanks.OneDimension;

            // A null return type is described as void. The method always reports exactly one
            // output argument.
            var returnType = function.ReturnType ?? typeof(void);
            outputArguments.Value = new[]
            {
                new Argument
                {
                    // Produces names such as "Jobs.Run.ReturnValue" from the full handle name.
                    Name = name + ".ReturnValue",
                    Description = returnType.Name,
                    DataType = DataTypes.GetDataTypeId(returnType),
                    ValueRank = DataTypes.GetValueRank(returnType),
                },
            };

            return true;
        }
    }
}
