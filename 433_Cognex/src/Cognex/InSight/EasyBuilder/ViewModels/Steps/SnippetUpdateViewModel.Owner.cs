namespace Cognex.InSight.EasyBuilder.ViewModels.Steps
{
    using Cognex.Designer.Utils.Operations;

    /// <summary>
    /// The owner whose snippets are updated, and the progress manager that shows a blocking operation while one is.
    /// </summary>
    public partial class SnippetUpdateViewModel
    {
        private readonly ISnippetOwner _snippetOwner;

        private readonly IOperationProgressManager _progressManager;

        /// <param name="progressManager">null: updates run without a progress operation.</param>
        public SnippetUpdateViewModel(ISnippetOwner snippetOwner, IOperationProgressManager progressManager)
        {
            _snippetOwner = snippetOwner;
            _progressManager = progressManager;
        }
    }
}
