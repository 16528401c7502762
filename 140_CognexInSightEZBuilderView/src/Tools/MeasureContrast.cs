/*
 * Describes the contrast presence/absence tool to EasyBuilder with its names, icons, instructions,
 * tag lists and snippet file. It mirrors the brightness tool except for its GUID, resources, sort
 * position and snippet names. UseBackwardsCompatibleSnippet selects the snippet path that the
 * support check, AddTool and CreateBackup all read, and the instructions text follows the same
 * flag.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{
	public class MeasureContrast : CompositeRegionToolMgrWithBackCompat, IEasyBuilderToolMgrConvert
	{
		private static readonly string[] sOpcTagList = new string[]
		{
		  "Tag:Composite_Region", 
		  "Tag:Invert", 
		  "Tag:Maximum",
		  "Tag:Minimum",
		};

		private static readonly string[] sEasyViewTagList = new[]
		{
		  "Tag:Composite_Region", 
		  "Tag:Contrast",
		  "Tag:Invert",
		  "Tag:Maximum",
		  "Tag:Minimum",
		};

		/// <summary>
		/// All three conditions must hold: a GUID is enabled, presence/absence tools are supported,
		/// and the currently chosen snippet file exists.
		/// </summary>
		public override bool IsSupported => AreAnyGuidsEnabled(Guids) && AreToolsSupported(SolmetorSupportedTools.PresenceAbsence) && SnippetFileExists(SnippetFile);

		public override bool IsSupportedFamily(EasyBuilderFamily family) => family != EasyBuilderFamily.CVC;

		public override string Description => Resources.EZBuilderView.MeasureContrastDescription;

		/// <summary>
		/// The model-region instructions are shown whenever the backwards-compatible snippet is not
		/// in use.
		/// </summary>
		public override string Instructions => UseBackwardsCompatibleSnippet ? Resources.EZBuilderView.MeasureContrastInstructions : Resources.EZBuilderView.MeasureContrastModelRegionInstructions;

		/// <summary>
		/// 3100 differs from the brightness tool's 3000, which keeps the two in a fixed relative
		/// order.
		/// </summary>
		public override int SortId => 3100;

		public override bool  HasLiteUI => true;

		/// <summary>
		/// The OPC tags are appended to the base list and lack Tag:Contrast, which only the
		/// EasyView list carries.
		/// </summary>
		public override System.Collections.Generic.IEnumerable<string> GetOpcTagList() => base.GetOpcTagList().Concat(sOpcTagList);

		public override System.Collections.Generic.IEnumerable<string> GetEasyViewTagList() => base.GetEasyViewTagList().Concat(sEasyViewTagList);

		protected override IEnumerable<System.Guid> Guids
		{
			get
			{
				yield return EzToolGuids.Presence.Contrast;
			}
		}

		protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.MeasureContrast;

		public override string Name => Resources.EZBuilderView.Contrast;

		public override string BrowseName => "Presence/Absence Tools|Contrast";

		public override void AddTool()
		{
			// The literal "Contrast" is used as the default name when tags must be English;
			// otherwise the localized name is used.
			DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "Contrast" : Resources.EZBuilderView.ContrastDefaultName);
		}

		public override string[] Groups => new[] { Resources.EZBuilderView.PresenceAbsenceTools };

		public override Bitmap GetBitmap(bool large)
		{
			// A small request returns this tool's own icon, and a large one defers to the base.
			return !large ? IconResources.ezbv_PACntrst_16 : base.GetBitmap(true);
		}

		public override Bitmap GetGroupBitmap(bool large)
		{
			return !large ? IconResources.ezbv_PAtools_16 : base.GetGroupBitmap(true);
		}

		private string SnippetFile => UseBackwardsCompatibleSnippet ?
				@"EasyBuilder\MeasureContrast.cxd" :
				@"EasyBuilder\MeasureContrast4_5.cxd";

		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			// SnippetFile is evaluated here, so the backup records whichever path the flag selects
			// at creation time.
			return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
		}
	}
}
