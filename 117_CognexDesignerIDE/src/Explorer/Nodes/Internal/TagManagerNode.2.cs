using System;
using System.Composition;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Documents.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Microsoft.Win32;
using Properties = Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
   /// <summary>
   /// The node is exported under its base type, so composition finds it alongside the other system
   /// nodes.
   /// </summary>
   [Export(typeof(SystemBaseNode))]
   internal class TagManagerNode : SystemBaseNode
   {
      private readonly ILogger _logger;
      private readonly MemoryTagService _tagService;
      private readonly ISupportedTypes _typeService;
      private readonly IDocumentManager _documentManager;

      #region IExplorerNode Implementation

      [ImportingConstructor]
      public TagManagerNode(MemoryTagService tagService, IDevEnvModeProvider modeProvider, IRegister register, ISupportedTypes typeService, IDocumentManager documentManager)
         : base(modeProvider, register)
      {
         _logger = LogManager.GetLogger(typeof(TagManagerNode));

         _tagService = tagService;
         // The tag service is the node's subject, and the drop check and the tag editor both work
         // on that same object.
         Subject = _tagService;
         _typeService = typeService;
         _documentManager = documentManager;
      }

      public override ImageSource Icon
      {
         // The icon is a relative component URI into AssemblyResources, and the image is requested
         // again on every read.
         get { return AssemblyResourceLoader.GetImage(new Uri("/AssemblyResources;component/Explorer/Tags_16x16.ico", UriKind.Relative)); }
      }

      public override string Text
      {
         get
         {
            return IDE.Properties.Resources.TagManager;
         }
      }

      public override string HelpTopic
      {
         get { return "tag_manager"; }
      }

      public override string Description
      {
         get
         {
            return IDE.Properties.Resources.DefineApplicationTags;
         }
      }

      public override string DefaultActionName
      {
         get { return IDE.Properties.Resources.Edit; }
      }
      #endregion

      #region IDropTargetNode Implementation
      public override bool CanDrop(DragEventArgs e)
      {
         // && short-circuits, so GetBaseNodeList only runs when toolbox data is present. A drop
         // also needs a drag effect other than None on the tag service.
         return e.Data.GetDataPresent(DropDataFormat.ToolboxItems) &&
                TemplateUtils.GetDragEffect(DropDataFormat.GetBaseNodeList(e.Data), _tagService) != DragDropEffects.None;
      }
      #endregion
      #region Public Methods
      /// <summary>
      /// Open the tag editor
      /// </summary>
      public void Configure()
      {
         _documentManager.OpenEditor(_tagService, "");
      }

      public override void ExecuteDefaultAction()
      {
         // The default action opens the tag editor, which matches the Edit label from
         // DefaultActionName.
         Configure();
      }

      /// <summary>
      /// Load the <see cref="MemoryTag">Memory Tags</see> from a csv-file.
      /// </summary>
      /// <remarks>
      /// It uses the existing taggowner to import the tags, if they don't exit yet. Type information and descriptions are replaced with the information from the imported csv-file.
      /// </remarks>
      public void LoadFromCsv()
      {
         // Create OpenFileDialog 
         var dlg = new OpenFileDialog
         {
            Filter = IDE.Properties.Resources.CSVFilescsv, 
            RestoreDirectory = true
         };

         // Display OpenFileDialog by calling ShowDialog method 
         var result = dlg.ShowDialog();

         // Import the selected file if the user didn't cancel import.
         if (Convert.ToBoolean(result))
         {
            // Any exception from the lookup or the import is shown as an error box and does not
            // reach the caller.
            try
            {
               // if a tag editor is open the information from the importfile should directly inserted in the tag editor and not the tagService.
               // in this case the tageditor is also marked as changed, so that the user has the possibility to revert the changes.
               // it is necessary to import the tags in the tageditor, because else the managed tagtable will overwrite the changes done in this import.
               var tagEditor = _documentManager.CurrentDocuments.OfType<TagEditor>().FirstOrDefault();

               // With no tag editor open, a null view model is passed. When Import returns null,
               // no message is shown at all.
               if (TagExporter.Import(dlg.FileName, out long importTimeInMs, _typeService, tagEditor?.TagsViewModel) != null)
               {
                  _logger.Trace("Tag Manager imported tags from {0}.", importTimeInMs);
                  // The ImportTook0ms format receives the duration in {0}, e.g. 250 gives the text
                  // for 250 ms.
                  MessageBoxHelper.ShowInformation(string.Format(Cognex.Designer.IDE.Properties.Resources.ImportTook0ms, importTimeInMs), Cognex.Designer.IDE.Properties.Resources.ImportSuccessful);
               }
            }
            catch (Exception e)
            {
               MessageBoxHelper.ShowError(IDE.Properties.Resources.ErrorOccurredWhileImportingTags + e.Message, IDE.Properties.Resources.ImportFailed);
            }
         }
      }

      /// <summary>
      /// Write Memory Tags to a csv file.
      /// </summary>
      public void SaveToCsv()
      {
         // Create SaveFileDialog 
         var dlg = new SaveFileDialog
         {
            Filter = Cognex.Designer.IDE.Properties.Resources.CSVFilescsv, 
            RestoreDirectory = true,
            FileName = ""
         };

         // Display SaveFileDialog by calling ShowDialog method 
         var result = dlg.ShowDialog();

         // Export the tags to the selected file if the user didn't cancel export.
         if (Convert.ToBoolean(result))
         {
            try
            {
               // The timing covers both collecting the tags and writing the file.
               var stopwatch = Stopwatch.StartNew();

               // Only children of type MemoryTag are exported, and the rest are skipped. ToList
               // takes the list once, before writing starts.
               var memoryTags = _tagService.ChildComponents.OfType<MemoryTag>().ToList();
               Designer.IDE.Internal.Actions.TagExporter.Export(dlg.FileName, memoryTags);
               // If Export throws, the stopwatch is never stopped and no duration is logged.
               stopwatch.Stop();

               // Export time only goes to the log, and the user gets no success message.
               _logger.Info(string.Format("Export took {0}ms.", stopwatch.ElapsedMilliseconds));
            }
            catch (Exception e)
            {
               // The resource prefix and the exception message are joined with no separator added
               // here.
               MessageBoxHelper.ShowError(IDE.Properties.Resources.ErrorOccurredWhileExportingTags + e.Message,
                  IDE.Properties.Resources.ExportFailed);
            }
         }
      }
      #endregion
   }
}
