/*
 * Describes the Sharpness tool in the Presence/Absence group for the EasyBuilder tool manager. Its
 * snippet file is chosen from the connected sensor's version each time it is read. IsSupported,
 * AddTool and CreateBackup all go through that property, so all three get the 4.5 file on a sensor
 * at or above 4.5.0.1.0 and the original file below it. Unlike the image filters, IsSupported
 * checks no named function, and AddTool passes no region size or edit flags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{

    /// <summary>Image sharpness tool</summary>
    public class ImageSharpness : MeasureRegion, IEasyBuilderToolMgrConvert
    {
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Instanced by reflection")][SuppressMessage(
            "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Class is always instanced")]
        public ImageSharpness() { }

        public override bool IsSupported
        {
            get { return
                AreAnyGuidsEnabled(Guids) &&
                AreToolsSupported(SolmetorSupportedTools.Generic) &&
                SnippetFileExists(SnippetFile);
            }
        }

        public override string Description
        {
            get { return Resources.EZBuilderView.ImageSharpnessDescription; }
        }

        public override string Instructions
        {
            get { return Resources.EZBuilderView.ImageSharpnessInstructions; }
        }

        public override string Name
        {
            get { return Resources.EZBuilderView.Sharpness; }
        }

        public override string BrowseName
        {
            get { return @"Presence/Absence Tools|Sharpness"; }
        }

        public override string[] Groups
        {
            get { return new string[] { Resources.EZBuilderView.PresenceAbsenceTools }; }
        }

        public override int SortId
        {
            get { return 3800; }
        }

        public override void AddTool()
        {
            // Passes null for both size and edit flags. The tag name is
            // FBVariables.Names.Sharpness with EnglishOnlyTags set, and the localized default name
            // otherwise.
            DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? FBVariables.Names.Sharpness : Resources.EZBuilderView.ImageSharpnessDefaultName,
                         null, null, false);
        }

        protected override IEnumerable<Guid> Guids
        {
            get { yield return EzToolGuids.Presence.Sharpness; }
        }

        protected override EasyBuilderSnippetMgrIndex Index
        {
            get { return EasyBuilderSnippetMgrIndex.ImageSharpness; }
        }

        public override Bitmap GetBitmap(bool large)
        {
            return large ? Cognex.Explorer.IconResources.ezbv_sharp32 : Cognex.Explorer.IconResources.ezbv_sharp16;
        }

        public override Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(true) : Cognex.Explorer.IconResources.ezbv_PAtools_16; 
        }

        private string SnippetFile
        {
            // CompareTo >= 0 picks the 4.5 file for equal or newer versions. A sensor reporting
            // exactly 4.5.0.1.0 gets ImageSharpness4_5.cxd, and one below it gets
            // ImageSharpness.cxd. The choice is recomputed on every read.
            get { return EZSystem.InSight.Sensor.Version.CompareTo(new SolmetorHostVersion(4, 5, 0, 1, 0)) >= 0
                            ? "EasyBuilder\\ImageSharpness4_5.cxd" //new version for 4.5
                            : "EasyBuilder\\ImageSharpness.cxd"; //original version
                       }
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // Reads SnippetFile again, so it names the same file AddTool used as long as the
            // sensor version has not changed.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }

    }
}
