/*
 * Declares the feature extraction snippet manager with its GUID and index, but marks it
 * unsupported.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class FeatureExtractionSnippetMgr : EasyBuilderSystemSnippetMgr<FeatureExtractionSnippet>
    {
        /// <summary>
        /// Enabled defaults to IsSupported, so this makes IsSupported(Guid) false for every GUID,
        /// including the one listed below.
        /// </summary>
        public override bool IsSupported => false;

        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("A23339B4-D76B-477C-9A8D-44A9D75BBE42");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.FeatureExtractionSnippetMgr;
            }
        }
    }
}
