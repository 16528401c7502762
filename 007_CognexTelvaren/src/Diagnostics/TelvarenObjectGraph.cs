/*
 * Builds a reflection snapshot of every reference-type object reachable from given roots, to track
 * managed memory use between snapshots. Add walks the graph breadth-first, appending each newly
 * seen object to a queue and filing it as an ObjectEntry under its exact runtime type in
 * _dictionary. GetSummary estimates sizes per type, and Compare diffs two snapshots by per-type
 * count and, when TrackObjectPaths is on, by field path. TraceObjectGraph chains these steps,
 * keeps the previous snapshot in a static field for the next diff, and checks every reached
 * delegate for long or duplicated invocation lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

using Cognex.Telvaren.Data.Implementation;

namespace Cognex.Telvaren.Diagnostics
{
    /// <summary>
    /// Used for detecting memory leaks in managed code.
    /// </summary>
    public class TelvarenObjectGraph
    {
        #region Private Data Members

        /// <summary>
        /// Maps each exact runtime type (not its base types) to the entries of that type. GetAll is
        /// the only member that matches subtypes.
        /// </summary>
        private readonly Dictionary<Type, TypeInstanceList> _dictionary =
            new Dictionary<Type, TypeInstanceList>();
        /// <summary>
        /// Counts only entries created by AddNewObject, so a root pushed directly by Add when
        /// AddNewObject declined it is not counted.
        /// </summary>
        private int _count;
        /// <summary>
        /// When false, every path is the empty string, and Compare can report only changes in
        /// per-type counts.
        /// </summary>
        private bool _trackObjectPaths;

        #endregion

        #region ObjectEntry

        /// <summary>
        /// Holds one reached object plus the data Compare and the summary need. Description and
        /// Size are computed at construction, so they survive ReleaseObjectInstances clearing
        /// Instance.
        /// </summary>
        private class ObjectEntry
        {
            /// <summary>
            /// The instance of the Type for this entry.
            /// </summary>
            public object Instance;

            /// <summary>
            /// The location of this object in terms of the root object.  This
            /// path is only generated if TrackObjectPaths is true on the TelvarenObjectGraph.
            /// </summary>
            public string Path;

            /// <summary>
            /// Contains the size of the object.
            /// </summary>
            public readonly int Size;

            /// <summary>
            /// Is a human-readable description of the object instance contained in this
            /// ObjectEntry.  This description contains the value for instances of Type String, 
            /// a DelegateToString for instances of Type Delegate, and the Size in bytes 
            /// for all other instances.
            /// </summary>
            public readonly string Description;

            /// <summary>
            /// Cached at construction so the entry keeps its place in the hash-grouped list even
            /// after Instance is set to null.
            /// </summary>
            private readonly int _hashCode;

            public ObjectEntry(object instance, string path)
            {
                Instance = instance;
                Path = path;
                Size = SizeOf(instance);

                if (instance is string)
                {
                    Description = (string)instance;
                }
                else if (instance is Delegate)
                {
                    Description = DelegateToString((Delegate)instance);
                }
                else
                {
                    Description = Size.ToString() + " bytes";
                }
                
                _hashCode = SafeGetHashCode(instance);
            }

            /// <summary>
            /// Falls back to 0 when an object's GetHashCode override throws, and also when obj is
            /// null, since the resulting exception is caught here.
            /// </summary>
            public static int SafeGetHashCode(object obj)
            {
                try
                {
                    return obj.GetHashCode();
                }
                catch
                {
                    return 0;
                }
            }

            /// <summary>
            /// Identity comparison: two distinct instances that are equal by value are still
            /// separate entries.
            /// </summary>
            public override bool Equals(object obj)
            {
                ObjectEntry other = obj as ObjectEntry;
                return other != null && ReferenceEquals(this.Instance, other.Instance);
            }

            public override int GetHashCode()
            {
                return _hashCode;
            }
        }

        #endregion

        #region TypeInstanceList

        /// <summary>
        /// Holds all entries of one runtime type in a TelvarenHashArray so a lookup scans only the
        /// entries whose hash matches.
        /// </summary>
        private class TypeInstanceList : IEnumerable
        {
            public readonly Type InstanceType;

            /// <summary>
            /// The TelvarenHashArray is grouped by hash code, and IndexOfAll finds the run of
            /// entries sharing a hash.
            /// </summary>
            private readonly TelvarenHashArray _list =
                new TelvarenHashArray();

            public TypeInstanceList(Type instanceType)
            {
                InstanceType = instanceType;
                _list = new TelvarenHashArray();
            }

            /// <summary>
            /// Copy constructor used by CompareObjectEntries so entries can be removed from the
            /// copy without touching the snapshot's own list.
            /// </summary>
            public TypeInstanceList(TypeInstanceList other)
            {
                this.InstanceType = other.InstanceType;
                this._list = new TelvarenHashArray(other._list);
            }

            public void Add(ObjectEntry entry)
            {
                _list.Add(entry);
            }

            public void Remove(ObjectEntry entry)
            {
                _list.Remove(entry);
            }

            public int Count
            {
                get { return _list.Count; }
            }

            /// <summary>
            /// IndexOfAll returns the first position of the run of entries with this hash and,
            /// through index, the run's length. The loop then checks each entry for reference
            /// identity, because unrelated objects can share a hash.
            /// </summary>
            public ObjectEntry GetObjectEntry(object instance)
            {
                if(instance == null)
                {
                    return null;
                }
                int index;
                int indexFirst = _list.IndexOfAll(ObjectEntry.SafeGetHashCode(instance), out index);

                for (int i = 0; i < index; i++)
                {
                    ObjectEntry entry = (ObjectEntry)_list[indexFirst + i];
                    if (ReferenceEquals(entry.Instance, instance))
                    {
                        return entry;
                    }
                }
                return null;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return _list.GetEnumerator();
            }
        }

        #endregion

        #region ObjectTypeChanges

        /// <summary>
        /// One line of a Compare report: the type, how much its instance count changed, and the
        /// added or removed paths.
        /// </summary>
        private class ObjectTypeChanges : IComparable
        {
            public readonly Type Type;
            public readonly int Delta;
            public readonly List<string> Details = new List<string>();

            public ObjectTypeChanges(Type type, int delta, List<string> details)
            {
                Type = type;
                Delta = delta;
                Details = details;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                ToString(sb);
                return sb.ToString();
            }

            /// <summary>
            /// Writes the delta in a five-character column followed by the type name padded to 30
            /// characters. For example, a delta of 3 is written as "+3" plus three spaces, -12 is
            /// written as "-12" plus two spaces, and 0 is written as five spaces.
            /// </summary>
            public void ToString(StringBuilder sb)
            {
                if (Delta > 0)
                {
                    sb.Append("+" + Delta.ToString().PadRight(4));
                }
                else if (Delta < 0)
                {
                    sb.Append(Delta.ToString().PadRight(5));
                }
                else
                {
                    sb.Append("     ");
                }
                sb.Append(" " + Type.Name.PadRight(30));
                foreach (string item in Details)
                {
                    sb.Append("\r\n          ");
                    sb.Append(item);
                }
            }

            /// <summary>
            /// Orders reports alphabetically by the short type name, so different types that share
            /// a name sort next to each other.
            /// </summary>
            public int CompareTo(object obj)
            {
                ObjectTypeChanges other = obj as ObjectTypeChanges;
                if (other == null)
                {
                    return 1;
                }
                return String.Compare(Type.Name, other.Type.Name);
            }
        }

        #endregion

        #region Properties

        public int Count
        {
            get { return _count; }
        }

        public bool TrackObjectPaths
        {
            get { return _trackObjectPaths; }
            set { _trackObjectPaths = value; }
        }

        #endregion

        #region Traces

        /// <summary>
        /// Holds the snapshot from the previous TraceObjectGraph call. Its instances have already
        /// been released, so only paths, descriptions and counts remain for the next Compare.
        /// </summary>
        private static TelvarenObjectGraph __lastObjectGraph;

        /// <summary>
        /// Each root is added separately, so an exception while walking one root is logged as a
        /// warning and the remaining roots are still walked. The summary is printed before any
        /// diff, and the diff appears only from the second call onward.
        /// </summary>
        public static void TraceObjectGraph(params object[] objects)
        {
            TelvarenTrace.WriteLine("\r\nAnalyzing object usage...\r\n");
            TelvarenObjectGraph newGraph = new TelvarenObjectGraph();
            foreach (object obj in objects)
            {
                try
                {
                    newGraph.Add(obj);
                }
                catch (Exception ex)
                {
                    // The formatted message is written as a warning, so a failed root is
                    // reported.
                    TelvarenTrace.TraceWarning(string.Format("Failed to add {0} to graph - {1}", obj, ex.Message));
                }

            }
            List<string> summary = newGraph.GetSummary();
            foreach (string line in summary)
            {
                TelvarenTrace.WriteLine(line);

            }
            if (__lastObjectGraph != null)
            {
                TelvarenTrace.WriteLine("\r\n");
                List<string> changes = newGraph.Compare(__lastObjectGraph);
                foreach (string line in changes)
                {
                    TelvarenTrace.WriteLine(line);
                }
            }
            __lastObjectGraph = newGraph;
            
            // Delegates are collected and checked before ReleaseObjectInstances, because after the
            // release every Instance is null.
            List<object> objDelegates = newGraph.GetAll(typeof(Delegate));
            foreach (Delegate del in objDelegates)
            {
                VerifyDelegate(del);
            }
            newGraph.ReleaseObjectInstances();
            TelvarenTrace.WriteLine("Verified " + objDelegates.Count.ToString() + " delegates.");
        }

        /// <summary>
        /// Walks the declared instance fields of the root's type and of each base type up to
        /// object, checking each field that holds a delegate. A null root throws at GetType.
        /// </summary>
        public static void VerifyDelegateFields(object root)
        {
            Type type = root.GetType();
            do
            {
                FieldInfo[] fields = type.GetFields(BindingFlags.Public |
                    BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                foreach (FieldInfo fInfo in fields)
                {
                    object fVal = fInfo.GetValue(root);
                    if (fVal is Delegate)
                    {
                        VerifyDelegate((Delegate)fVal);
                    }
                }
                type = type.BaseType;
            } while (type != null);
        }

        /// <summary>
        /// Flags an invocation list longer than 10 targets, or else the first target that appears
        /// twice, and breaks into an attached debugger. For example, with the list [A, B, A],
        /// Array.IndexOf finds A again at position 2 while i is 0, so one warning is written and
        /// the loop stops.
        /// </summary>
        private static void VerifyDelegate(Delegate handler)
        {
            if (handler == null)
            {
                // Null delegates are fine.
                return;
            }
            Delegate[] funcs = handler.GetInvocationList();
            if (funcs.Length >  10)
            {
                TelvarenTrace.TraceWarning("WARNING: Delegate " + DelegateToString(handler) + " length = " + funcs.Length);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
            else
            {
                for (int i = 0; i < funcs.Length - 1; i++)
                {
                    int indexNext = Array.IndexOf(funcs, funcs[i], i + 1);
                    if (indexNext != -1)
                    {
                        TelvarenTrace.TraceWarning("WARNING: Delegate " + DelegateToString(handler) + " has a duplicate.");

                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        break;
                    }
                }
            }            
        }

        private static string DelegateToString(Delegate handler)
        {
            return handler.ToString();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A null type returns every instance. Otherwise IsAssignableFrom matches the type itself,
        /// its subclasses and, for an interface, any type that implements it.
        /// </summary>
        public List<object> GetAll(Type type)
        {
            List<object> result = new List<object>();
            foreach (KeyValuePair<Type, TypeInstanceList> kvp in _dictionary)
            {
                Type candidateType = kvp.Key;
                if (type == null || candidateType.IsSubclassOf(type) || type.IsAssignableFrom(candidateType))
                {
                    TypeInstanceList instanceList = kvp.Value;
                    foreach (ObjectEntry entry in instanceList)
                    {
                        result.Add(entry.Instance);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Clears the object references so the snapshot no longer keeps the objects alive. Sizes
        /// must be gathered before this step, because SizeOf of a null Instance is 0.
        /// </summary>
        public void ReleaseObjectInstances()
        {
            foreach (KeyValuePair<Type, TypeInstanceList> kvp in _dictionary)
            {
                TypeInstanceList instanceList = kvp.Value;
                foreach (ObjectEntry entry in instanceList)
                {
                    entry.Instance = null;
                }
            }
        }

        /// <summary>
        /// Treats this graph as the newer snapshot and other as the older one. Delta is the newer
        /// count minus the older count. A type found only in other gets a negative delta equal to
        /// its whole count and lists every one of its paths as removed. The report is sorted, or is
        /// a single "no changes" line.
        /// </summary>
        public List<string> Compare(TelvarenObjectGraph other)
        {
            List<ObjectTypeChanges> changes = new List<ObjectTypeChanges>();

            TypeInstanceList newList;
            foreach (KeyValuePair<Type, TypeInstanceList> kvp in _dictionary)
            {
                if (!other._dictionary.TryGetValue(kvp.Key, out newList))
                {
                    newList = new TypeInstanceList(kvp.Key);
                }

                List<string> output = new List<string>();
                // The first argument is the older list and the second the newer one, so paths only
                // in the older snapshot are marked "-" and paths only in the newer one are marked
                // "+".
                if (CompareObjectEntries(newList, kvp.Value, output))
                {
                    changes.Add(new ObjectTypeChanges(kvp.Key,
                        kvp.Value.Count - newList.Count, output));
                }
            }

            List<string> details;
            foreach (KeyValuePair<Type, TypeInstanceList> kvp in other._dictionary)
            {
                if (!_dictionary.ContainsKey(kvp.Key))
                {
                    details = new List<string>();
                    if (CompareObjectEntries(kvp.Value, new TypeInstanceList(kvp.Key), details))
                    {
                        changes.Add(new ObjectTypeChanges(kvp.Key,
                            -kvp.Value.Count, details));
                    }
                }
            }

            List<string> output2 = new List<string>();
            if (changes.Count == 0)
            {
                output2.Add("No changes in object usage were detected.");
            }
            else
            {
                changes.Sort();
                foreach (ObjectTypeChanges change in changes)
                {
                    output2.Add(change.ToString());
                }
            }
            return output2;
        }

        /// <summary>
        /// Without path tracking, entries cannot be matched, so any count difference counts as a
        /// change but no detail lines are produced. With tracking, each path in first consumes one
        /// matching path from a copy of second. For example, first {A.x, A.y} against second {A.x,
        /// A.z} yields " -A.y" and " +A.z" and returns true.
        /// </summary>
        private bool CompareObjectEntries(TypeInstanceList first, TypeInstanceList second, List<string> output)
        {
            if (!_trackObjectPaths)
            {
                // Can't tell that things are the same or not in this case.
                return first.Count != second.Count;
            }

            // Collection entries that aren't in first list.
            bool hasEntries = false;
            
            
            // Make a copy of the second list entries.
            TypeInstanceList secondList = new TypeInstanceList(second);
            
            foreach (ObjectEntry firstEntry in first)
            {
                bool isFound = false;
                foreach (ObjectEntry entry in secondList)
                {
                    if (firstEntry.Path == entry.Path)
                    {
                        // The break right after Remove stops the enumeration of the copy before it
                        // can continue over the modified list.
                        secondList.Remove(entry);
                        isFound = true;
                        break;
                    }
                }
                if (!isFound)
                {
                    output.Add(" -" + firstEntry.Path + " (" + firstEntry.Description + ")");
                    hasEntries = true;
                }
            }
            // Anything left was not found in the first list.
            foreach (ObjectEntry entry in secondList)
            {
                output.Add(" +" + entry.Path + " (" + entry.Description + ")");
                hasEntries = true;
            }
            return hasEntries;
        }

        /// <summary>
        /// Sizes are recomputed from the live instances here, so the summary is only meaningful
        /// before ReleaseObjectInstances. Each line begins with the padded type name, so the sort
        /// orders lines by type name. The total line is added after sorting so it stays last.
        /// </summary>
        public List<string> GetSummary()
        {
            int totalSize = 0;
            List<string> summary = new List<string>();
            foreach (KeyValuePair<Type, TypeInstanceList> kvp in _dictionary)
            {
                int typeSize = 0;
                int largestInstanceSize = 0;
                string pathOfLargest = "";
                foreach (ObjectEntry entry in kvp.Value)
                {
                    int size = SizeOf(entry.Instance);
                    typeSize += size;
                    if (size > largestInstanceSize)
                    {
                        largestInstanceSize = size;
                        pathOfLargest = entry.Path;
                    }
                }
                totalSize += typeSize;
                summary.Add(kvp.Key.Name.PadRight(30) + " "
                    + kvp.Value.Count + " object" + (kvp.Value.Count == 1 ? ", " : "s, ")
                    + typeSize + " bytes, largest = "
                    + pathOfLargest + " "
                    + largestInstanceSize + " bytes");
            }
            summary.Sort();
            summary.Add("\r\n");
            summary.Add("Total " + Count.ToString() + " objects, " + totalSize.ToString() + " bytes ");
            
            return summary;
        }

        /// <summary>
        /// An instance root is queued and all of its reference-type fields are followed. A Type
        /// root stands for that type's static fields, and only their values are queued. The queue
        /// newObjects grows while it is being scanned, which gives a breadth-first walk that ends
        /// when no new objects appear. A null root ends in an exception.
        /// </summary>
        public void Add(object root)
        {
            TelvarenTrace.TraceVerbose("<TelvarenObjectGraph.Add>");
            TelvarenTrace.IndentLevel++;
            try
            {

            // List of all the objects directly added.
            List<ObjectEntry> newObjects = new List<ObjectEntry>();
            if (root is Type)
            {
                Type staticType = (Type)root;
                TelvarenTrace.TraceVerbose("<FoundType Name=" + staticType.Name + "/>");

                FieldInfo[] fields = staticType.GetFields(
                    BindingFlags.Public |
                    BindingFlags.NonPublic |
                    BindingFlags.Static);
                foreach (FieldInfo fInfo in fields)
                {
                    if (ShouldProcessType(fInfo.FieldType))
                    {
                        TelvarenTrace.TraceVerbose("<Processing FieldType=" + fInfo.FieldType + "/>");
                    }
                    else
                    {
                        TelvarenTrace.TraceVerbose("<NotProcessing FieldType=" + fInfo.FieldType + "/>");
                        continue;
                    }
                    object fieldValue = fInfo.GetValue(null);
                    AddNewObject(fieldValue, newObjects,
                        _trackObjectPaths
                            ? staticType.Name + "." + fInfo.Name
                            : "");
                }
                // Leaving here when no static field yielded a new object matters, because the scan
                // below reads newObjects[0].
                if (newObjects.Count == 0)
                {
                    return;
                }
            }
            else
            {
                AddNewObject(root, newObjects,
                    _trackObjectPaths
                        ? root.GetType().Name
                        : "");
                // The root was either already in the graph or of a type ShouldProcessType rejects.
                // It is still queued, without being stored in the graph, so that its fields are
                // walked.
                if (newObjects.Count == 0)
                {
                    newObjects.Add(new ObjectEntry(root,
                        _trackObjectPaths
                            ? root.GetType().Name
                            : ""));
                }
            }

            // Proccess each new object, looking for embedded objects...
            int index = 0;
            do
            {
                ObjectEntry entry = newObjects[index];
                object instance = entry.Instance;
                Type type = instance.GetType();
                TypeInstanceList list;
                _dictionary.TryGetValue(type, out list);
                // Walks up the base types so private fields declared on ancestors are reached too.
                // A field reached again through a base type adds nothing, because AddNewObject
                // ignores instances already in the graph.
                do
                {
                    FieldInfo[] fields = type.GetFields(
                        BindingFlags.Public |
                        BindingFlags.NonPublic |
                        BindingFlags.Instance);

                    foreach (FieldInfo fInfo in fields)
                    {
                        TelvarenTrace.TraceVerbose("<Field Name=" + fInfo.Name + " Type=" + fInfo.FieldType.Name + ">");
                        if (ShouldProcessType(fInfo.FieldType))
                        {
                            TelvarenTrace.TraceVerbose("<Processing FieldType=" + fInfo.FieldType + "/>");
                        }
                        else
                        {
                            TelvarenTrace.TraceVerbose("<NotProcessing FieldType=" + fInfo.FieldType + "/>");
                            continue;
                        }
                        // Paths compose as parent path, then "." and the field name. For example,
                        // a root of type MainForm with a field _button gives "MainForm._button".
                        object fieldValue = fInfo.GetValue(instance);
                        AddNewObject(fieldValue, newObjects,
                            _trackObjectPaths
                                ? entry.Path + "." + fInfo.Name
                                : "");
                        TelvarenTrace.TraceVerbose("</Field>");
                    }
                    type = type.BaseType;
                } while (type != null);
                index++;
            }
            while (index < newObjects.Count);

            }
            finally
            {
                TelvarenTrace.IndentLevel--;
            }
            TelvarenTrace.TraceVerbose("</TelvarenObjectGraph.Add>");
        }

        public bool Contains(object obj)
        {
            if (obj != null)
            {
                Type type = obj.GetType();
                TypeInstanceList instanceList;
                if (_dictionary.TryGetValue(type, out instanceList))
                {
                    return instanceList.GetObjectEntry(obj) != null;
                }
            }
            return false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returning without queuing an object already in the graph is what stops cycles and shared
        /// references from being walked twice. Such an object only gets its path replaced when the
        /// new route is shorter.
        /// </summary>
        private void AddNewObject(object obj, List<ObjectEntry> newObjects, string path)
        {
            if (obj == null)
            {
                return;
            }
            Type type = obj.GetType();
            if (!ShouldProcessType(type))
            {
                TelvarenTrace.TraceVerbose("<AddNewObject Type=" + obj.GetType().Name + " Action=NotProcessed/>");
                return;
            }
            else
            {
                TelvarenTrace.TraceVerbose("<AddNewObject Type=" + obj.GetType().Name + " Action=Processed/>");
            }
            TypeInstanceList typeInstances;
            if (_dictionary.TryGetValue(type, out typeInstances))
            {
                ObjectEntry entry = typeInstances.GetObjectEntry(obj);
                if (entry != null)
                {
                    // Already in the graph.
                    // New shorter path?
                    if (entry.Path.Length > path.Length)
                    {
                        entry.Path = path;
                    }
                    return;
                }
            }
            else
            {
                typeInstances = new TypeInstanceList(type);
                _dictionary[type] = typeInstances;
            }
            ObjectEntry newEntry = new ObjectEntry(obj, path);
            typeInstances.Add(newEntry);
            newObjects.Add(newEntry);
            _count++;

            // Is it an array of values that could contain more objects?
            Array objArray = obj as Array;
            // Arrays of reference types also have their elements added, with an indexed path such
            // as "MainForm._items[2]". Arrays of value types count only as the array itself.
            if (objArray != null && ShouldProcessType(type.GetElementType()))
            {
                int i = 0;
                foreach (object item in objArray)
                {
                    AddNewObject(item, newObjects,
                        _trackObjectPaths
                            ? path + "[" + i.ToString() + "]"
                            : "");
                    i++;
                }
            }
        }

        /// <summary>
        /// Rejects value types, pointer types (their names end in "*"), and a few types matched by
        /// name that are excluded from the walk.
        /// </summary>
        private bool ShouldProcessType(Type type)
        {
            if (type.IsValueType)
            {
                return false;
            }
            if (type.ToString().EndsWith("*"))
            {
                return false;
            }
            if (type.Name == "Pointer")
            {
                // Some kind of reflection class.
                return false;
            }
            if (type.Name == "TRACKMOUSEEVENT")
            {
                return false;
            }
            if (type.Name.StartsWith("MemberInfoCache"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gives a rough byte estimate rather than the real heap size. A string counts 8 plus 2 per
        /// character, so "abc" gives 14. An array counts 8 plus 4 per reference slot, or 8 plus the
        /// estimated field size of each value-type element.
        /// </summary>
        public static int SizeOf(object obj)
        {
            if (obj == null)
            {
                return 0;
            }
            Type type = obj.GetType();
            if (type == typeof(string))
            {
                return 8 + ((string)obj).Length * 2;
            }
            else if (type.IsArray)
            {
                Array array = (Array)obj;
                Type elementType = type.GetElementType();
                if (elementType.IsValueType)
                {
                    return 8 + array.Length * SizeOfFields(elementType);
                }
                else
                {
                    return 8 + array.Length * 4;
                }
            }
            else
            {
                return SizeOfFields(type);
            }
        }

        /// <summary>
        /// Adds an estimate for each instance field: 8 for DateTime, Marshal.SizeOf for other plain
        /// value types, and 4 for references, enums, generic structs, and any type that
        /// Marshal.SizeOf rejects. For reference types it then adds the base type's estimate,
        /// ending with 8 for object. For example, a class derived directly from object with one int
        /// field and one reference field gives 4 + 4 + 8 = 16.
        /// </summary>
        public static int SizeOfFields(Type type)
        {
            if (type == typeof(object))
            {
                return 8;
            }
            int result = 0;
            foreach (FieldInfo fInfo in type.GetFields(
                BindingFlags.Public |
                BindingFlags.NonPublic |
                BindingFlags.Instance))
            {
                if (fInfo.FieldType == typeof(DateTime))
                {
                    result += 8;
                }
                else if (fInfo.FieldType.IsValueType
                    && !fInfo.FieldType.IsEnum && !fInfo.FieldType.IsGenericType)
                {
                    try
                    {
                        result += Marshal.SizeOf(fInfo.FieldType);
                    }
                    catch
                    {
                        result += 4;
                    }
                }
                else
                {
                    result += 4;
                }
            }
            if (!type.IsValueType)
            {
                result += SizeOfFields(type.BaseType);
            }
            return result;
        }

        #endregion
    }
}
