/*
 * Presents one per-class classification result as a display row. ClassName and ClassScore both
 * read from the wrapped ClassResult, so they reflect whichever result object is assigned.
 * ResultsTabViewModel creates one instance for each class result every time its result changes.
 */
using MivaNix.MiroDor;

namespace Cognex.VisionProUI.MiroDor.Classify.Controls.Controls.ViewModel
{

    public class ResultItemViewModel : ClassifyViewModel
    {
        private string _className;
        private double _classScore;

        public ResultItemViewModel(ClassifyClassResult classResult)
        {
            ClassResult = classResult;
        }
        public ClassifyClassResult ClassResult { get; set; }
        public string ClassName
        {
            get
            {
                return ClassResult.Class;
            }
            set
            {
                SetBackingField(ref _className, value, "ClassName");
            }
        }
        public double ClassScore
        {
            get
            {
                return ClassResult.Score;
            }
            set
            {
                SetBackingField(ref _classScore, value, "ClassScore");
            }
        }
    }
}
