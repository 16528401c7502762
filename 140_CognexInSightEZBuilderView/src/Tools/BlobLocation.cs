/*
 * Registers a blob tool under the presence/absence group. It reports when the tool can be offered,
 * supplies its text, icons and sort position, and adds it by defining a region from a snippet
 * file. The UseBackwardsCompatibleSnippet flag chooses both the snippet file and the instruction
 * text, so the support check, insertion and backups all use the same file. Once a snippet has been
 * inserted, the new tool's blob area limits are updated.
 */
using System.Collections.Generic;

using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

using EZResources = Cognex.InSight.EZBuilderView.Resources;

namespace Cognex.InSight.EZBuilderView.Tools {
   
   public class BlobLocation : CompositeRegionToolMgrWithBackCompat, IEasyBuilderToolMgrConvert, IEasyBuilderAddToolActions {

      #region ISupportable
      public override bool IsSupported 
      {
         get 
         { 
            // All four conditions must hold: one of the tool's GUIDs is enabled, blob tools are
            // supported, ExtractCalibration exists, and the currently chosen snippet file exists.
            // Changing the compatibility flag can therefore change the result.
            return AreAnyGuidsEnabled( Guids ) &&
                   AreToolsSupported( SolmetorSupportedTools.Blob, SolmetorSupportedTools.Blob ) &&
                   FunctionExists( "ExtractCalibration" ) &&
                   SnippetFileExists( SnippetFile);
         }
      }

      /// <summary>
      /// Reported as a locate tool only, since IsInspectTool returns false.
      /// </summary>
      public override bool IsLocateTool {get {return true;}}
      public override bool IsInspectTool {get {return false;}}
      public override string Description { get {return EZResources.EZBuilderView.BlobLocationDescription;} }
      /// <summary>
      /// Sort key for the tool list; the blob presence tool uses 3500.
      /// </summary>
      public override int SortId { get {return 1500;} }
      protected override IEnumerable<System.Guid> Guids { get { yield return EzToolGuids.Location.Blob; } }
      protected override EasyBuilderSnippetMgrIndex Index { get { return EasyBuilderSnippetMgrIndex.BlobLocation; } }

      #endregion ISupportable

      #region IEasyBuilderToolMgrInfo
      public override string Instructions 
      { 
         get 
         {
            // Chooses the text by the same flag as SnippetFile, so the instructions match the
            // snippet that gets inserted.
            if (UseBackwardsCompatibleSnippet)
            {
               return EZResources.EZBuilderView.BlobLocationInstructions;
            }
            else
            {
               return EZResources.EZBuilderView.BlobLocationModelRegionInstructions;
            }
         } 
      }

      public override string Name { get {return EZResources.EZBuilderView.Blob;} }
      public override string BrowseName { get { return @"Location Tools|Blob"; } }
      #endregion IEasyBuilderAddTool
      
      #region ICompositeRegionTool
      public override void AddTool()
      {
         // When tags must stay English, the fixed name "Blob" replaces the localized default name.
         DefineRegion(SnippetFile, EZSystem.EnglishOnlyTags ? "Blob" : EZResources.EZBuilderView.LocateBlobDefaultName);
      }
		#endregion ICompositeRegionTool
		#region IEasyBuilderToolMgrInfo
      public override string[] Groups { get { return new string[] {Cognex.InSight.EZBuilderView.Resources.EZBuilderView.LocationTools}; } }

      public override System.Drawing.Bitmap  GetBitmap(bool large)
		{ 
			// Only the small icon is supplied here; requests for the large icon go to the base
			// class.
			if(!large) 
			{
				return IconResources.ezbv_locblob_16;
			}
			return base.GetBitmap(large);
		} 
		public override System.Drawing.Bitmap  GetGroupBitmap(bool large) 
		{ 
			// As with GetBitmap, only the small group icon is overridden.
			if(!large) 
			{
				return IconResources.ezbv_locate_16;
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
               return @"EasyBuilder\BlobLocation.cxd";
            }
            else
            {
               return @"EasyBuilder\BlobLocation4_5.cxd";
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
