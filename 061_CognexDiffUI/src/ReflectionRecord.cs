using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Cognex.Diff.UI
{
    /// <summary>
    /// A record of the diff library's tree of an object's properties (no part held it; written from the project diff's
    /// builders, part 408): a record holds one value under its name, and its nodes hold the value's public properties
    /// (or a collection's items, named by index), read by reflection. <see cref="Diff"/> compares two such trees.
    /// </summary>
    public class ReflectionRecord
    {
        /// <summary>How deep the tree reads properties below the root.</summary>
        private const int MaxDepth = 8;

        /// <summary>How a property differs between the two records compared.</summary>
        public enum ReflectionRecordDiffAction
        {
            NoChange,
            ValueChanged,
            Equal,
            ClassChanged,
            Unequal,
            DiffNone,
            ItemChanged,
            ItemRemoved,
            ItemAdded,
        }

        private readonly object value;
        private readonly string valueText;

        public ReflectionRecord(string name, object value, bool compared, ReflectionRecord parent, bool isBase)
            : this(name, value, compared, parent, isBase, null)
        {
        }

        /// <summary>
        /// Reads the tree of <paramref name="value"/>. A record that is not <paramref name="compared"/> stands alone (its
        /// object is only on one side): the whole tree is removed on the base side and added on the other.
        /// <paramref name="ancestors"/> holds the objects above this record, so that a cycle ends the tree.
        /// </summary>
        public ReflectionRecord(string name, object value, bool compared, ReflectionRecord parent, bool isBase, ICollection<object> ancestors)
        {
            this.Name = name;
            this.value = value;
            this.Parent = parent;
            this.Nodes = new List<ReflectionRecord>();
            this.DiffAction = compared || value == null
                ? ReflectionRecordDiffAction.NoChange
                : (isBase ? ReflectionRecordDiffAction.ItemRemoved : ReflectionRecordDiffAction.ItemAdded);
            this.valueText = value == null ? "null" : IsLeaf(value.GetType()) ? Convert.ToString(value, CultureInfo.InvariantCulture) : value.GetType().ToString();
            this.Text = name + " = " + this.valueText;
            if (value == null || IsLeaf(value.GetType()))
            {
                return;
            }
            List<object> path = ancestors == null ? new List<object>() : new List<object>(ancestors);
            if (path.Count >= MaxDepth || path.Any(a => ReferenceEquals(a, value)))
            {
                return;
            }
            path.Add(value);
            foreach (KeyValuePair<string, object> child in ReadChildren(value))
            {
                this.Nodes.Add(new ReflectionRecord(child.Key, child.Value, compared, this, isBase, path));
            }
        }

        /// <summary>The record's background in the tree view: a brush (<see cref="DiffColor"/>'s), kept untyped so that the tree is read and compared without the window libraries.</summary>
        public object BackColor { get; set; }

        /// <summary>True once <see cref="Diff"/> found a difference in a record below this one.</summary>
        public bool ChangeBelow { get; private set; }

        public ReflectionRecordDiffAction DiffAction { get; set; }

        public string Name { get; }

        public List<ReflectionRecord> Nodes { get; }

        public ReflectionRecord Parent { get; }

        public string Text { get; set; }

        /// <summary>
        /// Compares two trees: nodes are paired by name; a leaf is <c>Equal</c> or <c>ValueChanged</c>, values of
        /// different types are <c>ClassChanged</c>, a node found on one side only is <c>ItemRemoved</c> (base) or
        /// <c>ItemAdded</c> (other side) with its whole subtree, and a node with a difference below it is <c>Unequal</c>
        /// and <see cref="ChangeBelow"/>.
        /// </summary>
        public static void Diff(ReflectionRecord lhs, ReflectionRecord rhs)
        {
            Type lhsType = lhs.value?.GetType();
            Type rhsType = rhs.value?.GetType();
            if (lhsType != rhsType)
            {
                SetBoth(lhs, rhs, ReflectionRecordDiffAction.ClassChanged);
                return;
            }
            if (lhs.Nodes.Count == 0 && rhs.Nodes.Count == 0)
            {
                SetBoth(lhs, rhs, lhs.valueText == rhs.valueText ? ReflectionRecordDiffAction.Equal : ReflectionRecordDiffAction.ValueChanged);
                return;
            }
            bool changed = false;
            foreach (ReflectionRecord left in lhs.Nodes)
            {
                ReflectionRecord right = rhs.Nodes.FirstOrDefault(n => n.Name == left.Name);
                if (right == null)
                {
                    SetTree(left, ReflectionRecordDiffAction.ItemRemoved);
                    changed = true;
                    continue;
                }
                Diff(left, right);
                changed |= left.DiffAction != ReflectionRecordDiffAction.Equal || left.ChangeBelow;
            }
            foreach (ReflectionRecord right in rhs.Nodes.Where(r => lhs.Nodes.All(l => l.Name != r.Name)))
            {
                SetTree(right, ReflectionRecordDiffAction.ItemAdded);
                changed = true;
            }
            lhs.ChangeBelow = rhs.ChangeBelow = changed;
            SetBoth(lhs, rhs, changed ? ReflectionRecordDiffAction.Unequal : ReflectionRecordDiffAction.Equal);
        }

        private static void SetBoth(ReflectionRecord lhs, ReflectionRecord rhs, ReflectionRecordDiffAction action)
        {
            lhs.DiffAction = action;
            rhs.DiffAction = action;
        }

        private static void SetTree(ReflectionRecord record, ReflectionRecordDiffAction action)
        {
            record.DiffAction = action;
            foreach (ReflectionRecord node in record.Nodes)
            {
                SetTree(node, action);
            }
        }

        private static bool IsLeaf(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(TimeSpan) || type == typeof(Guid) || typeof(Type).IsAssignableFrom(type) || typeof(Delegate).IsAssignableFrom(type);
        }

        /// <summary>A collection's items by index, else the public readable properties by name (a getter that throws gives its message).</summary>
        private static IEnumerable<KeyValuePair<string, object>> ReadChildren(object value)
        {
            if (value is IEnumerable items)
            {
                int index = 0;
                foreach (object item in items)
                {
                    yield return new KeyValuePair<string, object>("[" + index++ + "]", item);
                }
                yield break;
            }
            foreach (PropertyInfo property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).OrderBy(p => p.Name, StringComparer.Ordinal))
            {
                object child;
                try
                {
                    child = property.GetValue(value, null);
                }
                catch (Exception ex)
                {
                    child = (ex.InnerException ?? ex).Message;
                }
                yield return new KeyValuePair<string, object>(property.Name, child);
            }
        }
    }
}
