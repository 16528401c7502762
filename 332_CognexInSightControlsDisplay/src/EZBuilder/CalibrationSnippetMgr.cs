/*
 * Links calibration snippets to the EasyBuilder framework: the generic base builds each snippet
 * through reflection, and this manager supplies only the single GUID it accepts and its index.
 */
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class CalibrationSnippetMgr : EasyBuilderSystemSnippetMgr<CalibrationSnippet>
    {
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return new Guid("912020B4-0DEF-416F-A458-9E5744899E47");
            }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.CalibrationSnippetMgr;
            }
        }
    }
}
