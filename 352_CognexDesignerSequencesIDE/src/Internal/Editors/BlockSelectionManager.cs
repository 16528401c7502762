using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors
{
    /// <summary>
    /// The blocks selected in the sequence editors and the editor that is active (no part holds it;
    /// written for its callers: the editors' view models add and clear what their canvas selects,
    /// and the edit actions copy, cut, paste and delete what it holds in the active editor).
    /// </summary>
    internal static class BlockSelectionManager
    {
        private static readonly List<IBlock> selectedBlocks = new List<IBlock>();

        /// <summary>The sequence editor that was activated last.</summary>
        public static global::Cognex.Designer.Sequences.IDE.Internal.Controls.SequenceEditor CurrentEditor { get; private set; }

        /// <summary>The selected blocks, a copy taken when read, so callers may change the selection while they walk it.</summary>
        public static IEnumerable<IBlock> Multiple
        {
            get { return selectedBlocks.ToArray(); }
        }

        /// <summary>The block selected first, or null when nothing is selected.</summary>
        public static IBlock Single
        {
            get { return selectedBlocks.FirstOrDefault(); }
        }

        public static void SelectEditor(global::Cognex.Designer.Sequences.IDE.Internal.Controls.SequenceEditor sequenceEditor)
        {
            CurrentEditor = sequenceEditor;
        }

        public static void AddToSelection(IEnumerable<IBlock> blocks)
        {
            selectedBlocks.AddRange(blocks);
        }

        public static void RemoveFromSelection(IEnumerable<IBlock> blocks)
        {
            foreach (var block in blocks.ToArray())
            {
                selectedBlocks.Remove(block);
            }
        }

        public static void ClearSelection()
        {
            selectedBlocks.Clear();
        }

        /// <summary>Takes the blocks of <paramref name="sequence"/> out of the selection and keeps those of other sequences.</summary>
        public static void ClearSelection(Sequence sequence)
        {
            selectedBlocks.RemoveAll(block => ReferenceEquals(block.Parent, sequence));
        }
    }
}
