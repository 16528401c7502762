using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Provides services for a Write Image Local snippet manager.
    /// </summary>
    /// <summary>
    /// The <see cref="Cognex.InSight.Controls.Display.EZBuilder.WriteImageLocalSnippetMgr"/> class
    /// is a <see cref="Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSystemSnippetMgr`1"/> subclass
    /// for the write image local snippet.
    /// </summary>
    public class WriteImageLocalSnippetMgr : EasyBuilderSystemSnippetMgr<WriteImageLocalSnippet>
    {
        #region Protected methods

        /// <summary>
        /// Gets the collection of snippet IDs for this snippet manager.
        /// </summary>
        protected override IEnumerable<System.Guid> Guids
        {
            get
            {
                // This ID identifies the WriteImageLocal template; it must match the one stored in
                // the template file, or the manager will not recognise inserted snippets.
                yield return new System.Guid("5428BEA2-C7A3-4944-A274-503C884CF7BA");
            }
        }

        /// <summary>
        /// Gets the index of this snippet object used to access the object in the
        /// <see cref="Cognex.InSight.EasyBuilderSnippetMgrIndex"/> collection.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.WriteImageLocalSnippetMgr; } }

        #endregion
    }
}
