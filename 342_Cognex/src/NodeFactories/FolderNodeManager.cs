using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Utils;
using Opc.Ua;
using Opc.Ua.Server;

namespace NodeFactories
{
    internal class FolderNodeManager : CustomNodeManager2
    {
        // reference to root OPC UA node
        internal FolderState RootFolder;

        // file system folders
        private Dictionary<string, FolderState> folders;

        // This node manager has only one instance.
        internal static FolderNodeManager Instance;

        public override void CreateAddressSpace(IDictionary<NodeId, IList<IReference>> externalReferences)
        {
            lock(this.Lock)
            {
                // Get references to the 'Objects' node
                // add all of the created items into the Objects
                IList<IReference> references;

                // get the references already in the Node Mgr
                if (!externalReferences.TryGetValue(ObjectIds.ObjectsFolder, out references))
                {
                    // Objects may not have any external references yet, so a list is created here
                    // to hold the one added below.
                    externalReferences[ObjectIds.ObjectsFolder] = references = new List<IReference>();
                }

                // create our root folder.
                this.RootFolder = CreateFolder(null, "Cognex.Designer.OpcUa", "Cognex.Designer.OpcUa");
                // This is the inverse Organizes reference to ObjectsFolder. The forward reference
                // is added to the external list just below, so the root can be browsed in both
                // directions.
                this.RootFolder.AddReference(ReferenceTypes.Organizes, true, ObjectIds.ObjectsFolder);

                // add our folder to the references of the Objects folder.
                references.Add(new NodeStateReference(ReferenceTypes.Organizes, false, this.RootFolder.NodeId));

                // the root folder can report events.
                this.RootFolder.EventNotifier = EventNotifiers.SubscribeToEvents;

                // mark this version of the namespace is a 'root notifier' meaning all events created in this namespace will 
                // be reported to anyone that subscribes on the 'ObjectsFolder'
                AddRootNotifier(this.RootFolder);
                // To us on this side - it just gets added as 'the root of my namespace, and other folders hang off of it'
                AddPredefinedNode(SystemContext, this.RootFolder);
                // folders is a dictionary (string, FolderState)
                // key = full path of the components in that folder, the value is the folder state object
                this.folders = new Dictionary<string, FolderState>() { { "", RootFolder } };
            }
        }

        public override void DeleteAddressSpace()
        {
            lock(Lock)
            {
            }
        }

        protected override NodeHandle GetManagerHandle(ServerSystemContext context, NodeId nodeId, IDictionary<NodeId, NodeState> cache)
        {
            lock(Lock)
            {
                // check if the node id is within the namespace
                if (IsNodeIdInNamespace(nodeId))
                {
                    // and predefined node is just a created NodeState
                    NodeState node;
                    // An id in this namespace that was never registered through AddPredefinedNode
                    // resolves to nothing.
                    if (!PredefinedNodes.TryGetValue(nodeId, out node))
                    {
                        return null;
                    }
                    // if they are, return a node handle.
                    return new NodeHandle()
                    {
                        NodeId = nodeId,
                        Node = node,
                        Validated = true
                    };
                }

                return null;
            }
        }

        protected override NodeState ValidateNode(ServerSystemContext context, NodeHandle handle, IDictionary<NodeId, NodeState> cache)
        {
            if (handle == null)
            {
                return null;
            }

            // Nodes are never validated lazily here. Only handles already marked Validated by
            // GetManagerHandle produce a node.
            if (handle.Validated)
            {
                return handle.Node;
            }

            return null;
        }

        /// <summary>
        /// This exposes the protected AddPredefinedNode to other classes in the assembly.
        /// </summary>
        internal void RegisterPredefinedNode(NodeState state)
        {
            AddPredefinedNode(this.SystemContext, state);
        }

        // returns the folder needed for a component
        internal FolderState GetOrCreateFolderForComponent(IApplicationComponent component)
        {
            // check if the component resides in a subfolder
            // Look at the folders already created, 
            FolderState parentFolder;
            FolderState folder;
            // The last dotted segment is the component's own name, so only the segments before it
            // become folders. For "A.B.C" this creates or reuses folders "A" and "A.B", and
            // returns "A.B".
            var pathToComponent = component.Handle.Name.Split(new [] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            var folderNames = pathToComponent.Take(pathToComponent.Length - 1);

            parentFolder = this.RootFolder;

            // initialize a string to hold the full path of the containing folder
            var fullPath = string.Empty;
            var componentFolderName = string.Empty;

            // check the folders dictionary if this folder exists
            foreach (var folderName in folderNames)
            {
                // as we walk through the hierarchy of names - we are fully qualifying them - if the
                // Folders need to be created, this will build the hierarchy, from the parent down
                fullPath += $"{folderName}.";

                // trim off the trailing dot
                componentFolderName = fullPath.TrimEnd(new [] { '.' });

                // if not create it and add it to the dictionary
                if (!this.folders.ContainsKey(componentFolderName))
                {
                    // The folder's NodeId and BrowseName use the full dotted path, so same-named
                    // folders under different parents get distinct ids. Only the DisplayName uses
                    // the last segment.
                    folder = CreateFolder(parentFolder, componentFolderName, folderName);
                    this.folders.Add(componentFolderName, folder);
                    // Walking down one level each pass means every new folder is attached under
                    // the folder for the previous segment.
                    parentFolder = folder;
                }
                else
                {
                    parentFolder = this.folders[componentFolderName];
                }
            }

            // A name with no dots leaves componentFolderName empty, and the "" key maps to
            // RootFolder, so top-level components land in the root. Because Take returns nothing
            // for a count of zero or less, an empty name also lands in the root.
            this.folders.TryGetValue(componentFolderName, out folder);

            return folder;
        }

        internal bool IsExcludedComponent(IApplicationComponent component)
        {
            var compatibilityComponentPrefix = "DesignTime";

            // Only an exact, case-sensitive match on the zone "DesignTime" excludes a component.
            return component.Handle.Zone == compatibilityComponentPrefix || component.Handle.Zone == compatibilityComponentPrefix;
        }

        private FolderState CreateFolder(NodeState parent, string path, string name)
        {
            var folder = new FolderState(parent)
            {
                SymbolicName = name,
                NodeId = new NodeId(path, NamespaceIndex)
            };
            // TypeDefinitionId inherited from the base
            folder.TypeDefinitionId = ObjectTypeIds.FolderType;

            // add the folder node to the parent node
            folder.ReferenceTypeId = ReferenceTypeIds.Organizes;

            folder.BrowseName = new QualifiedName(path, NamespaceIndex);
            folder.DisplayName = new LocalizedText((string)User.LanguageID, name);

            folder.WriteMask = AttributeWriteMask.None;
            folder.UserWriteMask = AttributeWriteMask.None;
            // The root folder overrides this afterwards so it can report events.
            folder.EventNotifier = EventNotifiers.None;

            // The root folder has no parent and is linked to Objects only through references.
            if (parent != null)
            {
                // add this folder as a child of the parent
                parent.AddChild(folder);
            }

            // RegisterPredefinedNode is what calls AddPredefinedNode
            RegisterPredefinedNode(folder);

            return folder;
        }
    }
}
