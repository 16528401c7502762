/*
 * Plain mutable holder pairing an integer score with a highlighted flag; each property reads and
 * writes its backing field without checks.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    public class OmniFontTrainConfusionMatrixData
    {
        private int mScore;
        public int Score
        {
            get { return mScore; }
            set { mScore = value; }
        }

        private bool mHighlighted;
        public bool Highlighted
        {
            get { return mHighlighted; }
            set { mHighlighted = value; }
        }
    }
}
