/*
 * Holds string constants whose values are identical to their own identifiers, so callers refer to
 * each key by a compile-checked name instead of a repeated literal. The class has no behaviour of
 * its own. A new key needs a constant here whose string matches its name. Renaming a constant
 * without changing its string keeps the old key text, so any lookup by that text still works.
 */
namespace Cognex.VisionPro.ResultsAnalysis.Controls.Resources
{
    public class CogResourceKeys
    {
		public const string RkHelpFile = "RkHelpFile";
        public const string RkBrowsigatorCogResultsAnalysisEdit = "RkBrowsigatorCogResultsAnalysisEdit";
        public const string Rkname_CommitData = "Rkname_CommitData";
        public const string Rkarg0_CommitData = "Rkarg0_CommitData";
        public const string Rkops_CommitData = "Rkops_CommitData";
        public const string Rkarg1_CommitData = "Rkarg1_CommitData";
        public const string RkFillExpressionGridVectorValue = "RkFillExpressionGridVectorValue";
        public const string Rk5 = "Rk5";
        public const string RktbbAddExpression = "RktbbAddExpression";
        public const string RktbbAddInput = "RktbbAddInput";
        public const string RktbbAddVectorInput = "RktbbAddVectorInput";
        public const string RktbbDelete = "RktbbDelete";
        public const string RktbbMoveUp = "RktbbMoveUp";
        public const string RktbbMoveDown = "RktbbMoveDown";
        public const string RktabResults = "RktabResults";
        public const string RkrenameExpression1 = "RkrenameExpression1";
        public const string RkrenameExpression2 = "RkrenameExpression2";
        public const string Rkdgbc_BoolValueChanged = "Rkdgbc_BoolValueChanged";
        public const string RkCantRemoveOutputRow = "RkCantRemoveOutputRow";
    }
}
