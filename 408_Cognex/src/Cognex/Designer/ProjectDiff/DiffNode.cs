/*
 * Holds one immutable entry of a diff tree: its display text, diff state, item type, payload and
 * parent node name, all set once through the constructor because every setter is private.
 */
namespace Cognex.Designer.ProjectDiff {
    public class DiffNode {

        public DiffNode(string text, Cognex.Diff.UI.ReflectionRecord.ReflectionRecordDiffAction state, object diffData, DiffItemType itemType, string diffParentNodeName) {
            this.DisplayText = text;
            this.DiffData = diffData;
            this.DiffState = state;
            this.DiffItemType = itemType;
            this.DiffParentNodeName = diffParentNodeName;
        }

        /// <summary>
        /// Stored as an untyped object, and the constructor does no check on it, so null is
        /// accepted.
        /// </summary>
        public object DiffData {
            get;
            private set;
        }

        public DiffItemType DiffItemType {
            get;
            private set;
        }

        public string DiffParentNodeName
        {
            get;
            private set;
        }


        public Cognex.Diff.UI.ReflectionRecord.ReflectionRecordDiffAction DiffState
        {
            get;
            private set;
        }

        public string DisplayText {
            get;
            private set;
        }

    }
}
