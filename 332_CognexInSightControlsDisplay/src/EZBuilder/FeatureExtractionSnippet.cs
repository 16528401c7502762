namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// The snippet of a job's feature extraction cells, which <see cref="FeatureExtractionSnippetMgr"/> builds over
    /// the range the job marks with its guid (the manager is switched off, so no job builds one now).
    /// </summary>
    public class FeatureExtractionSnippet : EasyBuilderSnippet
    {
        public FeatureExtractionSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange)
            : base(ezSystem, cellRange)
        {
        }
    }
}
