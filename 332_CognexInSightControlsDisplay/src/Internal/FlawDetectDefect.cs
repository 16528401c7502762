namespace Cognex.InSight.Controls.Display.Internal
{
    // This class represents a single defect:
    // type, size, contrast, region-of-interest
    // The index allows us to keep up (in case the defect
    // list is modified (sorted, partially ignored)).
    internal class FlawDetectDefect
    {
        // Counting from 0 to...
        // when defect list is sorted, the displayed
        // index doesn't represent the item index.
        public FlawDetectDefect(int index)
        {
            Index = index;
        }

        // the native (0-based) index of this defect
        public int Index { get; private set; }

        // the defect type
        public FlawDetectDefectType Type { get; set; }

        // the defect size (sum of all pixels)
        public long Size { get; set; }

        // the defect's maximum contrast
        public int Contrast { get; set; }

        // the defect's roi
        public long Row { get; set; }
        public long Column { get; set; }

        // the defect's bounding box
        public long Width { get; set; }
        public long Height { get; set; }
    }
}
