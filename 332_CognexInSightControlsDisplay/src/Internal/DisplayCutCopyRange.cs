/*
 * Holds the cell range picked for cut or copy and whether it was a cut. Select and Deselect
 * replace both values and always raise OnChanged, even when nothing changes; Deselect resets to
 * Empty and false.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal sealed class DisplayCutCopyRange : DynamicValue
    {
        private bool mIsCut;
        private SolmetorCellRange mRange = SolmetorCellRange.Empty;

        public DisplayCutCopyRange()
        {
        }

        public void Select(SolmetorCellRange range, bool isCut)
        {
            mRange = range;
            mIsCut = isCut;
            OnChanged();
        }

        public void Deselect()
        {
            mRange = SolmetorCellRange.Empty;
            mIsCut = false;
            OnChanged();
        }

        public SolmetorCellRange Range
        {
            get { return mRange; }
        }

        public bool IsCut
        {
            get { return mIsCut; }
        }
    }
}
