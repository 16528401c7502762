using System;
using System.Collections.Generic;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Provides services for the acquisition snippet manager.
    /// </summary>
    public class AcquisitionSnippetMgr : EasyBuilderSystemSnippetMgr<AcquisitionSnippet>
    {
        #region Protected methods

        /// <summary>
        /// Gets the collection of snippet IDs for this snippet manager.
        /// </summary>
        protected override IEnumerable<System.Guid> Guids
        {
            get
            {
                // This ID must match the acquisition template so the manager recognises it in the
                // spreadsheet.
                yield return new System.Guid("1AFA66DB-C0B2-4CE2-A86F-8A1821199499");
            }
        }

        /// <summary>
        /// Gets the index of this snippet object used to access the object in the
        /// <see cref="Cognex.InSight.EasyBuilderSnippetMgrIndex"/> collection.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.AcquisitionSnippetMgr; } }

        #endregion
    }
}
