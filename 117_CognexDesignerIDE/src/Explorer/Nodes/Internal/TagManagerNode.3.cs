/*
 * Explorer node for the memory tag service, exported as a system node. The constructor makes the
 * service the node's subject, and the default action opens that service's editor through the
 * document manager. LoadFromCsv and SaveToCsv let the user pick a CSV file and move tags between
 * it and the project. Import hands the view model of an open tag editor to TagExporter when one
 * exists. Export collects the service's MemoryTag children. Failures in either are shown in an
 * error message box.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Microsoft.Win32;
using System.Composition;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.IDE.Documents;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Documents.Internal;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
    [Export(typeof (SystemBaseNode))]
    internal class TagManagerNode : SystemBaseNode
    {
        private readonly ILogger logger;
        private readonly MemoryTagService tagService;

        [ImportingConstructor]
        public TagManagerNode(MemoryTagService tagService, IDevEnvModeProvider modeProvider, IRegister register, ISupportedTypes typeService, IDocumentManager documentManager) : base(modeProvider, register)
        {
            this.logger = LogManager.GetLogger(typeof (TagManagerNode));
            this.tagService = tagService;
            // Setting Subject ties this node to the same service instance that drops, the editor
            // and export work against.
            base.Subject = this.tagService;
            this.typeService = typeService;
            this.documentManager = documentManager;
        }

        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Images/Tags_588x512.png"));
            }
        }

        public override string Text
        {
            get
            {
                return Resources.TagManager;
            }
        }

        public override string HelpTopic
        {
            get
            {
                return "INTRO014.HTM";
            }
        }

        public override string Description
        {
            get
            {
                return Resources.DefineApplicationTags;
            }
        }

        ISupportedTypes typeService;
        private readonly IDocumentManager documentManager;

        public override string DefaultActionName
        {
            get
            {
                return Resources.Edit;
            }
        }

        public override bool CanDrop(DragEventArgs e)
        {
            // A drop is accepted only for the drag-drop item format, and only when the drag effect
            // computed for the dragged nodes against the tag service is nonzero.
            return e.Data.GetDataPresent("DragDropItem") && (TemplateUtils.GetDragEffect(DropDataFormat.GetBaseNodeList(e.Data), this.tagService) != 0);
        }

        public void Configure()
        {
            this.documentManager.OpenEditor(tagService, "");
        }

        public override void ExecuteDefaultAction()
        {
            this.Configure();
        }

        public void LoadFromCsv()
        {
            var ofd = new OpenFileDialog();
            ofd.Filter = Resources.CSVFilescsv;
            ofd.RestoreDirectory = true;

            // ShowDialog returns a nullable bool, and Convert.ToBoolean turns both null and false
            // into false, so only a confirmed choice proceeds.
            if (Convert.ToBoolean(ofd.ShowDialog()))
            {
                try
                { 
                    var file = ofd.FileName;
                    long duration;
                    // The first open TagEditor, if there is one, has its view model passed to the
                    // import; with no editor open, null is passed instead.
                    TagEditor tagEditor = documentManager.CurrentDocuments.OfType<TagEditor>().FirstOrDefault();

                    var result = TagExporter.Import(file, out duration, typeService, tagEditor?.TagsViewModel);
                    // A null result reports nothing; otherwise the measured duration is logged and
                    // shown to the user.
                    if (result != null)
                    {
                        logger.Trace("Error occurred while importing tags, imported when operation took {0} ms", duration);
                        MessageBoxHelper.ShowInformation(string.Format(Resources.ImportTook0ms, duration), Resources.ImportSuccessful);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception raised while reading or importing ends here, with its message
                    // appended to the localized prefix.
                    MessageBoxHelper.ShowError(
                        Resources.ErrorOccurredWhileImportingTags + ex.Message,
                        Resources.ImportFailed);
                }
            }
        }

        public void SaveToCsv()
        {
            var dialog = new SaveFileDialog();
            dialog.Filter = Resources.CSVFilescsv;
            dialog.FileName = "Tags";
            dialog.RestoreDirectory = true;
            if (Convert.ToBoolean(dialog.ShowDialog()))
            {
                try
                {
                    var stopwatch = Stopwatch.StartNew();
                    // The cast to ProjectComponentContainer throws if the service is not one, and
                    // the catch below reports it. ToList takes a snapshot of the MemoryTag
                    // children before writing.
                    var tags = ((ProjectComponentContainer)this.tagService).ChildComponents.OfType<MemoryTag>().ToList();
                    TagExporter.Export(dialog.FileName, tags);
                    stopwatch.Stop();
                    // Export logs only its timing and shows no success message, unlike import.
                    this.logger.Info(string.Format("Finished export in {0} ms", stopwatch.ElapsedMilliseconds));
                }
                catch (Exception ex)
                {
                    MessageBoxHelper.ShowError(Resources.ErrorOccurredWhileExportingTags + ex.Message, Resources.ExportFailed);
                }
            }
        }
    }
}
