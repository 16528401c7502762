using System;
using System.Collections.Generic;
using System.Drawing;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Tools
{
	/// <summary>
	/// Easy Builder tool that adds a postal-code reading region to the job; its region, texts and
	/// backup all come from the same snippet file.
	/// </summary>
	public class ReadPostal : MeasureRegion, IEasyBuilderToolMgrConvert
	{
		protected virtual string SnippetFile
		{
			get
			{
				// Relative snippet path; IsSupported, AddTool and CreateBackup all use it, so a
				// derived tool that overrides it changes all three together.
				return @"EasyBuilder\ReadPostal.cxd";
			}
		}

		/// <summary>
		/// EasyBuilder tool description.
		/// </summary>
		public override string Description { get { return Resources.EZBuilderView.ReadPostalDescription; } }

		/// <summary>
		/// EasyBuilder tool instructions.
		/// </summary>
		public override string Instructions { get { return Resources.EZBuilderView.ReadPostalInstructions; } }

		/// <summary>
		/// Is this tool supported on the current system?
		/// </summary>
		/// <remarks>
		/// This is evaluated based on the check of the snippets within the tool, as well as system specific parameterization.
		/// </remarks>
		public override bool IsSupported
		{
			// All four checks must pass: an enabled tool guid, sensor support for postal reading,
			// the ReadIDMax function, and the snippet file on disk.
			get { return AreAnyGuidsEnabled(Guids) && EZSystem.InSight.Sensor.SupportsTool(SolmetorSupportedTools.ReadPostal) && FunctionExists("ReadIDMax") && SnippetFileExists(SnippetFile); }
		}

		public override bool IsSupportedFamily(EasyBuilderFamily family)
		{
			// Hidden for the InSight 3000 and 4000 families even when IsSupported is true.
			return family != EasyBuilderFamily.InSight3000 && family != EasyBuilderFamily.InSight4000;
		}

		public override int SortId { get { return 9400; } }

		protected override IEnumerable<Guid> Guids { get { yield return EzToolGuids.Identification.ReadPostalCode; } }
		protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.ReadPostal; } }

		#region IEasyBuilderToolMgr Members

		/// <summary>
		/// IEasyBuilderToolMgr Member: Name tool
		/// </summary>
		public override string Name { get { return Resources.EZBuilderView.ReadPostalCode; } }

		/// <summary>
		/// IEasyBuilderToolMgr Member: Name of tool and browse path for tool to be placed in.
		/// </summary>
		public override string BrowseName { get { return @"Identification Tools|Read Postal Code"; } }


		/// <summary>
		/// IEasyBuilderToolMgr Member: Add tool to system.
		/// </summary>
		public override void AddTool()
		{
			// With English-only tags the region is named "IDCode", so the tag does not depend on
			// the UI language.
			DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "IDCode" : Resources.EZBuilderView.ReadIDCodeDefaultName, null, SolmetorEditFlags.All);
		}

		/// <summary>
		/// IEasyBuilderToolMgr Member: Tool groups that this tool is part of.
		/// </summary>
		public override string[] Groups { get { return new string[] { Resources.EZBuilderView.IdentificationTools }; } }

		/// <summary>
		/// IEasyBuilderToolMgr Member: Require a bitmap for the tool
		/// </summary>
		public override Bitmap GetBitmap(bool large)
		{
			return large ? IconResources.ezbv_IdPostal_32 : IconResources.ezbv_IdPostal_16;
		}

        /// <summary>
        /// IEasyBuilderToolMgr Member: Require a bitmap for the tool group
        /// </summary>
		public override Bitmap GetGroupBitmap(bool large)
		{
            // Only the small group icon is specific to identification tools; the large one comes
            // from the base class.
            return large ? base.GetGroupBitmap(true) : IconResources.ezbv_Ident_16;
		}

		#endregion IEasyBuilderToolMgr Members

		/// <summary>
		/// IEasyBuilderToolMgrConvert Member: Create IEasyBuilderToolRestore, convert to this tool, return backup for possible removal of this tool.
		/// </summary>
		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			// The backup keeps the snippet path so the tool can be removed and restored later.
			return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
		}
	}
}
