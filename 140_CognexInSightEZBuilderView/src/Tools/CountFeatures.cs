/*
 * Manages a tool that counts pattern matches, building on PatMaxToolMgr and supplying its group,
 * names, instructions and icons for the tool browser. IsSupported, AddTool and CreateBackup all
 * depend on the private SnippetFile property, which picks a snippet path from the sensor's
 * composite support and firmware version. AddTool defines a region from that snippet, and
 * CreateBackup records the same path so a backup matches what would be inserted now. The tool is
 * offered only when its guid is enabled, the CvtPatmax tool is supported and the chosen snippet
 * file exists.
 */
using System;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using iez = Cognex.InSight.Internal.EzToolGuids;
using r = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
using System.ComponentModel;
using Cognex.InSight.Sensor;
using System.Collections.Generic;

namespace Cognex.InSight.EZBuilderView.Tools
{
    public class CountFeatures : PatMaxToolMgr, IEasyBuilderToolMgrConvert
    {
        override public string[] Groups
        {
            get { return new string[] { r.CountingTools }; }
        }

        override public int SortId
        {
            get
            {
                return 7300;
            }
        }

        override protected IEnumerable<Guid> Guids
        {
            get
            {
                yield return iez.Counting.PatMaxPatterns;
            }
        }

        override protected EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.CountFeatures;
            }
        }

        override public string Description
        {
            get
            {
                return r.CountFeaturesDescription;
            }
        }

        override public string Instructions
        {
            get
            {
                // The instruction text follows the same SensorSupportsComposites test that
                // SnippetFile checks first, so the text matches the composite-region snippet when
                // that snippet is used.
                return (SensorSupportsComposites) ? r.CountFeaturesModelRegionInstructions : r.CountFeaturesInstructions;
            }
        }

        override public String Name
        {
            get
            {
                return r.CountPatmaxPatterns;
            }
        }

        override public String BrowseName
        {
            get
            {
                return "Counting Tools|PatMax Patterns";
            }
        }

        override public bool IsSupported
        {
            get
            {
                // All three checks must pass, and they run in order with short-circuiting, so the
                // snippet file is looked up only when the guid and the tool are both available.
                return AreAnyGuidsEnabled(Guids) && AreToolsSupported(new SolmetorSupportedTools[] { SolmetorSupportedTools.CvtPatmax }) && SnippetFileExists(SnippetFile);
            }
        }

        override public bool IsSupportedFamily(EasyBuilderFamily family)
        {
            // Every family except Lite and Altair is accepted.
            return (family != EasyBuilderFamily.Lite && (family != EasyBuilderFamily.Altair));
        }

        override public void AddTool()
        {
            // When EnglishOnlyTags is set, the fixed name "Pattern" replaces the localized default
            // name.
            string name = (EZSystem.EnglishOnlyTags) ? "Pattern" : r.CountPatternsDefaultName;
            DefineRegion(SnippetFile, name);
        }

        override public bool SupportsImageInput
        {
            get { return true; }
        }

        private string SnippetFile
        {
            get
            {
                string snippetFile = "EasyBuilder\\PatMaxPatternCount.cxd";
                // Composite support is checked first and wins regardless of version; after that
                // the newer threshold must be tested before the older one, because any version at
                // or above 4.4.1.1.42 also passes the 4.3.0.1.0 test. For example, a non-composite
                // sensor between those two versions gets the 4_3 file, and one below 4.3.0.1.0
                // keeps the default file.
                if (SensorSupportsComposites)
                    snippetFile = "EasyBuilder\\PatMaxPatternCount4_5.cxd";
                else if (EZSystem.InSight.Sensor.Version.CompareTo(new SolmetorHostVersion(4, 4, 1, 1, 42)) >= 0)
                    snippetFile = "EasyBuilder\\PatMaxPatternCount4_4_1.cxd";
                else if (EZSystem.InSight.Sensor.Version.CompareTo(new SolmetorHostVersion(4, 3, 0, 1, 0)) >= 0)
                    snippetFile = "EasyBuilder\\PatMaxPatternCount4_3.cxd";
                return snippetFile;
            }
        }

        override public System.Drawing.Bitmap GetBitmap(bool large)
        {
            // Only the small icon is overridden here; the large one comes from the base class.
            return large ? base.GetBitmap(large) : global::Cognex.Explorer.IconResources.ezbv_cntPatMax_16;
        }

        override public System.Drawing.Bitmap GetGroupBitmap(bool large)
        {
            return large ? base.GetGroupBitmap(large) : global::Cognex.Explorer.IconResources.ezbv_count_16;
        }

        public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
        {
            // SnippetFile is evaluated when the backup is created, so the backup refers to the
            // snippet that suits the sensor at that moment.
            return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
        }
    }

}
