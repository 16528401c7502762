/*
 * Wraps a native coordinate-space tree held through an unmanaged pointer. It exposes the tree's
 * change notifications as managed events and keeps a list of SubtreeDescription entries, each
 * pairing a grafted subtree's native path and ID with its managed wrapper. Constructors allocate
 * and build the native tree, then hook native slots to the events; disposal clears managed state
 * before releasing the native tree. Serialization walks the tree depth-first into numbered Space
 * and Tree entries, and deserialization replays them through AddSpace and AddTree. Missing subtree
 * wrappers are resolved by ID through TreeLookup or a recursive search of attached subtrees.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Telviren;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Native;
namespace Cognex.VisionPro3D
{
	[Serializable]
	public partial class Cog3DCoordinateSpaceTree : CogSerializableObjectBase, IDisposable
	{
		/// <summary>
		/// Links one grafted subtree's location (Path) and numeric ID in the native tree to the
		/// managed wrapper for that subtree. Tree may be null until it is resolved by ID in the
		/// constructor or in HealSubtreeDescriptions.
		/// </summary>
		private class SubtreeDescription
		{
			private Cog3DCoordinateSpaceTree mTree;
			private string mPath;
			private long mID;
			public SubtreeDescription(Cog3DCoordinateSpaceTree tree, string path, long iD)
			{
				mTree = tree;
				mPath = path;
				mID = iD;
			}
			/// <summary>
			/// The default instance has no tree, an empty path and ID 0, so it matches nothing
			/// until its properties are set.
			/// </summary>
			public SubtreeDescription()
			{
				mTree = null;
				mPath = "";
				mID = 0L;
			}
			public Cog3DCoordinateSpaceTree Tree
			{
				get
				{
					return mTree;
				}
				set
				{
					mTree = value;
				}
			}
			public string Path
			{
				get
				{
					return mPath;
				}
				set
				{
					mPath = value;
				}
			}
			public long ID
			{
				get
				{
					return mID;
				}
				set
				{
					mID = value;
				}
			}
		}
		/// <summary>
		/// Every event backing field is excluded from serialization, so handlers are never written
		/// with the tree and a deserialized tree starts with no subscribers.
		/// </summary>
		[field: NonSerialized]
		public event CogNameChangedEventHandler NameChanged;
		[field: NonSerialized]
		public event CogTransformChangedEventHandler TransformChanged;
		[field: NonSerialized]
		public event CogSpaceAddedEventHandler SpaceAdded;
		[field: NonSerialized]
		public event CogTreeAddedEventHandler TreeAdded;
		[field: NonSerialized]
		public event CogSubtreeDeletedEventHandler SubtreeDeleted;
		[field: NonSerialized]
		public event CogSubtreeMovedEventHandler SubtreeMoved;
		[field: NonSerialized]
		public event EventHandler<Cog3DTreeLookupEventArgs> TreeLookup;
		protected void raise_NameChanged(object value0, CogNameChangedEventArgs value1)
		{
			// The delegate is copied to a local first, so a handler removed after the null check
			// cannot leave a null delegate to be invoked; the other raise_ methods follow the same
			// pattern.
			CogNameChangedEventHandler nameChanged = this.NameChanged;
			if (!object.ReferenceEquals(nameChanged, null))
			{
				nameChanged(value0, value1);
			}
		}
		protected void raise_TransformChanged(object value0, CogTransformChangedEventArgs value1)
		{
			CogTransformChangedEventHandler transformChanged = this.TransformChanged;
			if (!object.ReferenceEquals(transformChanged, null))
			{
				transformChanged(value0, value1);
			}
		}
		protected void raise_SpaceAdded(object value0, CogSpaceAddedEventArgs value1)
		{
			CogSpaceAddedEventHandler spaceAdded = this.SpaceAdded;
			if (!object.ReferenceEquals(spaceAdded, null))
			{
				spaceAdded(value0, value1);
			}
		}
		protected void raise_TreeAdded(object value0, CogTreeAddedEventArgs value1)
		{
			CogTreeAddedEventHandler treeAdded = this.TreeAdded;
			if (!object.ReferenceEquals(treeAdded, null))
			{
				treeAdded(value0, value1);
			}
		}
		protected void raise_SubtreeDeleted(object value0, CogSubtreeDeletedEventArgs value1)
		{
			CogSubtreeDeletedEventHandler subtreeDeleted = this.SubtreeDeleted;
			if (!object.ReferenceEquals(subtreeDeleted, null))
			{
				subtreeDeleted(value0, value1);
			}
		}
		protected void raise_SubtreeMoved(object value0, CogSubtreeMovedEventArgs value1)
		{
			CogSubtreeMovedEventHandler subtreeMoved = this.SubtreeMoved;
			if (!object.ReferenceEquals(subtreeMoved, null))
			{
				subtreeMoved(value0, value1);
			}
		}
		protected void raise_TreeLookup(object value0, Cog3DTreeLookupEventArgs value1)
		{
			EventHandler<Cog3DTreeLookupEventArgs> treeLookup = this.TreeLookup;
			if (!object.ReferenceEquals(treeLookup, null))
			{
				treeLookup(value0, value1);
			}
		}
		/// <summary>
		/// Raw pointer to the native tree. Each public entry point treats null as disposed, through
		/// ThrowIfDisposed or the explicit check in the copy constructor.
		/// </summary>
		[NonSerialized]
		private unsafe CoordinateSpace.Tree* mTelvirenTree;
		[NonSerialized]
		private List<SubtreeDescription> mSubtreeDescriptions;
		[NonSerialized]
		private unsafe dn* mTelvirenTreeNameChangedSlot;
		[NonSerialized]
		private unsafe dp* mTelvirenTreeTransformChangedSlot;
		[NonSerialized]
		private unsafe dq* mTelvirenTreeSpaceAddedSlot;
		[NonSerialized]
		private unsafe dr* mTelvirenTreeTreeAddedSlot;
		[NonSerialized]
		private unsafe ds* mTelvirenTreeSubtreeDeletedSlot;
		[NonSerialized]
		private unsafe dt* mTelvirenTreeSubtreeMovedSlot;
		/// <summary>
		/// These fields hold managed callbacks that pair with the native slot pointers above.
		/// Keeping them in fields keeps them reachable by the garbage collector while they are in
		/// use.
		/// </summary>
		[NonSerialized]
		private CogTelvirenTreeDelegate mTelvirenTreeNameChangedDelegate;
		[NonSerialized]
		private CogTelvirenTreeDelegate mTelvirenTreeTransformChangedDelegate;
		[NonSerialized]
		private CogTelvirenTreeDelegate mTelvirenTreeSpaceAddedDelegate;
		[NonSerialized]
		private CogTelvirenTreeDelegate mTelvirenTreeTreeAddedDelegate;
		[NonSerialized]
		private CogTelvirenTreeDelegate mTelvirenTreeSubtreeDeletedDelegate;
		[NonSerialized]
		private CogTelvirenTreeDelegate mTelvirenTreeSubtreeMovedDelegate;
		[NonSerialized]
		private Cog3DCoordinateSpaceTree mTreeBeingAdded;
		private void SetupTelvirenTreeEvents()
		{
			SetupTelvirenTreeNameChangedSlot();
			SetupTelvirenTreeTransformChangedSlot();
			SetupTelvirenTreeSpaceAddedSlot();
			SetupTelvirenTreeTreeAddedSlot();
			SetupTelvirenTreeSubtreeDeletedSlot();
			SetupTelvirenTreeSubtreeMovedSlot();
		}
		/// <summary>
		/// Wraps an existing native tree and rebinds each refreshed subtree description to a
		/// managed tree from aDescriptions with the same ID. For duplicate IDs, the first non-null
		/// tree wins. If any refreshed ID has no match, the constructor throws. When aDescriptions
		/// is null, the descriptions stay unbound.
		/// </summary>
		private unsafe Cog3DCoordinateSpaceTree(IntPtr pHT, List<SubtreeDescription> aDescriptions)
		{
			mTelvirenTree = (CoordinateSpace.Tree*)pHT.ToPointer();
			mTreeBeingAdded = null;
			mSubtreeDescriptions = new List<SubtreeDescription>();
			RefreshSubtreeDescriptions();
			if (!object.ReferenceEquals(aDescriptions, null))
			{
				Dictionary<long, Cog3DCoordinateSpaceTree> dictionary = new Dictionary<long, Cog3DCoordinateSpaceTree>();
				foreach (SubtreeDescription aDescription in aDescriptions)
				{
					long iD = aDescription.ID;
					Cog3DCoordinateSpaceTree tree = aDescription.Tree;
					if (!object.ReferenceEquals(tree, null) && !dictionary.ContainsKey(iD))
					{
						dictionary.Add(iD, tree);
					}
				}
				foreach (SubtreeDescription mSubtreeDescription in mSubtreeDescriptions)
				{
					long iD2 = mSubtreeDescription.ID;
					if (dictionary.ContainsKey(iD2))
					{
						mSubtreeDescription.Tree = dictionary[iD2];
						continue;
					}
					throw new CogInternalErrorException("missing tree reference");
				}
			}
		}
		public Cog3DCoordinateSpaceTree(IntPtr arg)
		{
			PopulateFromTelviren(arg);
		}
		/// <summary>
		/// Deep-copies other's native tree into a new allocation. GC.KeepAlive at the end keeps
		/// other, and so its native tree, from being finalized while the copy reads it.
		/// </summary>
		public unsafe Cog3DCoordinateSpaceTree(Cog3DCoordinateSpaceTree other)
		{
			if (object.ReferenceEquals(other, null))
			{
				throw new ArgumentNullException("other");
			}
			if (other.mTelvirenTree == null)
			{
				throw new ObjectDisposedException("other");
			}
			CoordinateSpace.Tree* ptr;
			CoordinateSpace.Tree* ptr2 = (CoordinateSpace.Tree*)NativeModule.@new(352uL);
			bool flag = false;
			// The flag is set only after construction returns. If ConstructTree throws, the
			// finally block frees the raw allocation so it does not leak; on success, ownership
			// passes to the constructed tree.
			try
			{
				if (ptr2 != null)
				{
					ptr = NativeModule.ConstructTree(ptr2, other.mTelvirenTree, true);
					flag = true;
				}
				else
				{
					ptr = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					NativeModule.delete(ptr2, 352uL);
				}
			}
			IntPtr pHT = new IntPtr(ptr);
			PopulateFromTelviren(pHT);
			GC.KeepAlive(other);
		}
		public unsafe Cog3DCoordinateSpaceTree()
		{
			mTreeBeingAdded = null;
			CoordinateSpace.Tree* ptr4;
			CoordinateSpace.Tree* ptr5 = (CoordinateSpace.Tree*)NativeModule.@new(352uL);
			bool flag = false;
			try
			{
				if (ptr5 != null)
				{
					ptr4 = NativeModule.ConstructTree(ptr5);
					flag = true;
				}
				else
				{
					ptr4 = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					NativeModule.delete(ptr5, 352uL);
				}
			}
			mTelvirenTree = ptr4;
			// A failed allocation leaves the pointer null. Throwing here stops a half-built object
			// whose later calls would all report it as disposed.
			if (ptr4 == null)
			{
				throw new OutOfMemoryException("Cog3DCoordinateSpaceTree");
			}
			mSubtreeDescriptions = new List<SubtreeDescription>();
			SetupTelvirenTreeEvents();
		}
		/// <summary>
		/// Deserialization builds an empty native tree with its event hooks first, because LoadTree
		/// rebuilds the content through the normal AddSpace, AddTree and ChangeName calls.
		/// </summary>
		protected unsafe Cog3DCoordinateSpaceTree(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			mTreeBeingAdded = null;
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			CoordinateSpace.Tree* ptr4;
			CoordinateSpace.Tree* ptr5 = (CoordinateSpace.Tree*)NativeModule.@new(352uL);
			bool flag = false;
			try
			{
				if (ptr5 != null)
				{
					ptr4 = NativeModule.ConstructTree(ptr5);
					flag = true;
				}
				else
				{
					ptr4 = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					NativeModule.delete(ptr5, 352uL);
				}
			}
			mTelvirenTree = ptr4;
			if (ptr4 == null)
			{
				throw new OutOfMemoryException("Cog3DCoordinateSpaceTree");
			}
			mSubtreeDescriptions = new List<SubtreeDescription>();
			SetupTelvirenTreeEvents();
			LoadTree(info);
		}
		protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			// The disposed check runs first, because SaveTree reads through the native pointer.
			// KeepAlive after SaveTree stops finalization from releasing the native tree during
			// the save.
			ThrowIfDisposed("GetObjectData");
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			base.GetObjectData(info, ctxt);
			SaveTree(info);
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Managed references are dropped before ReleaseNative, so no description or callback still
		/// refers to the tree once its native memory is gone.
		/// </summary>
		private void DisposeManaged()
		{
			mTreeBeingAdded = null;
			List<SubtreeDescription> list = mSubtreeDescriptions;
			if (!object.ReferenceEquals(list, null))
			{
				list.Clear();
				mSubtreeDescriptions = null;
			}
			mTelvirenTreeNameChangedDelegate = null;
			mTelvirenTreeTransformChangedDelegate = null;
			mTelvirenTreeSpaceAddedDelegate = null;
			mTelvirenTreeTreeAddedDelegate = null;
			mTelvirenTreeSubtreeDeletedDelegate = null;
			mTelvirenTreeSubtreeMovedDelegate = null;
			ReleaseNative();
		}
		/// <summary>
		/// Returns the raw native pointer without a disposed check, so callers must not keep it
		/// past Dispose.
		/// </summary>
		public unsafe IntPtr GetInternal()
		{
			IntPtr result = new IntPtr(mTelvirenTree);
			return result;
		}
		/// <summary>
		/// Does a linear scan and returns the first description with the ID, or null if none has
		/// it.
		/// </summary>
		private SubtreeDescription GetSubtreeDescriptionByID(long requestedID)
		{
			SubtreeDescription subtreeDescription = null;
			foreach (SubtreeDescription mSubtreeDescription in mSubtreeDescriptions)
			{
				if (mSubtreeDescription.ID != requestedID)
				{
					continue;
				}
				subtreeDescription = mSubtreeDescription;
				break;
			}
			return subtreeDescription;
		}
		private unsafe void ThrowIfDisposed(string methodName)
		{
			if (mTelvirenTree == null)
			{
				throw new ObjectDisposedException("Cog3DCoordinateSpaceTree", methodName);
			}
		}
		/// <summary>
		/// Only null is rejected; an empty string passes this check.
		/// </summary>
		private static void ThrowIfNameNull(string name)
		{
			if (name == null)
			{
				throw new CogSpaceTreeInvalidNameSyntaxException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogSpaceTreeNameMissing"));
			}
		}
		/// <summary>
		/// Maps each public duplicate-handling constant to its native counterpart. A value outside
		/// the three known constants throws rather than passing an undefined mode to the native
		/// tree.
		/// </summary>
		private static CoordinateSpace.Tree.DuplicateHandlingMode TelvirenFromVPro(CogAddSpaceConstants vproValue)
		{
			return vproValue switch
			{
				CogAddSpaceConstants.OverwriteMapping => CoordinateSpace.Tree.DuplicateHandlingMode.E2, 
				CogAddSpaceConstants.DisallowDuplicate => CoordinateSpace.Tree.DuplicateHandlingMode.E1, 
				CogAddSpaceConstants.Allow => CoordinateSpace.Tree.DuplicateHandlingMode.E0, 
				_ => throw new ArgumentOutOfRangeException("CogAddSpaceConstants"), 
			};
		}
		private static CoordinateSpace.Tree.PathNameMode TelvirenFromVPro(CogSpaceTreePathnameConstants vproValue)
		{
			return vproValue switch
			{
				CogSpaceTreePathnameConstants.Recursive => CoordinateSpace.Tree.PathNameMode.E2, 
				CogSpaceTreePathnameConstants.Nonrecursive => CoordinateSpace.Tree.PathNameMode.E1, 
				CogSpaceTreePathnameConstants.FirstGenOnly => CoordinateSpace.Tree.PathNameMode.E0, 
				_ => throw new ArgumentOutOfRangeException("CogSpaceTreePathnameConstants"), 
			};
		}
		/// <summary>
		/// Translates a path in this tree into a path inside the first subtree whose Path is a
		/// prefix of it. The prefix is replaced by the subtree's RootName: with Path "ab" and
		/// target "abc", the result is RootName + "c", under the same tree and ID. Returns null
		/// when there are no subtrees or none matches.
		/// </summary>
		private SubtreeDescription GetNextGenerationSubtreeDescription(string targetPath)
		{
			RefreshSubtreeDescriptions();
			if (mSubtreeDescriptions.Count < 1)
			{
				return null;
			}
			SubtreeDescription result = null;
			foreach (SubtreeDescription mSubtreeDescription in mSubtreeDescriptions)
			{
				if (!targetPath.StartsWith(mSubtreeDescription.Path))
				{
					continue;
				}
				int length = mSubtreeDescription.Path.Length;
				string partName = targetPath.Substring(length);
				// A matching description must already be bound to a tree, because its RootName is
				// needed to build the translated path.
				if (object.ReferenceEquals(mSubtreeDescription.Tree, null))
				{
					throw new CogInternalErrorException("Cog3DCoordinateSpaceTree: subtree reference is missing.");
				}
				string text = mSubtreeDescription.Tree.RootName + partName;
				return new SubtreeDescription(mSubtreeDescription.Tree, text, mSubtreeDescription.ID);
			}
			return result;
		}
		private void LoadSpaceNode(SerializationInfo info, int spaceNodeNum)
		{
			string baseName = "Space" + spaceNodeNum;
			string @string = info.GetString(baseName + "ParentName");
			string string2 = info.GetString(baseName + "Name");
			ICog3DTransform cog3DTransform = (ICog3DTransform)info.GetValue(baseName + "Xform", typeof(ICog3DTransform));
			// The space is added under this fixed placeholder name and then renamed to the stored
			// name. With OverwriteMapping, the add replaces a placeholder left by an earlier node.
			string text = "Cognex Internal Space Name That You Would Never Encounter: 42";
			AddSpace(@string, text, cog3DTransform, CogAddSpaceConstants.OverwriteMapping);
			ChangeName(text, string2);
		}
		private void LoadTreeNode(SerializationInfo info, int treeNodeNum)
		{
			string baseName = "Tree" + treeNodeNum;
			string @string = info.GetString(baseName + "ParentName");
			ICog3DTransform cog3DTransform = (ICog3DTransform)info.GetValue(baseName + "Xform", typeof(ICog3DTransform));
			Cog3DCoordinateSpaceTree cog3DCoordinateSpaceTree = (Cog3DCoordinateSpaceTree)info.GetValue(baseName + "Tree", typeof(Cog3DCoordinateSpaceTree));
			AddTree(@string, cog3DCoordinateSpaceTree, cog3DTransform, CogAddSpaceConstants.OverwriteMapping);
		}
		/// <summary>
		/// Replays the entries written by SaveTree. Space numbering starts at 1, so NumSpaceNodes
		/// is one past the last index: a root with two child spaces saves Space1 and Space2 with
		/// NumSpaceNodes 3, and this loop loads indices 1 and 2. All spaces load before any
		/// subtree, so every subtree's parent space already exists.
		/// </summary>
		private void LoadTree(SerializationInfo info)
		{
			string @string = info.GetString("RootName");
			RootName = @string;
			int @int = info.GetInt32("NumSpaceNodes");
			int @int2 = info.GetInt32("NumTreeNodes");
			int num = 1;
			if (1 < @int)
			{
				do
				{
					LoadSpaceNode(info, num);
					num++;
				}
				while (num < @int);
			}
			int num2 = 0;
			if (0 < @int2)
			{
				do
				{
					LoadTreeNode(info, num2);
					num2++;
				}
				while (num2 < @int2);
			}
		}
		/// <summary>
		/// Takes the current counter value as this node's index and advances the shared counter.
		/// The entry records the parent, the transform from parent to node, and the node name.
		/// </summary>
		private void SaveSpaceNode(SerializationInfo info, string spaceNameFQ, ref int numSpaceNodes)
		{
			int num = numSpaceNodes;
			int num2 = num;
			numSpaceNodes = num + 1;
			string baseName = "Space" + num2;
			string text = LookUpName(spaceNameFQ, CogSpaceTreePathnameConstants.FirstGenOnly);
			string text2 = ParentName(spaceNameFQ, CogSpaceTreePathnameConstants.Nonrecursive);
			ICog3DTransform transform = GetTransform(text2, spaceNameFQ);
			info.AddValue(baseName + "ParentName", text2);
			info.AddValue(baseName + "Xform", transform);
			info.AddValue(baseName + "Name", text);
		}
		/// <summary>
		/// Needs an exact path match and skips descriptions that have no tree, so an unresolved
		/// subtree is treated like an ordinary space by SaveNodes.
		/// </summary>
		private Cog3DCoordinateSpaceTree GetSubtreeByPath(string workingPath)
		{
			foreach (SubtreeDescription mSubtreeDescription in mSubtreeDescriptions)
			{
				if (!object.ReferenceEquals(mSubtreeDescription.Tree, null) && mSubtreeDescription.Path == workingPath)
				{
					return mSubtreeDescription.Tree;
				}
			}
			return null;
		}
		private void SaveTreeNode(SerializationInfo info, string spaceNameFQ, Cog3DCoordinateSpaceTree subTree, ref int numTreeNodes)
		{
			int num = numTreeNodes;
			int num2 = num;
			numTreeNodes = num + 1;
			string baseName = "Tree" + num2;
			string text = ParentName(spaceNameFQ, CogSpaceTreePathnameConstants.Nonrecursive);
			ICog3DTransform transform = GetTransform(text, spaceNameFQ);
			info.AddValue(baseName + "ParentName", text);
			info.AddValue(baseName + "Xform", transform);
			info.AddValue(baseName + "Tree", subTree);
		}
		/// <summary>
		/// Walks depth-first from parentSpaceName. A child that is a grafted subtree is saved whole
		/// as a Tree entry and not descended into; any other child is saved as a Space entry, then
		/// its own children are visited. The counters are passed by ref so indices stay unique
		/// across the recursion, and a parent is always numbered before its children.
		/// </summary>
		private void SaveNodes(SerializationInfo info, string parentSpaceName, ref int numSpaceNodes, ref int numTreeNodes)
		{
			List<string> list = ChildNames(parentSpaceName, CogSpaceTreePathnameConstants.Nonrecursive);
			RefreshSubtreeDescriptions();
			foreach (string item in list)
			{
				Cog3DCoordinateSpaceTree subtreeByPath = GetSubtreeByPath(item);
				if (!object.ReferenceEquals(subtreeByPath, null))
				{
					SaveTreeNode(info, item, subtreeByPath, ref numTreeNodes);
					continue;
				}
				SaveSpaceNode(info, item, ref numSpaceNodes);
				SaveNodes(info, item, ref numSpaceNodes, ref numTreeNodes);
			}
		}
		/// <summary>
		/// The space counter starts at 1 and the tree counter at 0, matching the loop bounds in
		/// LoadTree. Both final counts are written after the walk.
		/// </summary>
		private void SaveTree(SerializationInfo info)
		{
			info.AddValue("RootName", RootName);
			int num = 1;
			int numTreeNodes = 0;
			SaveNodes(info, RootName, ref num, ref numTreeNodes);
			info.AddValue("NumSpaceNodes", num);
			info.AddValue("NumTreeNodes", numTreeNodes);
		}
		/// <summary>
		/// Searches this tree's direct subtrees for the ID first, then recurses into each bound
		/// subtree in list order. Returns null when no bound tree at any depth has the ID.
		/// </summary>
		private Cog3DCoordinateSpaceTree GetTreeReferenceByID(long desiredID)
		{
			foreach (SubtreeDescription mSubtreeDescription in mSubtreeDescriptions)
			{
				long iD = mSubtreeDescription.ID;
				Cog3DCoordinateSpaceTree tree = mSubtreeDescription.Tree;
				if (iD != desiredID || object.ReferenceEquals(tree, null))
				{
					continue;
				}
				return tree;
			}
			foreach (SubtreeDescription mSubtreeDescription2 in mSubtreeDescriptions)
			{
				Cog3DCoordinateSpaceTree tree2 = mSubtreeDescription2.Tree;
				if (object.ReferenceEquals(tree2, null))
				{
					continue;
				}
				Cog3DCoordinateSpaceTree treeReferenceByID = tree2.GetTreeReferenceByID(desiredID);
				if (!object.ReferenceEquals(treeReferenceByID, null))
				{
					return treeReferenceByID;
				}
			}
			return null;
		}
		/// <summary>
		/// Gives this tree's own TreeLookup subscribers the first chance to answer. If none set
		/// Response, a recursive ID search supplies the answer, and Response is set to true even
		/// when the tree found is null.
		/// </summary>
		private void OnTreeLookup(object sender, Cog3DTreeLookupEventArgs e)
		{
			raise_TreeLookup(this, e);
			if (!e.Response)
			{
				Cog3DCoordinateSpaceTree treeReferenceByID = GetTreeReferenceByID(e.ID);
				e.Tree = treeReferenceByID;
				e.Response = true;
			}
		}
		/// <summary>
		/// Fills in each description that has no tree, first by asking TreeLookup subscribers and
		/// otherwise by searching attached subtrees by ID. With recurse set, each bound subtree
		/// then heals its own descriptions in the same way.
		/// </summary>
		private void HealSubtreeDescriptions(bool recurse)
		{
			RefreshSubtreeDescriptions();
			foreach (SubtreeDescription subtreeDescription in mSubtreeDescriptions)
			{
				if (!object.ReferenceEquals(subtreeDescription.Tree, null))
				{
					continue;
				}
				Cog3DTreeLookupEventArgs cog3DTreeLookupEventArgs = new Cog3DTreeLookupEventArgs(subtreeDescription.ID, null, false);
				raise_TreeLookup(this, cog3DTreeLookupEventArgs);
				if (cog3DTreeLookupEventArgs.Response)
				{
					subtreeDescription.Tree = cog3DTreeLookupEventArgs.Tree;
				}
				else
				{
					subtreeDescription.Tree = GetTreeReferenceByID(subtreeDescription.ID);
				}
			}
			if (!recurse)
			{
				return;
			}
			foreach (SubtreeDescription mSubtreeDescription in mSubtreeDescriptions)
			{
				if (!object.ReferenceEquals(mSubtreeDescription.Tree, null))
				{
					mSubtreeDescription.Tree.HealSubtreeDescriptions(recurse);
				}
			}
		}
		/// <summary>
		/// With disposing false, only the native tree is released, because managed references may
		/// already have been finalized.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				ReleaseNative();
			}
		}
		public sealed override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
