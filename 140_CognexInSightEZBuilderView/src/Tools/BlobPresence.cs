using System.Collections.Generic;

using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.Explorer;

using EZResources = Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Tools {
   
   public class BlobPresence : CompositeRegionToolMgrWithBackCompat, IEasyBuilderToolMgrConvert, IEasyBuilderAddToolActions {

      #region ISupportable
      public override bool IsSupported 
      {
         get 
         { 
            // All four conditions must hold: one of the tool's GUIDs is enabled, both
            // presence/absence inspection and blob tools are supported, ExtractCalibration exists,
            // and the currently chosen snippet file exists. Changing the compatibility flag can
            // therefore change the result.
            return AreAnyGuidsEnabled( Guids ) &&
                   AreToolsSupported( SolmetorSupportedTools.PresenceAbsenceInspection, SolmetorSupportedTools.Blob) &&
                   FunctionExists( "ExtractCalibration" ) &&
                   SnippetFileExists( SnippetFile);
         }
      }

      /// <summary>
      /// The tool is offered for every family except VisionView.
      /// </summary>
      public override bool IsSupportedFamily( EasyBuilderFamily family )
      {
         return ( family != EasyBuilderFamily.VisionView );
      }
      
      /// <summary>
      /// Sort key for the tool list; it places this tool after the blob locate tool, which uses
      /// 1500.
      /// </summary>
      public override int SortId { get { return 3500; } }
      protected override IEnumerable<System.Guid> Guids { get { yield return EzToolGuids.Presence.Blob; } }
      protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.BlobPresence; } }

      #endregion ISupportable

      #region IEasyBuilderTool
      public override string Description { get { return EZResources.EZBuilderView.BlobPresenceDescription; } }
      public override string Instructions 
      { 
         get 
         {
            // Chooses the text by the same flag as SnippetFile, so the instructions match the
            // snippet that gets inserted.
            if (UseBackwardsCompatibleSnippet)
            {
               return EZResources.EZBuilderView.BlobPresenceInstructions;
            }
            else
            {
               return EZResources.EZBuilderView.BlobPresenceModelRegionInstructions;
            }
         } 
      }

      public override string Name { get {return EZResources.EZBuilderView.Blob;} }
      public override string BrowseName { get { return @"Presence/Absence Tools|Blob"; } }
      #endregion IEasyBuilderTool

      #region ICompositeRegionTool
      public override void AddTool()
      {
         // When tags must stay English, the fixed name "Blob" replaces the localized default name.
         DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "Blob" : EZResources.EZBuilderView.BlobPresenceDefaultName);
      }
		#endregion ICompositeRegionTool
		#region IEasyBuilderToolMgrInfo
      public override string[] Groups { get { return new string[] {Cognex.InSight.EZBuilderView.Resources.EZBuilderView.PresenceAbsenceTools}; } }

      public override System.Drawing.Bitmap  GetBitmap(bool large)
		{ 
			// Only the small icon is supplied here; requests for the large icon go to the base
			// class.
			if(!large) 
			{
				return IconResources.ezbv_PABlob_16;
			}
			return base.GetBitmap(large);
		} 
		public override System.Drawing.Bitmap  GetGroupBitmap(bool large) 
		{ 
			// As with GetBitmap, only the small group icon is overridden.
			if(!large) 
			{
				return IconResources.ezbv_PAtools_16;
			}
			return base.GetGroupBitmap(large);
		} 
      #endregion IEasyBuilderToolMgrInfo


      private string SnippetFile
      {
         get
         {
            // The 4_5 snippet is used unless the backwards-compatible flag is set; IsSupported,
            // AddTool and CreateBackup all read this property.
            if (UseBackwardsCompatibleSnippet)
            {
               return @"EasyBuilder\BlobPresence.cxd";
            }
            else
            {
               return @"EasyBuilder\BlobPresence4_5.cxd";
            }
         }
      }

      #region IEasyBuilderAddToolActions Members

      /// <summary>
      /// Nothing needs to be prepared before the snippet is inserted.
      /// </summary>
      void IEasyBuilderAddToolActions.BeforeInsertSnippet(EasyBuilderSystem system)
      {
      }

      void IEasyBuilderAddToolActions.AfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
      {
         // Adjusts the blob area limits of the tool that was just created from the snippet.
         NumericCellControlUpdater.UpdateBlobAreaLimits(tool, system, false);
      }

      #endregion

      #region IEasyBuilderToolMgrConvert Members

      public IEasyBuilderToolRestore CreateBackup(EasyBuilderTool tool)
      {
         // The backup uses the snippet file that the flag selects at the time of this call.
         return new EasyBuilderToolBackup(EZSystem, tool, SnippetFile);
      }

      #endregion
   }
}
