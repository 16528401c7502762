/*
 * Lets the user pick a bitmap through an edit dialog, then points the image viewer plugin at that
 * file and its folder. PerformAction resets the plugin's location store, wraps it in a folder
 * entry value whose lists come from CreateFilteredFolderEntryListService, and hands it to the
 * screen container's edit service. On Ok with a connected system on the first connection, the
 * callback copies the chosen locations into the plugin and builds an image iterator positioned on
 * the chosen entry. The mapped folder provider field holds one provider at a time: each new
 * location disposes the previous one, and the dialog callback disposes the last.
 */
namespace Cognex.Telvaren.PlugIn.Embedded.ExternalImages
{
    using Strings = Cognex.Telvaren.VisionView.Strings;
   using Cognex.Telvaren;
   using Cognex.Telvaren.ComponentModel;
   using Cognex.Telvaren.ComponentModel.Implementation;
   using Cognex.Telvaren.Controls;
   using Cognex.Telvaren.Data;
   using Cognex.Telvaren.Data.Implementation;
   using Cognex.Telvaren.Diagnostics;
   using Cognex.Telvaren.PlugIn;
   using Cognex.Telvaren.UserInterface;
   using Cognex.Telvaren.Net.Implementation;

   using Cognex.Telvaren.VisionView;
   using Cognex.Telvaren.VisionView.Controls;
   using Cognex.Telvaren.Imaging.Implementation;

   /// <summary>
   /// Provide functionality to load an external image and launch
   /// the image viewer and browser user interfaces.
   /// </summary>
   public class TelvarenImageBrowserAction : TelvarenPlugInActionBase
   {
      /// <summary>
      /// Backs the list shown in the browser; it is replaced for each new location and disposed
      /// when replaced or when the dialog closes.
      /// </summary>
      private TelvarenMappedFolderEntryListProvider _telvarenMappedFolderEntryListProvider;

      /// <summary>
      /// Constructor for TelvarenImageBrowserAction class.
      /// </summary>
      /// <param name="usage">plugin usage</param>
      public TelvarenImageBrowserAction(TelvarenPlugInUsage usage)
         : base(usage, "ImageBrowser", null, null, TelvarenImage.CacheBitmap(Cognex.Telvaren.VisionView.Controls.Properties.Resources.BrowserDir))
      { }

      /// <summary>
      /// Starts the dialog to prompt the user to load an external image and
      /// launch the image viewer and browser user interfaces.
      /// </summary>
      protected override void PerformAction()
      {
         // Without a screen container no edit service can be found, so the action returns without
         // raising OnActionCompleted.
         if (ScreenContainer == null)
            return;

         TelvarenImageViewerPlugIn plugin = this.PlugIn as TelvarenImageViewerPlugIn;
         TelvarenImageViewerPlugInSettings settings = (this.PlugIn == null ? null : this.PlugIn.Settings as TelvarenImageViewerPlugInSettings);
         plugin.LocationStore = new TelvarenFileLocationStore();

         if (settings != null)
         {
            // Browsing starts at the settings' default location for this system group; without
            // settings the new store is used as created.
            plugin.LocationStore.SetCurrentFileLocation(settings.DefaultFileLocationFor(this.SysGroup), string.Empty);
         }

         // The factory delegate lets the value request a filtered list for a location when it
         // needs one; the last argument is true only when settings exist and enable the operator
         // setting.
         TelvarenFolderEntryWithLocation value = new TelvarenFolderEntryWithLocation(plugin.LocationStore, new TelvarenFolderEntryWithLocation.TelvarenFolderEntryListServiceFactory(this.CreateFilteredFolderEntryListService), settings != null && settings.EnableSettingForOperator);
         TelvarenEditableValue<TelvarenFolderEntryWithLocation> editloc = new TelvarenEditableValue<TelvarenFolderEntryWithLocation>(null, value, null, null, null, null);

         ITelvarenServiceProvider container = this.ScreenContainer;
         ITelvarenEditService es = (ITelvarenEditService)container.GetService(typeof(ITelvarenEditService));

         // The dialog offers Ok and Cancel, and the delegate runs with whichever result closed it.
         es.BeginEdit(editloc, TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel, null, delegate(TelvarenDialogResult result)
         {
            // Cancel, or Ok with no connected system on the first connection, leaves the plugin's
            // iterator unchanged and skips OnActionCompleted.
            if (result == TelvarenDialogResult.Ok && this.SysGroup.Connections[0].ConnectedSystem != null)
            {
               // Replaces the store created above with the locations chosen in the dialog.
               plugin.LocationStore = editloc.Value.Locations.Clone();
               plugin.ImageIterator = Cognex.Telvaren.VisionView.Controls.EmbeddedPlugIns.ExternalImages.ImageIterator.CreateFor(editloc.Value.Locations.CurrentLocation);
               plugin.ImageIterator.GoTo(editloc.Value.FolderEntry);
               // Publishes the iterator's position and the folder's image count to the viewer's
               // static counters, so the viewer shows where the chosen image sits in its folder.
               TelvarenImageViewer.CurrentImageNumber = plugin.ImageIterator.CurrentIndex;
               TelvarenImageViewer.ImageNumberInCurrentFolder = plugin.ImageIterator.ImageCount;

               OnActionCompleted();
            }
            // Runs after both Ok and Cancel, releasing the provider for the last location browsed.
            if (_telvarenMappedFolderEntryListProvider != null)
            {
               _telvarenMappedFolderEntryListProvider.Dispose();
            }
         });
      }

      private ITelvarenFolderEntryListService CreateFilteredFolderEntryListService(TelvarenFileLocation location)
      {
         // Dispose to prevent the TelvarenMappedFolderEntryListProvider instance from leaking resources.
         if (_telvarenMappedFolderEntryListProvider != null)
         {
            // Only one provider is kept, so the old one is released before the field is
            // overwritten.
            _telvarenMappedFolderEntryListProvider.Dispose();
         }
         _telvarenMappedFolderEntryListProvider = new TelvarenMappedFolderEntryListProvider(location);
         // Browser should display only image files (.bmp)
         return new TelvarenFolderEntryListFilter(_telvarenMappedFolderEntryListProvider, ".bmp");
      }

      /// <summary>
      /// Gets label for the action.
      /// </summary>
      protected override string Label
      {
         get
         {
            return string.Format(Strings.Browser);
         }
      }
   }
}
