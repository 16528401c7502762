// The named 3D coordinate spaces of a range image or point cloud, held in managed fields. It stands for
// the engine wrapper in 370's Cognex.VisionPro3D.Core.cs, whose tree lives behind native pointers (not
// rebuilt). Like the 2D CogCoordinateSpaceTree: a tree under the root "@", each space holding the
// transform that maps its points into its parent; full names are paths from the root ("@\Sensor3D").
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{
	[Serializable]
	public class Cog3DCoordinateSpaceTree : CogSerializableObjectBase, IDisposable
	{
		private const string Root = "@";

		[Serializable]
		private sealed class Space
		{
			public string Parent;
			public ICog3DTransform ParentFromThis;
		}

		private Dictionary<string, Space> mSpaces = new Dictionary<string, Space>(StringComparer.Ordinal);

		// The name the root takes when this tree is added under another space (AddTree): "@" for a whole
		// tree (so an added image's tree shows as "...\Image0\@\Sensor3D"), the copied space's own name
		// for a tree made by CopySubtree.
		private string mRootSpaceName = Root;

		public Cog3DCoordinateSpaceTree() { }

		protected Cog3DCoordinateSpaceTree(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

		public Cog3DCoordinateSpaceTree(Cog3DCoordinateSpaceTree other)
		{
			if (other == null) throw new ArgumentNullException("other");
			foreach (var pair in other.mSpaces)
				mSpaces.Add(pair.Key, new Space { Parent = pair.Value.Parent, ParentFromThis = pair.Value.ParentFromThis.CopyBase() });
		}

		public string RootName { get { return Root; } }

		/// <summary>Full name of a space given by its full name, by its path under the root, or by the end of its path.</summary>
		public string ResolvePartialName(string name)
		{
			if (string.IsNullOrEmpty(name)) throw new ArgumentException("A space name is required.", "name");
			string full = name.StartsWith(Root, StringComparison.Ordinal) ? name : Root + "\\" + name.TrimStart('.').TrimStart('\\');
			if (full == Root + "\\") full = Root;
			if (full != Root && !mSpaces.ContainsKey(full))
			{
				// A partial name: the one space whose path ends in it (a fixture's space under the sensor's).
				string found = null;
				foreach (string key in mSpaces.Keys)
					if (!name.StartsWith(Root, StringComparison.Ordinal) && key.EndsWith(full.Substring(Root.Length), StringComparison.Ordinal))
						found = found == null ? key : throw new Cog3DException("More than one 3D coordinate space is named " + name + ".");
				return found ?? throw new Cog3DException("No 3D coordinate space named " + name + ".");
			}
			return full;
		}

		/// <summary>
		/// Full name of nameToResolve looked up from startingSpaceName (the root when empty): "." is the starting space,
		/// a space under the starting space comes before one found from the root; the spaces below the root ("#", "#1":
		/// a point cloud's roots, a range image's pixels) are not in the tree and come back as given.
		/// </summary>
		public string ResolvePartialName(string startingSpaceName, string nameToResolve)
		{
			if (nameToResolve == null) throw new ArgumentNullException("nameToResolve");
			if (nameToResolve.StartsWith("#", StringComparison.Ordinal)) return nameToResolve;
			string start = string.IsNullOrEmpty(startingSpaceName) ? Root : ResolvePartialName(startingSpaceName);
			if (nameToResolve == ".") return start;
			if (start != Root && !nameToResolve.StartsWith(Root, StringComparison.Ordinal))
			{
				string under = start + "\\" + nameToResolve.TrimStart('.').TrimStart('\\');
				if (mSpaces.ContainsKey(under)) return under;
			}
			return ResolvePartialName(nameToResolve);
		}

		/// <summary>Adds newSpaceName under parentSpaceName; transform maps the new space's points into the parent.</summary>
		public void AddSpace(string parentSpaceName, string newSpaceName, ICog3DTransform transform, CogAddSpaceConstants addConstant)
		{
			if (transform == null) throw new ArgumentNullException("transform");
			if (string.IsNullOrEmpty(newSpaceName) || newSpaceName.IndexOf('\\') >= 0)
				throw new ArgumentException("A new space needs a plain name.", "newSpaceName");
			string parent = ResolvePartialName(parentSpaceName);
			string full = parent + "\\" + newSpaceName;
			if (mSpaces.ContainsKey(full))
			{
				if (addConstant == CogAddSpaceConstants.IgnoreDuplicate) return;
				if (addConstant == CogAddSpaceConstants.DuplicateIsError)
					throw new Cog3DException("The 3D space " + full + " is there already.");
			}
			mSpaces[full] = new Space { Parent = parent, ParentFromThis = transform.CopyBase() };
		}

		/// <summary>The transform that maps points of fromSpaceName into toSpaceName.</summary>
		public ICog3DTransform GetTransform(string toSpaceName, string fromSpaceName)
		{
			string to = ResolvePartialName(toSpaceName), from = ResolvePartialName(fromSpaceName);
			// Up from each space to their nearest common ancestor, then down again.
			var ancestors = new HashSet<string>();
			for (string s = to; ; s = mSpaces[s].Parent) { ancestors.Add(s); if (s == Root) break; }
			string common = from;
			while (!ancestors.Contains(common)) common = mSpaces[common].Parent;
			ICog3DTransform commonFromFrom = null, commonFromTo = null;
			for (string s = from; s != common; s = mSpaces[s].Parent)
				commonFromFrom = commonFromFrom == null ? mSpaces[s].ParentFromThis.CopyBase() : mSpaces[s].ParentFromThis.ComposeBase(commonFromFrom);
			for (string s = to; s != common; s = mSpaces[s].Parent)
				commonFromTo = commonFromTo == null ? mSpaces[s].ParentFromThis.CopyBase() : mSpaces[s].ParentFromThis.ComposeBase(commonFromTo);
			if (commonFromTo == null)
				return commonFromFrom ?? new Cog3DTransformRigid();
			ICog3DTransform toFromCommon = commonFromTo.InverseBase();
			return commonFromFrom == null ? toFromCommon : toFromCommon.ComposeBase(commonFromFrom);
		}

		/// <summary>The spaces directly under name ("^" names the root), named as pathnameType says.</summary>
		public List<string> ChildNames(string name, CogSpaceTreePathnameConstants pathnameType)
		{
			string start = ResolveStart(name);
			var names = new List<string>();
			foreach (var pair in mSpaces)
				if (pair.Value.Parent == start)
					names.Add(NameAs(pair.Key, start, pathnameType));
			return names;
		}

		/// <summary>The spaces under name ("^" names the root), and name itself unless childrenOnly, named as pathnameType says.</summary>
		public List<string> AllChildNames(string name, CogSpaceTreePathnameConstants pathnameType, bool childrenOnly)
		{
			string start = ResolveStart(name);
			var names = new List<string>();
			if (!childrenOnly)
				names.Add(NameAs(start, start, pathnameType));
			foreach (string full in mSpaces.Keys)
				if (start == Root || full.StartsWith(start + "\\", StringComparison.Ordinal))
					names.Add(NameAs(full, start, pathnameType));
			return names;
		}

		/// <summary>A new tree of the space name and the spaces under it, name being its root.</summary>
		public Cog3DCoordinateSpaceTree CopySubtree(string name)
		{
			string start = ResolvePartialName(name);
			var tree = new Cog3DCoordinateSpaceTree();
			tree.mRootSpaceName = start == Root ? mRootSpaceName : start.Substring(start.LastIndexOf('\\') + 1);
			foreach (var pair in mSpaces)
				if (start == Root || pair.Key.StartsWith(start + "\\", StringComparison.Ordinal))
					tree.mSpaces.Add(Root + pair.Key.Substring(start.Length),
						new Space { Parent = Root + pair.Value.Parent.Substring(start.Length), ParentFromThis = pair.Value.ParentFromThis.CopyBase() });
			return tree;
		}

		/// <summary>Adds tree under the space parentSpaceName: its root as a new space that transform maps into the parent, its spaces under that.</summary>
		public void AddTree(string parentSpaceName, Cog3DCoordinateSpaceTree tree, ICog3DTransform transform, CogAddSpaceConstants addConstant)
		{
			if (tree == null) throw new ArgumentNullException("tree");
			string parent = ResolvePartialName(parentSpaceName);
			string top = parent + "\\" + (tree.mRootSpaceName ?? Root);
			AddSpace(parent, tree.mRootSpaceName ?? Root, transform, addConstant);
			foreach (var pair in tree.mSpaces)
			{
				string full = top + pair.Key.Substring(Root.Length);
				if (mSpaces.ContainsKey(full))
				{
					if (addConstant == CogAddSpaceConstants.IgnoreDuplicate) continue;
					if (addConstant == CogAddSpaceConstants.DuplicateIsError)
						throw new Cog3DException("The 3D space " + full + " is there already.");
				}
				mSpaces[full] = new Space { Parent = top + pair.Value.Parent.Substring(Root.Length), ParentFromThis = pair.Value.ParentFromThis.CopyBase() };
			}
		}

		private string ResolveStart(string name)
		{
			// "^" stands for the root here (the wizard asks for the root's first child with it).
			return name == "^" ? Root : ResolvePartialName(name);
		}

		private static string NameAs(string full, string start, CogSpaceTreePathnameConstants pathnameType)
		{
			if (pathnameType != CogSpaceTreePathnameConstants.Relative && pathnameType != CogSpaceTreePathnameConstants.Partial)
				return full;
			if (full == start)
				return ".";
			return full.Substring(start.Length + 1);
		}

		public void Dispose() { GC.SuppressFinalize(this); }
	}
}
