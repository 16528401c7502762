using System;
using System.Collections.Generic;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The named coordinate spaces of an image, as a tree under the root space "@". Each space
    /// holds the transform that maps its points into its parent space. Full names are paths from
    /// the root: "@", "@\Fixture", "@\Fixture\Part". It stands in for the engine's wrapper in
    /// CogCoordinateSpaceTree.cs, which points into the native engine that is not rebuilt.
    /// </summary>
    [Serializable]
    public class CogCoordinateSpaceTree : CogSerializableChangedEventBase, ICloneable
    {
        private const string Root = "@";

        /// <summary>The name of an image's own (root) space, which acquired images select.</summary>
        public const string ImageCoordinateSpaceName = Root;

        private sealed class Space
        {
            public string Parent;
            public ICogTransform2D ParentFromThis;
        }

        private readonly Dictionary<string, Space> _spaces = new Dictionary<string, Space>(StringComparer.Ordinal);

        public CogCoordinateSpaceTree() { }

        public CogCoordinateSpaceTree(CogCoordinateSpaceTree other)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));
            foreach (var pair in other._spaces)
                _spaces.Add(pair.Key, new Space { Parent = pair.Value.Parent, ParentFromThis = pair.Value.ParentFromThis.CopyBase() });
        }

        /// <summary>Name of the root space.</summary>
        public string RootName { get { return Root; } }

        /// <summary>Full name of a space given as a full name, a name under the root, or a path under the root.</summary>
        public string ResolvePartialName(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("A space name is required.", nameof(name));
            string full = name.StartsWith(Root, StringComparison.Ordinal) ? name : Root + "\\" + name.TrimStart('\\');
            if (full != Root && !_spaces.ContainsKey(full))
                throw new ArgumentException("No coordinate space named " + name + ".", nameof(name));
            return full;
        }

        /// <summary>The name of a space in the form asked for: its leaf name for Partial, else its full name.</summary>
        public string LookUpName(string name, CogSpaceTreePathnameConstants pathnameType)
        {
            string full = ResolvePartialName(name);
            return pathnameType == CogSpaceTreePathnameConstants.Partial && full != Root ? full.Substring(full.LastIndexOf('\\') + 1) : full;
        }

        /// <summary>Adds the space newSpaceName under parentSpaceName; transform maps the new space's points into the parent.</summary>
        public void AddSpace(string parentSpaceName, string newSpaceName, ICogTransform2D transform, bool copyTransform, CogAddSpaceConstants addConstant)
        {
            if (transform == null) throw new ArgumentNullException(nameof(transform));
            if (string.IsNullOrEmpty(newSpaceName) || newSpaceName.IndexOf('\\') >= 0)
                throw new ArgumentException("A new space needs a plain name.", nameof(newSpaceName));
            string parent = ResolvePartialName(parentSpaceName);
            string full = parent + "\\" + newSpaceName;
            if (_spaces.ContainsKey(full))
            {
                if (addConstant == CogAddSpaceConstants.IgnoreDuplicate) return;
                if (addConstant == CogAddSpaceConstants.DuplicateIsError)
                    throw new ArgumentException("The space " + full + " is there already.", nameof(newSpaceName));
            }
            _spaces[full] = new Space { Parent = parent, ParentFromThis = copyTransform ? transform.CopyBase() : transform };
            OnChanged(0);
            SpaceAdded?.Invoke(this, new CogSpaceAddedEventArgs(full));
        }

        /// <summary>Full name of a space named relative to the space startName (a full name, "." for startName itself, or a path under it).</summary>
        public string ResolvePartialName(string startName, string name)
        {
            if (string.IsNullOrEmpty(name)) throw new ArgumentException("A space name is required.", nameof(name));
            if (name.StartsWith(Root, StringComparison.Ordinal)) return ResolvePartialName(name);
            string start = ResolvePartialName(startName);
            if (name == ".") return start;
            string full = start + "\\" + name.TrimStart('.').TrimStart('\\');
            if (!_spaces.ContainsKey(full))
                throw new ArgumentException("No coordinate space named " + name + " under " + start + ".", nameof(name));
            return full;
        }

        /// <summary>Full names of the spaces named so: the space itself for a full name, else every space whose path ends in the name.</summary>
        public CogStringCollection FindNames(string name)
        {
            var found = new CogStringCollection();
            bool isFull = name.StartsWith(Root, StringComparison.Ordinal);
            foreach (string full in AllChildNames())
                if (isFull ? full == name : full.EndsWith("\\" + name, StringComparison.Ordinal))
                    found.Add(full);
            return found;
        }

        /// <summary>Full names of the space name and all the spaces under it (without name itself when childrenOnly).</summary>
        public CogStringCollection AllChildNames(string name, CogSpaceTreePathnameConstants pathnameType, bool childrenOnly)
        {
            string start = ResolvePartialName(name);
            var names = new CogStringCollection();
            foreach (string full in AllChildNames())
            {
                bool under = start == Root || full.StartsWith(start + "\\", StringComparison.Ordinal);
                if ((full == start && !childrenOnly) || (full != start && under))
                    names.Add(pathnameType == CogSpaceTreePathnameConstants.Partial && full != start ? full.Substring(start.Length + 1) : full);
            }
            return names;
        }

        /// <summary>Gives the space spaceName a new transform from it into its parent (copied when copyTransform).</summary>
        public void ChangeTransform(string spaceName, ICogTransform2D newTransform, bool copyTransform)
        {
            if (newTransform == null) throw new ArgumentNullException(nameof(newTransform));
            string full = ResolvePartialName(spaceName);
            if (full == Root) throw new ArgumentException("The root space has no transform to change.", nameof(spaceName));
            _spaces[full].ParentFromThis = copyTransform ? newTransform.CopyBase() : newTransform;
            OnChanged(0);
            TransformChanged?.Invoke(this, new CogTransformChangedEventArgs(full));
        }

        [field: NonSerialized] public event CogSpaceAddedEventHandler SpaceAdded;
        [field: NonSerialized] public event CogTreeAddedEventHandler TreeAdded;
        [field: NonSerialized] public event CogNameChangedEventHandler NameChanged;
        [field: NonSerialized] public event CogSubtreeDeletedEventHandler SubtreeDeleted;
        [field: NonSerialized] public event CogSubtreeMovedEventHandler SubtreeMoved;
        [field: NonSerialized] public event CogTransformChangedEventHandler TransformChanged;

        /// <summary>Full names of all the spaces, the root first.</summary>
        public string[] AllChildNames()
        {
            var names = new List<string> { Root };
            names.AddRange(_spaces.Keys);
            return names.ToArray();
        }

        /// <summary>The transform that maps points of fromSpaceName into toSpaceName.</summary>
        public ICogTransform2D GetTransform(string toSpaceName, string fromSpaceName)
        {
            ICogTransform2D rootFromTo = RootFrom(ResolvePartialName(toSpaceName));
            ICogTransform2D rootFromFrom = RootFrom(ResolvePartialName(fromSpaceName));
            return rootFromTo.InvertBase().ComposeBase(rootFromFrom);
        }

        private ICogTransform2D RootFrom(string full)
        {
            ICogTransform2D result = new CogTransform2DLinear();
            while (full != Root)
            {
                Space space = _spaces[full];
                result = space.ParentFromThis.ComposeBase(result);
                full = space.Parent;
            }
            return result;
        }

        object ICloneable.Clone() { return new CogCoordinateSpaceTree(this); }
    }
}
