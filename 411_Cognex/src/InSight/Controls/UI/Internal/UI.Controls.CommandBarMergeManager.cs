/*
 * Moves command bar items from a source strip into a target strip and later puts them back,
 * keeping its bookkeeping in static state shared by every caller. Merge moves each source item
 * according to the type and index in CommandBarMergeValues and records each move in history. It
 * parks any target item displaced by a Replace in a private temporary strip. Unmerge uses that
 * history to return moved items to the values' strip, restores the parked items into the target,
 * disposes the temporary strip and clears history. The shared state holds one merge at a time, and
 * item visibility is remembered by string Tag between calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Internal
{
    public static class CommandBarMergeManager
    {
        /// <summary>
        /// Records each Add, Insert and displacement with its indices so Unmerge can find every
        /// moved item; cleared at the end of Unmerge.
        /// </summary>
        private static readonly CommandBarMergeHistory history = new CommandBarMergeHistory();
        /// <summary>
        /// Visibility per string Tag, written by Unmerge for every tagged target item and read by
        /// Merge and by the restore step of Unmerge.
        /// </summary>
        private static readonly Dictionary<string, bool> visibleCollection = new Dictionary<string, bool>();
        /// <summary>
        /// Holds target items displaced by Replace until Unmerge returns them; null before the
        /// first Merge and after each Unmerge.
        /// </summary>
        private static CommandBarStripElement tempStrip;

        public static void Merge(CommandBar bar, CommandBarStripElement source, CommandBarStripElement target, CommandBarMergeValues data)
        {
            // Telerik bug where an item lingers in overflow and doesn't exist in Children.
            RadCommandBarBaseItem[] temp = target.GetItems().ToArray();
            // GetItems can report more items than Items holds; only then are overflowed items
            // detached from their parent and added back to Items, skipping ones already present.
            if (target.Items.Count < temp.Length)
            {
                foreach (RadCommandBarBaseItem t in temp)
                {
                    if (t.IsOverflowed(target))
                    {
                        t.Parent.Children.Remove(t);
                        // Sometimes they're the same object.
                        if (!target.Items.Any(i => i == t)) { target.Items.Add(t); }
                    }
                }
            }

            int sourceIndex = -1;
            int targetIndex = -1;
            tempStrip = new CommandBarStripElement();
            // Copied first because the loop removes items from source.Items while walking them.
            RadCommandBarBaseItem[] snapshot = source.GetItems().ToArray();
            for (int i = 0; i < snapshot.Length; i++)
            {
                var item = snapshot[i];

                // Items not registered in data default to Add, so an empty CommandBarMergeValues
                // moves every source item to the end of the target.
                var mergeType = data.GetMergeType(item);
                // Telerik bug, make sure item visibilities are retained.
                string key = item.Tag as string;
                // Visibility saved by an earlier Unmerge is reapplied before the item moves; items
                // without a string Tag keep their current visibility.
                if (key != null && visibleCollection.TryGetValue(key, out bool v))
                {
                    item.SetVisible(v);
                }

                switch (mergeType)
                {
                    case CommandBarMergeType.Add:
                        targetIndex = target.Items.Add(item);
                        source.Items.Remove(item);
                        history.Added(item, targetIndex, i);
                        break;

                    case CommandBarMergeType.Replace:
                        sourceIndex = data.GetMergeIndex(item);
                        // Only an index inside the target's current range is used; with the
                        // default -1, or an index at or past the count, the item stays in the
                        // source. For example, index 2 in a five-item target parks the item at 2
                        // in tempStrip, then inserts the new item at 2.
                        if (-1 < sourceIndex && sourceIndex < target.Items.Count)
                        {
                            var push = target.Items[sourceIndex];
                            targetIndex = tempStrip.Items.Add(push);
                            RemoveItem(target, push);
                            history.Temporary(push, targetIndex, sourceIndex);

                            target.Items.Insert(sourceIndex, item);
                            source.Items.Remove(item);
                            history.Inserted(item, sourceIndex, i);
                        }

                        break;
                }
            }

            // Any string Tag shared by more than one target item stops in the debugger; without an
            // attached debugger this does nothing.
            var duplicateGroups = target.Items.Where(i => i.Tag is string).GroupBy(i => (string)i.Tag);
            foreach (var group in duplicateGroups)
            {
                if (group.Count() > 1 && Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }

        /// <summary>
        /// Also removes the item from an overflow panel's children when that panel is its parent,
        /// so it does not linger in the overflow.
        /// </summary>
        private static void RemoveItem(CommandBarStripElement strip, RadCommandBarBaseItem item)
        {
            strip.Items.Remove(item);
            if (item.Parent is RadCommandBarOverflowPanel panel) panel.Children.Remove(item);
        }

        /// <summary>
        /// data.Strip decides where moved items go: a live strip takes them back, while a null or
        /// disposed strip, as after data.Dispose(), gets them disposed.
        /// </summary>
        public static void Unmerge(CommandBarStripElement target, CommandBarMergeValues data)
        {
            var reinsert = new Dictionary<int, RadCommandBarBaseItem>();
            int index;
            int srcIndex;
            int tgtIndex;
            ActionType type;

            var actionTakenResults = target.GetItems().ToArray(); // Ensure we have a new list that's separate from the collection
            // Items marked Added or Inserted leave the target, keyed by their recorded index;
            // displaced items sit in tempStrip and are handled later.
            foreach (RadCommandBarBaseItem item in actionTakenResults)
            {
                if (history.Fetch(item, out type, out srcIndex, out tgtIndex))
                {
                    if (type == ActionType.Added || type == ActionType.Inserted)
                    {
                        RemoveItem(target, item);
                        reinsert[tgtIndex] = item;
                    }
                }

                // Every tagged item still in the target, merged or not, has its current visibility
                // stored for the next Merge.
                if (item.Tag != null)
                {
                    if (visibleCollection.TryGetValue((string)item.Tag, out bool value))
                    {
                        visibleCollection[(string)item.Tag] = item.GetVisible();
                    }
                    else
                    {
                        visibleCollection.Add((string)item.Tag, item.GetVisible());
                    }
                }
            }

            var source = data.Strip;
            if (source != null && !source.IsDisposed)
            {
                // Ascending order keeps earlier inserts from shifting later ones: indices 1 and 3
                // into a two-item strip insert at 1, leaving three items, then append at position
                // 3.
                foreach (var kvp in reinsert.OrderBy(k => k.Key))
                {
                    RadCommandBarBaseItem item = kvp.Value;
                    index = kvp.Key;
                    if (index < source.Items.Count)
                    {
                        source.Items.Insert(index, item);
                    }
                    else
                    {
                        source.Items.Add(item);
                    }
                }
            }
            else
            {
                // With no live strip the items are disposed, and any exception from disposing is
                // swallowed so the rest are still handled.
                foreach (var kvp in reinsert)
                {
                    try
                    {
                        RadCommandBarBaseItem item = kvp.Value;
                        item.Dispose();
                    }
                    catch { }
                }
            }
            reinsert.Clear();

            // A null tempStrip, as when Unmerge runs without a Merge before it, gives nothing to
            // restore.
            actionTakenResults = tempStrip?.GetItems().ToArray() ?? Array.Empty<RadCommandBarBaseItem>(); // Ensure we have a new list that's separate from the collection
            foreach (var item in actionTakenResults)
            {
                if (history.Fetch(item, out type, out srcIndex, out tgtIndex))
                {
                    if (type == ActionType.Temporary) reinsert[tgtIndex] = item;
                }
            }

            // Displaced items go back in ascending index order with the same append fallback,
            // returning to their old slots when the target's length allows.
            foreach (var kvp in reinsert.OrderBy(k => k.Key))
            {
                var item = kvp.Value;
                index = kvp.Key;
                if (index < target.Items.Count)
                {
                    target.Items.Insert(index, item);
                }
                else
                {
                    target.Items.Add(item);
                }
                // It's also possible to have a null tag.
                if (item.Tag != null)
                {
                    // Only a displaced item whose visibility was recorded earlier has it reapplied.
                    if (visibleCollection.TryGetValue((string)item.Tag, out bool visible)) item.SetVisible(visible);
                }
            }
            reinsert.Clear();

            // Disposed only after its items are back in the target.
            if (tempStrip != null)
            {
                tempStrip.Dispose();
                tempStrip = null;
            }

            history.Clear();
        }
    }

    /// <summary>
    /// Per-item merge instructions for one source strip, matched by item reference; unregistered
    /// items report Add with index -1.
    /// </summary>
    public sealed class CommandBarMergeValues : IDisposable
    {
        private class CommandBarItemMergeValue
        {
            public CommandBarMergeType Type { get; set; }

            public int Index { get; set; }

            public RadCommandBarBaseItem Item { get; set; }
        }

        public CommandBarStripElement Strip { get; private set; }

        private readonly List<CommandBarItemMergeValue> mValues = new List<CommandBarItemMergeValue>();

        public CommandBarMergeValues(CommandBarStripElement strip)
        {
            Strip = strip;
        }

        private CommandBarItemMergeValue Find(RadItem item)
        {
            return mValues.SingleOrDefault(k => k.Item == item);
        }

        /// <summary>
        /// Adding an item again overwrites its type and index rather than creating a second entry,
        /// which keeps the SingleOrDefault lookup in Find valid.
        /// </summary>
        public void Add(RadCommandBarBaseItem item, CommandBarMergeType type, int index = -1)
        {
            var val = Find(item);
            if (val == null)
            {
                val = new CommandBarItemMergeValue
                {
                    Index = index,
                    Item = item,
                    Type = type,
                };
                mValues.Add(val);
            }
            val.Type = type;
            val.Index = index;
        }

        public bool Remove(RadCommandBarBaseItem item)
        {
            var rCount = mValues.RemoveAll(k => k.Item == item);
            return rCount > 0;
        }

        public CommandBarMergeType GetMergeType(RadCommandBarBaseItem item)
        {
            var val = Find(item);
            return val == null ? CommandBarMergeType.Add : val.Type;
        }

        public int GetMergeIndex(RadCommandBarBaseItem item)
        {
            var val = Find(item);
            return val == null ? -1 : val.Index;
        }

        public void Dispose()
        {
            mValues.Clear();
            Strip = null;
        }
    }
}
