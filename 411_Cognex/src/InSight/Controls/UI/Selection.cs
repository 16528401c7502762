/*
 * A mutable value pair holding a selection's start index and length. IsDefault is true only when
 * both are zero, which is also the state of default(Selection) and of a selection created with new
 * Selection(0, 0).
 */
namespace Cognex.InSight.Controls.UI
{
    public struct Selection
    {
        #region Fields

        private int mStart;
        private int mLength;

        #endregion

        #region ctor

        public Selection(int selectionStart, int selectionLength)
        {
            mStart = selectionStart;
            mLength = selectionLength;
        }

        #endregion

        #region Properties

        public int Start
        {
            get => mStart;
            set => mStart = value;
        }

        public int Length
        {
            get => mLength;
            set => mLength = value;
        }

        public bool IsDefault => Start == 0 && Length == 0;

        #endregion
    }
}
