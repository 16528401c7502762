/*
 * Supplies the base snippet manager with one fixed GUID and the WriteFtpSnippetMgr index for
 * WriteFtpSnippet.
 */
using Cognex.Explorer.Diagnostics;
using System;
using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class WriteFtpSnippetMgr : EasyBuilderSystemSnippetMgr<WriteFtpSnippet>
    {
        protected override IEnumerable<Guid> Guids
        {
            // A new Guid is parsed from the same string on each enumeration, so every read yields
            // the same single value.
            get { yield return new Guid("F2496973-59C5-4B88-9889-B394D8BBA174"); }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.WriteFtpSnippetMgr; }
        }
    }
}
