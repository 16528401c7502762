using Cognex.Explorer.Diagnostics;
using Cognex.Explorer.Framework;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using Cognex.Common;

namespace Cognex.InSight.EZBuilderView.Tools
{
	using EZBuilderView = global::Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
	public class ReadVerifyText : MeasureRegion, IEasyBuilderToolMgrConvert
	{
		private static readonly string ReadVerifyTextSnippetFile = "EasyBuilder\\ReadVerifyText.cxd";

		private bool mAppConfigChecked ;
		private bool mVisible4_7 ;

		public override bool IsSupported
		{
			get
			{
				// All four checks must pass. They run left to right and stop at the first false
				// one.
				return AreAnyGuidsEnabled(this.Guids) && AreToolsSupported((SolmetorSupportedTools)12) && base.FunctionExists("TrainFont") && base.SnippetFileExists(ReadVerifyTextSnippetFile);
			}
		}

		//
		// Summary:
		//     Determines whether the tool will appear in the EasyBuilder window.
		public override bool Visible
		{
			get
			{
				// The result is worked out once per instance and cached. A later change to the
				// setting or to the sensor is not seen until a new instance is created.
				if(!mAppConfigChecked)
				{
					// Firmware 4.7.0 or later is hidden by default. It shows only when the app
					// setting says true.
					if (this.EZSystem.InSight.Sensor.Version.CompareTo(4, 7, 0) >= 0)
					{
						// With the browse name below, the key is "Identification Tools|Read
						// Text.Visible4.7".
						String appConfig = String.Format("{0}.Visible4.7", BrowseName);

						String value = ConfigurationManager.AppSettings[appConfig];
						if (value != null)
						{
							try
							{
								// Convert.ToBoolean accepts only "True" or "False", in any case.
								// Any other text throws, and the throw is logged below.
								mVisible4_7 = Convert.ToBoolean(value);
							}
							catch (Exception ex)
							{
								ExceptionHelper.Log(ex);
							}
						}
					}
					else
					{

						mVisible4_7 = true;
					}

					// This is set even when the setting is missing or invalid. In that case the
					// tool stays hidden on 4.7 and later.
					mAppConfigChecked = true;
				}

				return base.Visible && mVisible4_7;
			}
		}

		//
		// Summary:
		//     Determines whether the specified family is a member of EasyBuilder
		//
		// Parameters:
		//   family:
		//The family
		//
		// Returns:
		//     true if the tool supports the specified family; otherwise, false.
		public override bool IsSupportedFamily(EasyBuilderFamily family)
		{
		  // Color and IndProx families never get this tool.
		  if(family == EasyBuilderFamily.Color || family == EasyBuilderFamily.IndProx)
				return false;
			else
				return true;
		}

		//
		// Summary:
		//     Gets the description.
		//
		// Value:
		//     The description.
		public override string Description => EZBuilderView.ReadVerifyTextDescription;

		//
		// Summary:
		//     Gets the instructions.
		//
		// Value:
		//     The instructions.
		public override string Instructions => EZBuilderView.ReadVerifyTextInstructions;

		//
		// Summary:
		//     Gets the sort id.
		//
		// Value:
		//     The sort id.
		public override int SortId => 9500;

		//
		// Summary:
		//     Gets the GUIDs contained in this console (e.g. ImageAcquire, CreatePattern,
		//     etc.)
		protected override IEnumerable<Guid> Guids
		{
			get
			{
				yield return EzToolGuids.Identification.ReadText;
			}
		}

		protected override EasyBuilderSnippetMgrIndex Index => EasyBuilderSnippetMgrIndex.ReadVerifyText;

		protected override int Version => 4;

		//
		// Summary:
		//     Gets the name of this tool
		//
		// Returns:
		//     The name of the tool
		public override string Name => EZBuilderView.ReadText;

		//
		// Summary:
		//     Gets the name of the tool as it appears in the browse list.
		//
		// Value:
		//     The name of the tool as it appears in the browse list.
		public override string BrowseName => "Identification Tools|Read Text";

		//
		// Summary:
		//     Adds this tool.
		public override void AddTool()
		{
			// apply a default size
			Size? defaultSize = new Size(300, 100);
			// English-only tags use the fixed name "Text" instead of the localized default name.
			DefineRegion(ReadVerifyTextSnippetFile, EZSystem.EnglishOnlyTags ? "Text" : EZBuilderView.ReadTextDefaultName, defaultSize);
		}

		//
		// Summary:
		//     Gets the groups that this tool resides within.
		//
		// Value:
		//     The groups that this tool resides within.
		public override string[] Groups => new string[1] { EZBuilderView.IdentificationTools };

		//
		// Summary:
		//     Gets the bitmap associated with this tool
		//
		// Parameters:
		//   large:
		//Whether the large bitmap is required
		//
		// Returns:
		//     The bitmap
		public override Bitmap GetBitmap(bool large)
		{
			if (!large)
			{
				return Cognex.Explorer.IconResources.ezbv_Idtxt_16;
			}

			return base.GetBitmap(large: true);
		}

		//
		// Summary:
		//     Gets the bitmap associated with the group of this tool.
		//
		// Parameters:
		//   large:
		//     Whether the large bitmap is required.
		//
		// Returns:
		//     The bitmap.
		public override Bitmap GetGroupBitmap(bool large)
		{
			if (!large)
			{
				return Cognex.Explorer.IconResources.ezbv_Ident_16;
			}

			return base.GetGroupBitmap(large: true);
		}

		//
		// Summary:
		//     Creates a IEasyBuilderToolRestore backup object that will be used by the Restore
		//     tool to restore a tool in the case of accidental replace.
		//
		// Parameters:
		//   tool:
		// Tool to create exclusion backup from.
		//
		// Returns:
		// IEasyBuilderToolRestore object used by the Restore tool.
		public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
		{
			return new EasyBuilderToolBackup(base.EZSystem, tool, ReadVerifyTextSnippetFile);
		}

		//
		// Summary:
		//     Performs processing before the snippet inserted (into tool block)
		//
		// Parameters:
		//   system:
		//EasyBuilder instance
		protected override void OnBeforeInsertSnippet(EasyBuilderSystem system)
		{
			base.OnBeforeInsertSnippet(system);
			// Shared resources are inserted only when no font library exists yet, so a second text
			// tool does not add them again.
			if (system.TrainFontLibrary == null)
			{
				using (SolmetorTrace.EasyBuilder.Tool.TraceBlock("ReadVerifyText.OnBeforeInsertSnippet"))
				{
					system.InsertSnippet("EasyBuilder\\SharedResources.cxd");
					system.UpdateResults();
				}
			}
		}

		//
		// Summary:
		//     Performs processing after the snippet has been inserted (into tool block)
		//
		// Parameters:
		//   system:
		//EasyBuilder instance.
		//
		//   tool:
		//The newly add tool.
		protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
		{
			base.OnAfterInsertSnippet(system, tool);
			// If the font library is still null here, no default font is chosen.
			system.TrainFontLibrary?.SelectDefaultFont(tool);
		}
	}
}
