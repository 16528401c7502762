/*
 * Describes the brightness presence/absence tool to EasyBuilder, giving its names, icons, help
 * text, tag lists and the snippet file it loads. The inherited UseBackwardsCompatibleSnippet flag
 * picks between two snippet paths. That choice feeds the support check, the instructions, tool
 * creation and backups, so each of them follows the flag's value at the moment it is read.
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
	public class MeasureBrightness : CompositeRegionToolMgrWithBackCompat, IEasyBuilderToolMgrConvert
	{
		private static readonly string[] sOpcTagList = new string[] { "Tag:Composite_Region", "Tag:Invert", "Tag:Maximum", "Tag:Minimum" };
		private static readonly string[] sEasyViewTagList = new string[] { "Tag:Brightness", "Tag:Composite_Region", "Tag:Invert", "Tag:Maximum", "Tag:Minimum" };

		/// <summary>
		/// The tool is offered only when one of its GUIDs is enabled, presence/absence tools are
		/// supported and the snippet file currently selected exists, so switching the compatibility
		/// flag can change the result.
		/// </summary>
		public override bool IsSupported => AreAnyGuidsEnabled(Guids) && AreToolsSupported(SolmetorSupportedTools.PresenceAbsence) && SnippetFileExists(SnippetFile);

		/// <summary>
		/// Every family except CVC is accepted.
		/// </summary>
		public override bool IsSupportedFamily(EasyBuilderFamily family) => family != EasyBuilderFamily.CVC;

		public override string Description => Resources.EZBuilderView.MeasureBrightnessDescription;

		public override string Instructions => UseBackwardsCompatibleSnippet ? Resources.EZBuilderView.MeasureBrightnessInstructions : Resources.EZBuilderView.MeasureBrightnessModelRegionInstructions;

		public override string Name =>  Resources.EZBuilderView.Brightness;

		public override string BrowseName => "Presence/Absence Tools|Brightness";

		public override string[] Groups => new string[] { Resources.EZBuilderView.PresenceAbsenceTools };

		protected override System.Collections.Generic.IEnumerable<System.Guid> Guids
		{
			get
			{
				yield return EzToolGuids.Presence.Brightness;
			}
		}

		protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.MeasureBrightness;

		public override int SortId => 3000;

		public override bool HasLiteUI => true;

		/// <summary>
		/// This tool's tags come after the base tags; unlike the EasyView list, the OPC list has no
		/// Tag:Brightness.
		/// </summary>
		public override IEnumerable<string> GetOpcTagList() => base.GetOpcTagList().Concat(sOpcTagList);

		public override IEnumerable<string> GetEasyViewTagList() => base.GetEasyViewTagList().Concat(sEasyViewTagList);

		public override void AddTool()
		{
			// With English-only tags the default name is the literal "Brightness"; otherwise the
			// localized default name is used.
			DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "Brightness" : Resources.EZBuilderView.BrightnessDefaultName);
		}

		public override Bitmap GetBitmap(bool large)
		{
			// Only the small icon is specific to this tool; a large request is passed to the base
			// with true.
			return !large ? IconResources.ezbv_PABrt_16 : base.GetBitmap(true);
		}

		public override Bitmap GetGroupBitmap(bool large)
		{ 
			return !large ? IconResources.ezbv_PAtools_16 : base.GetGroupBitmap(true);
		}

		private string SnippetFile => UseBackwardsCompatibleSnippet ?
				@"EasyBuilder\MeasureBrightness.cxd" :
				@"EasyBuilder\MeasureBrightness4_5.cxd";

		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			// The snippet path is read when the backup is built, so it matches the flag at that
			// moment.
			return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
		}
	}
}
