/*
 * Wraps one classify image item with an assigned class name and a collection of per-class scores,
 * and derives display values from those scores. The scores are sorted by descending score again on
 * each access. The top class, its score and the multi-line text all come from that same ordering.
 * A null score collection yields 0.0 and empty strings instead of throwing.
 */
using MivaNix;
using MivaNix.MiroDor;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.VisionProUI.MiroDor.Classify.Controls.Controls.ViewModel
{
    public class LabeledImage
    {
        public IImage Image
        {
            get
            {
                return ImageItem.Image;
            }
        }
        public ClassifyImageItem ImageItem { get; }
        public string ClassName { get; }
        public LabeledImage(ClassifyImageItem item, string className, ClassifyClassResultCollection scores)
        {
            ImageItem = item;
            ClassName = className;
            Scores = scores;
        }
        /// <summary>
        /// Finds the score entry whose class equals ClassName and returns 0.0 when Scores is null
        /// or nothing matches, e.g. ClassName "B" with scores {A: 0.9} gives 0.0.
        /// </summary>
        public double ClassScore => Scores?.FirstOrDefault(score => score.Class == ClassName)?.Score ?? 0.0;
        /// <summary>
        /// Null when Scores is null; otherwise a lazy descending sort that runs again each time a
        /// caller enumerates it.
        /// </summary>
        private IEnumerable<ClassifyClassResult> OrderedScores
        {
            get
            {
                ClassifyClassResultCollection classResultCollection = Scores;
                if (classResultCollection == null)
                {
                    return (IEnumerable<ClassifyClassResult>)null;
                }
                return classResultCollection.OrderByDescending(score => score.Score);
            }
        }

        public ClassifyClassResultCollection Scores { get;  }
        public string HighestScoreClass=> OrderedScores?.FirstOrDefault()?.Class ?? string.Empty;
        public double HighestScore
        {
            get
            {
                if (OrderedScores == null || !OrderedScores.Any())
                {
                    return 0.0;
                }
                return OrderedScores.First().Score;
            }
        }
        public string HighestScoreText
        {
            get
            {
                if (OrderedScores == null || !OrderedScores.Any())
                {
                    return string.Empty;
                }
                // P0 multiplies by 100 and rounds to a whole percent, e.g. class "Good" with score
                // 0.876 becomes "Good: 88%" under en-US formatting.
                return string.Format("{0}: {1:P0}", HighestScoreClass, HighestScore);
            }
        }
        public string AllScoresText
        {
            get
            {
                if (!(Scores != null) || Scores.Count <= 0)
                {
                    return string.Empty;
                }
                // One line per class, highest first, e.g. {A: 0.2, B: 0.7} gives "B: 70%" then "A:
                // 20%" on the next line.
                return string.Join(System.Environment.NewLine, OrderedScores.Select(score => string.Format("{0}: {1:P0}", score.Class, score.Score)));
            }
        }
    }
}
