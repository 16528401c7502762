using System;
using System.Collections;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Manages the 'Tool Property References' snippet so that the references does not
    /// generate a syntax error.
    /// </summary>
    public class ToolPropertyReferencesSnippetMgr : EasyBuilderSystemSnippetMgr<ToolPropertyReferencesSnippet>
    {
        /// <summary>
        /// Slot that identifies this manager among the EasyBuilder system snippet managers.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ToolPropertyReferencesSnippetMgr; }
        }
        protected override IEnumerable<Guid> Guids
        {
            // Fixed identifier of the references snippet; changing it stops existing jobs from
            // being recognised.
            get { yield return new Guid("704669E8-731E-451E-B2AF-62ABCA81E5D7"); }
        }
    }
}
