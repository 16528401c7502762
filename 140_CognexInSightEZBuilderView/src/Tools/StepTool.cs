/*
 * Provides a Sequence tool in the math and logic group that has no interactive setup. AddTool
 * inserts it directly through an undoable add and reports the edit complete at once. The remaining
 * members supply its catalogue data, icons, supported families and backup creation.
 */
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Tools
{
	using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

	public class StepTool : EasyBuilderToolMgr, IEasyBuilderToolMgrConvert
	{
		private static readonly string SequenceToolSnippetFile = "EasyBuilder\\SequenceTool.cxd";

		public override bool IsSupported
		{
			get
			{
				// Support depends only on an enabled guid and the presence of the snippet file,
				// with no function, sensor or version checks.
				if (!base.AreAnyGuidsEnabled(this.Guids))
				{
					return false;
				}
				return base.SnippetFileExists(StepTool.SequenceToolSnippetFile);
			}
		}

		public override int SortId
		{
			get
			{
				return 14400;
			}
		}

		/// <summary>
		/// Instructions text exists but is not shown for this tool.
		/// </summary>
		public override bool ShowInstructions
		{
			get
			{
				return false;
			}
		}

		public override string Instructions
		{
			get
			{
				return EZBuilderView.SequenceInstructions;
			}
		}

		public override string Description
		{
			get
			{
				return EZBuilderView.SequenceDescription;
			}
		}

		protected override IEnumerable<Guid> Guids
		{
			get
			{
				yield return EzToolGuids.MathLogic.Sequence;
			}
		}

		public override string[] Groups
		{
			get
			{
				return new string[] { EZBuilderView.MathAndLogicTools };
			}
		}

		public override string Name
		{
			get
			{
				return EZBuilderView.Sequence;
			}
		}

		public override string BrowseName
		{
			get
			{
				return "Math & Logic Tools|Sequence";
			}
		}

		protected override EasyBuilderSnippetMgrIndex Index
		{
			get
			{
				return EasyBuilderSnippetMgrIndex.StepTool;
			}
		}

		public override bool IsSupportedFamily(EasyBuilderFamily family)
		{
			// Every family except InSight3D is supported.
			return family != EasyBuilderFamily.InSight3D;
		}

		public override void AddTool()
		{
			// The tool is added immediately from the snippet, with no graphics editing or input
			// selection; English-only tags force the name "Sequence".
			EZSystem.AddUndo(new UndoToolAdd(EZSystem, StepTool.SequenceToolSnippetFile, EZSystem.EnglishOnlyTags ? "Sequence" : EZBuilderView.Sequence));
			base.FireEditComplete();
		}

		public override Bitmap GetBitmap(bool large)
		{
			if (!large)
			{
				return IconResources.ezbv_tlsqns_16;
			}
			return IconResources.ezbv_tlsqns_32;
		}

		public override Bitmap GetGroupBitmap(bool large)
		{
			if (!large)
			{
				return IconResources.ezbv_mthlgc_16;
			}
			// Only the small group icon is specific to this tool; the large one comes from the
			// base class.
			return base.GetGroupBitmap(true);
		}

		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			return new EasyBuilderToolBackup(EZSystem, tool, StepTool.SequenceToolSnippetFile);
		}
	}
}
