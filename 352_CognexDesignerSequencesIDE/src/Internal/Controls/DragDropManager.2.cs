/*
 * Handles drag-and-drop onto a sequence editor canvas by hooking the canvas's preview drag events.
 * On drag enter it classifies the dragged data once and stores the resulting effect, which each
 * drag-over then reports. On drop it checks the same three kinds of data in the same order:
 * component metadata becomes a new block, simple blocks become reference blocks, and template
 * nodes are imported through a queued paste command. The Sequence property must be assigned before
 * any drag reaches the canvas, and Dispose unhooks the handlers.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer;
using System.Windows;
using System.Linq;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Templates.IDE.Internal;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Commands;
using System.ComponentModel;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.ServiceLocator;

#pragma warning disable 1591

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
  public class DragDropManager : IDisposable 
  {
    private static readonly ILogger logger = LogManager.GetLogger(typeof(DragDropManager));

    private readonly SequenceEditor editor;
    private readonly SmartCanvas canvas;
    private Sequence _sequence;

    /// <summary>
    /// Computed once per drag entry and reused by every drag-over event, so the data object is not
    /// re-inspected while the pointer moves.
    /// </summary>
    private DragDropEffects currentDragDropEffect = DragDropEffects.None;
    private readonly IComponentFactory componentFactory;

    public DragDropManager(SequenceEditor editor, SmartCanvas canvas, IComponentFactory componentFactory)
    {
      this.editor = editor;
      this.canvas = canvas;
      this.canvas.PreviewDragEnter += canvas_DragEnter;
      this.canvas.PreviewDragOver += canvas_DragOver;
      this.canvas.PreviewDrop += canvas_Drop;
      this.componentFactory = componentFactory;
    }

    public Sequence Sequence
    {
      get { return _sequence; }
      set { _sequence = value; }
    }

    private void canvas_DragEnter(object sender, DragEventArgs e)
    {
      // Reset first so a value from an earlier drag never carries over.
      currentDragDropEffect = DragDropEffects.None;

      if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
      {
        ComponentMetadata md = (ComponentMetadata)e.Data.GetData(typeof(ComponentMetadata));

        // Copy is offered only when the sequence accepts the metadata's type; otherwise the effect
        // stays None.
        if (Sequence.CanContain(md.Type, null))
          currentDragDropEffect = DragDropEffects.Copy;
      }
      else if (GetBlocksFromDataObject(e.Data).Any())
      {
        currentDragDropEffect = DragDropEffects.Copy;
      }
      else if (e.Data.GetDataPresent(DropDataFormat.Name))
      {
        var baseNodes = DropDataFormat.GetBaseNodeList((e.Data));
        // For template nodes the effect depends on both the nodes and the target sequence.
        currentDragDropEffect = TemplateUtils.GetDragEffect(baseNodes, Sequence);
      }
      else
        currentDragDropEffect = DragDropEffects.None;

      e.Effects = currentDragDropEffect;
      // Dragging into the canvas clears the current editor's selection, so a later paste of blocks
      // leaves only the new references selected.
      BlockSelectionManager.CurrentEditor.ViewModel.SelectedElements.Clear();
    }

    private void canvas_DragOver(object sender, DragEventArgs e)
    {
      e.Effects = currentDragDropEffect;
      // Marking the event handled keeps the stored effect as the one reported for this canvas.
      e.Handled = true;
    }

    private void canvas_Drop(object sender, DragEventArgs e)
    {
      // The waiter is null when no background waiter is registered, and a using block accepts
      // null. The 100 ms value is passed to Wait with the message.
      using (IDisposable waiter = Locator.Current.GetInstanceOrDefault<IBackgroundWaiter>()?.Wait(Resources.AddingBlockPleaseWait, TimeSpan.FromMilliseconds(100)))
      {

      // The drop point in canvas logical coordinates becomes the offset of each created block.
      var p = canvas.GetLogicalPosition(e);

      // The branch order matches canvas_Drop's counterpart in canvas_DragEnter, so the action
      // taken agrees with the effect shown during the drag.
      if (e.Data.GetDataPresent(typeof(ComponentMetadata)))
      {
        ComponentMetadata md = (ComponentMetadata)e.Data.GetData(typeof(ComponentMetadata));
        CreateComponent(md, p);
      }
      else if (GetBlocksFromDataObject(e.Data).Any())
      {
        PasteBlocks(e.Data, p);
      }
      else if (e.Data.GetDataPresent(DropDataFormat.Name))
      {
        var baseNodes = DropDataFormat.GetBaseNodeList((e.Data));
        CreateTemplate(baseNodes, p);
      }
      // Focus returns to the editor whichever branch ran, including when nothing was recognised.
      editor.TakeFocus();
      }
    }

    private void CreateComponent(ComponentMetadata metadata, Point point)
    {
      // Metadata for a type that is not a block is ignored without any message.
      if (!TypeHelper.IsTypeCompatible(metadata.Type, typeof(IBlock)))
        return;

      IBlock block;

      // Any exception from creation, initialization or adding is logged and shown to the user; the
      // block is only added if every earlier step succeeded.
      try
      {
        block = componentFactory.CreateComponent<IBlock>(metadata.Type, string.Empty, Sequence);
        block.OffsetX = point.X;
        block.OffsetY = point.Y;
        // Initialization completes after the offsets are set and before the block joins the
        // sequence.
        block.CompleteInitialization();
        Sequence.AddChild(block);
      }
      catch (Exception e)
      {
        string s = string.Format(Resources.ErrorWhileCreating0Component12, metadata.DisplayName, Environment.NewLine, e.Message);

        logger.TraceException(s, e);
        MessageBoxHelper.ShowError(s, Resources.Error);
        return;
      }
    }

    private void PasteBlocks(IDataObject data, Point point)
    {
      foreach (ISimpleBlock simpleBlock in GetBlocksFromDataObject(data))
      {
        ReferenceBlock reference;
        // Devices get a device-specific reference block; every other simple block gets a plain
        // reference block.
        if (simpleBlock is Device)
          reference = Locator.Current.GetInstance<DeviceReferenceBlock>();
        else
          reference = Locator.Current.GetInstance<ReferenceBlock>();
        // The reference points at the source by its full handle name, while its own name is the
        // short name with the action name appended directly, e.g. "Cam" and "Acquire" give
        // "CamAcquire".
        reference.BlockReference = simpleBlock.Handle.Name;
        string newName = simpleBlock.Handle.ShortName;
        if (simpleBlock.ActionName != null)
          newName = newName + "" + simpleBlock.ActionName;
        // The reference is registered under the sequence before it is positioned, initialized and
        // added.
        Host.Register.RegisterComponent(reference, newName, Sequence);
        reference.OffsetX = point.X;
        reference.OffsetY = point.Y;
        reference.CompleteInitialization();
        Sequence.AddChild(reference);
        BlockSelectionManager.AddToSelection(new IBlock[] { reference });
      }
    }

    private void CreateTemplate(IEnumerable<IBaseNode> baseNodes, Point dropPoint)
    {
      var errors = new List<ErrorItem>();

      try
      {
        var container = Sequence;
        // A node whose subject is not a Template contributes a null entry to the array.
        Template[] templates = baseNodes.Select(n => n.Subject as Template).ToArray();
        var wizardViewModel = ImportExportHelper.CreateImportWizardViewModel(container, templates);
        // If import preparation returns false, the drop ends without any error dialog.
        if (!wizardViewModel.PrepareImport())
          return;

        var projectContents = wizardViewModel.GetAllProjectContents().ToArray();
        // Clipboard listeners are told before the paste command runs and again afterwards with
        // only the pasted items that are blocks.
        Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Pasting(projectContents));
        var cmd = new BlockPasteCommand(container, projectContents, dropPoint);
        // Queuing the command on the current document performs the paste through that document's
        // command queue.
        Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(cmd);
        Locator.Current.GetInstances<IClipboardNotifications>().ToList().ForEach(c => c.Pasted(cmd.PastedItems.OfType<IBlock>()));
      }
      catch (Exception ex)
      {
        // Failures are collected and reported together in one import error dialog.
        errors.Add(new ErrorItem(ex.Message, ex, Resources.ImportError));
      }

      if (errors.Any())
      {
        TemplateUtils.ShowImportErrorDialog(errors);
      }
    }

    private IEnumerable<ISimpleBlock> GetBlocksFromDataObject(IDataObject data)
    {
      // Every format on the data object is tried, and each value that is an ISimpleBlock is kept;
      // formats whose GetData throws are skipped.
      var formats = data.GetFormats();
      var blocks = new List<ISimpleBlock>();
      foreach (string format in formats)
      {
        try
        {
          var blockData = data.GetData(format);
          if (blockData is ISimpleBlock)
            blocks.Add(blockData as ISimpleBlock);
        }
        catch (Exception)
        {
          // ignore
        }
      }
      // The result is empty when no format yields a simple block, which sends the caller to the
      // next check.
      return blocks;
    }

    public void Dispose()
    {
      // Without a canvas there are no handlers to remove.
      if (canvas == null)
        return;

      canvas.PreviewDragEnter -= canvas_DragEnter;
      canvas.PreviewDragOver -= canvas_DragOver;
      canvas.PreviewDrop -= canvas_Drop;
    }
  }
}
