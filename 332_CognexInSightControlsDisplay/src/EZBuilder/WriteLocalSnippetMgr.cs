using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{

    /// <summary>
    /// Provides services for a Write Local snippet manager.
    /// </summary>
    /// <summary>
    /// The <see cref="Cognex.InSight.Controls.Display.EZBuilder.WriteLocalSnippetMgr"/> class
    /// is a <see cref="Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSystemSnippetMgr`1"/> subclass
    /// for the write local snippet.
    /// </summary>
    public class WriteLocalSnippetMgr :
        EasyBuilderSystemSnippetMgr<WriteLocalSnippet>
    {
        #region Protected methods

        /// <summary>
        /// Gets the collection of snippet IDs for this snippet manager.
        /// </summary>
        protected override IEnumerable<System.Guid> Guids
        {
            get
            {
                // Must equal the ID in the WriteLocal template so snippets of that kind are found
                // and wrapped by this manager.
                yield return new System.Guid("EE977816-F066-400C-930E-94A88A96EF90");
            }
        }

        /// <summary>
        /// Gets the index of this snippet object used to access the object in the
        /// <see cref="Cognex.InSight.EasyBuilderSnippetMgrIndex"/> collection.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.WriteLocalSnippetMgr; } }

        #endregion
    }

}
