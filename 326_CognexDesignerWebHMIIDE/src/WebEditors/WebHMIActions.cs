/*
 * Routes the web HMI editor's menu and keyboard actions to the active document, and each action
 * does nothing unless the current document is a WebUIDocumentEditor. Most actions go through the
 * Run helpers, which read the editor's selection, cast and filter it and check its size before
 * calling a lambda. The lambda then appends a command to the document's Queue, the same queue that
 * Undo and Redo work on. Clipboard actions branch: a single selected element reporting
 * HandlesClipboard is handed to the WebEditor by GUID, while anything else goes through
 * WebHMIClipboard. Actions that change the structure either clear the selection after queuing or
 * reselect the elements the command reports.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Commands;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using Cognex.Designer.Templates.IDE.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
  public static class WebHMIActions
  {
    /// <summary>
    /// Key for looking up the web UI service in the host register; NewWebPage casts the returned
    /// component to WebUIService.
    /// </summary>
    private const string WebUIServiceId = "<web-ui-service-id>";

    #region [Document Commands]
    /// <summary>
    /// Creates a page in the given folder through the registered web UI service and opens it in an
    /// editor right away.
    /// </summary>
    public static void NewWebPage(string pathToFolder)
    {
      var newWebPage = ((WebUIService)Cognex.Designer.Core.Internal.Host.Register.GetComponent(WebUIServiceId))
                            .CreateNewPage(pathToFolder);
      ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().OpenEditor(newWebPage, "");
    }
    #endregion

    #region [Edit Commands]

    public static void Cut()
    {
      var doc = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
      if (doc == null) return;

      // A selected control that handles the clipboard itself receives the cut by GUID. Otherwise
      // the whole selection is copied to WebHMIClipboard and removed by a queued DeleteCommand, so
      // the removal goes through the undo queue.
      if (doc.WebElementSelector.Single is IClipboardProvider { HandlesClipboard: true })
      {
        if (doc.WebEditor is WebEditor editor)
          editor.ExecuteCutToClipboard(doc.WebElementSelector.Single.GUID);
      }
      else
        Run<IWebElement>(
          (document, elements) =>
            {
              WebHMIClipboard.Copy(elements);
              document.Queue.AppendNewCommand(new DeleteCommand(document.WebEditor, elements));
              // The selection is cleared because its elements were just queued for deletion.
              document.WebElementSelector.ClearSelection();
            }, 1);
    }

    public static void Copy()
    {
      Run<IWebElement>(CopyAction);
    }

    internal static void CopyAction(WebUIDocumentEditor doc, IWebElement[] elements)
    {
      // The web editor copies only when exactly one clipboard-handling element is selected. Two
      // such elements, or any mix of element types, go to WebHMIClipboard together.
      if (elements.Length == 1 &&
            elements.SingleOrDefault() is IClipboardProvider { HandlesClipboard: true })
      {
        var document = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
        if (document == null) return;

        if (document.WebEditor is WebEditor editor)
          editor.ExecuteCopyToClipboard(elements[0].GUID);
      }
      else
        WebHMIClipboard.Copy(elements);
    }

    public static void Delete()
    {
      Run<IWebElement>(
                (doc, elements) =>
                {
                  doc.Queue.AppendNewCommand(new DeleteCommand(doc.WebEditor, elements));
                  doc.WebElementSelector.ClearSelection();
                });
    }

    public static void Paste()
    {
      var document = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
      if (document == null) return;
      if (document.WebElementSelector.Single is IClipboardProvider { HandlesClipboard: true })
      {
        if (document.WebEditor is WebEditor editor)
          editor.ExecutePaste(document.WebElementSelector.Single.GUID);
      }
      else
      {
        // The paste target is tried in order: the single selected element if it accepts designer
        // paste, then its parent if that is a web element accepting paste, then the page itself.
        // Example: a control selected inside a panel refuses paste, so the panel becomes the
        // parent. When Single is null, the page is used.
        IProjectComponentContainer parent;
        if (document.WebElementSelector.Single?.AcceptDesignerPaste == true)
        {
          parent = document.WebElementSelector.Single;
        }
        else if (document.WebElementSelector.Single?.Parent is IWebElement parentElement && parentElement.AcceptDesignerPaste)
        {
          parent = document.WebElementSelector.Single.Parent;
        }
        else
        {
          parent = document.Subject as WebPage;
        }

        // The selection is cleared before the clipboard is read, so even an empty clipboard leaves
        // nothing selected.
        document.WebElementSelector.ClearSelection();

        // Each clipboard element is converted with ToContent(null, true) before pasting. An empty
        // clipboard ends here with no command queued.
        var elements = WebHMIClipboard.GetWebElements().Select(e => e.ToContent(null, true)).ToArray();
        if (elements.Length == 0) return;

        var command = new PasteCommand(document.WebEditor, elements, parent);
        document.Queue.AppendNewCommand(command);
        // The elements reported by the paste command become the new selection.
        document.WebElementSelector.SelectMultiple(command.PastedWebElements);

      }
    }

    #endregion

    #region [History]

    public static void Undo()
    {
      // Undo and Redo act only when the current document is a web UI editor, on the queue where
      // this class appends its commands.
      if (ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor editor)
      {
        editor.Queue.Undo();
      }
    }

    public static void Redo()
    {
      if (ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor editor)
      {
        (ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument).Queue.Redo();
      }
    }

    #endregion

    /// <summary>
    /// Queues a re-parenting of the selected elements and passes the recorded states straight
    /// through to ParentChangeCommand.
    /// </summary>
    internal static void ChangeParent(Dictionary<string, ParentChangeCommand.RecordedState> relativePositions)
    {
      Run<IWebElement>(
                (document, elements) =>
                {
                  var pc = new ParentChangeCommand(document.WebEditor, document.WebElementSelector, elements, relativePositions);

                  document.Queue.AppendNewCommand(pc);
                });
    }

    #region [Resize Commands]

    /// <summary>
    /// Move, Resize and Rotate take the selection as IRectangle and pass the offsets or angle
    /// unchanged to one command covering all of it.
    /// </summary>
    public static void Move(Dictionary<string, Point> offsets)
    {
      Run<IRectangle>( (document, rectangles) =>
      {
        document.Queue.AppendNewCommand(new MultiMoveCommand(rectangles, offsets));
      });
    }

    public static void Resize(Dictionary<string, Bounds> offsets)
    {
      Run<IRectangle>( (document, rectangles) =>
      {
        document.Queue.AppendNewCommand(new MultiResizeCommand(rectangles, offsets));
      });
    }

    public static void Rotate(double angle)
    {
      Run<IRectangle>(
                (document, rectangles) =>
                {
                  var rc = new RotateCommand(rectangles, angle);
                  document.Queue.AppendNewCommand(rc);
                });
    }

    #endregion

    #region [Commands]

    public static void ToggleLock()
    {
      Run<IWebElement>(
                (document, elements) =>
                {
                  // The flag is true when at least one selected element is unlocked, and false
                  // only when all are locked. Example: one locked and one unlocked element give
                  // true; two locked elements give false.
                  bool isLocked = elements.Any(i => !i.IsLocked);
                  document.Queue.AppendNewCommand(new SetLockCommand(elements, isLocked));
                });
    }

    public static void Export()
    {
      var document = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
      if (document == null) return;

      // The whole selection is handed to the export; no count check is made here.
      IExportable[] exportables =  document.WebElementSelector.Multiple;

      ImportExportHelper.StartExport(exportables);
    }

    #endregion

    #region [ZOrder Commands]

    public static void BringForward()
    {
      Run<IWebElement>(
                (editor, elements) =>
                {
                  // The four z-order actions differ only in the ZOrderCommand value passed to
                  // SetZOrderCommand.
                  editor.Queue.AppendNewCommand(new SetZOrderCommand(elements, new ZOrderCommandArgs(editor.WebEditor, ZOrderCommand.BringForward)));
                });
    }

    public static void SendBackward()
    {
      Run<IWebElement>(
                (editor, elements) =>
                {
                  editor.Queue.AppendNewCommand(new SetZOrderCommand(elements, new ZOrderCommandArgs(editor.WebEditor, ZOrderCommand.SendBackward)));
                });
    }

    public static void SendToBottom()
    {
      Run<IWebElement>(
                (editor, elements) =>
                {
                  editor.Queue.AppendNewCommand(new SetZOrderCommand(elements, new ZOrderCommandArgs(editor.WebEditor, ZOrderCommand.SendToBottom)));
                });
    }

    public static void BringToTop()
    {
      Run<IWebElement>(
                (editor, elements) =>
                {
                  editor.Queue.AppendNewCommand(new SetZOrderCommand(elements, new ZOrderCommandArgs(editor.WebEditor, ZOrderCommand.BringToTop)));
                });
    }

    #endregion

    public static void Rename(IApplicationComponent component, String newName)
    {

      // Renaming to the current short name queues nothing. Because Run requires at least one
      // selected element, nothing is queued with an empty selection. The command targets component
      // by its full Handle.Name, not by the selection.
      if (component.Handle.ShortName == newName) return;

      Run<IWebElement>(
                (editor, elements) =>
                {
                  editor.Queue.AppendNewCommand(new SetNameCommand(component.Handle.Name, newName));
                });
    }

    #region [Tags]

    public static void ReplaceTags()
    {
      var document = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
      if (document == null)
        return;

      IApplicationComponent[] components = document.WebElementSelector.Multiple;

      // With nothing selected, no dialog opens.
      if (components == null || components.Length == 0)
        return;

      var replaceTagsWindow = new ReplaceTags();
      replaceTagsWindow.SelectedElements = components;
      WindowManager.ShowCenteredDialog(replaceTagsWindow);
    }

    #endregion

    public static void MoveLineEndPoints(Point startOffset, Point endOffset)
    {
      // Both end-point offsets are packed into one LineSegmentState that the command applies to
      // the selected elements.
      var offsets = new LineSegmentState { StartX = startOffset.X, StartY = startOffset.Y, EndX = endOffset.X, EndY = endOffset.Y };

      Run<IWebElement>(
                (editor, elements) =>
                {
                  editor.Queue.AppendNewCommand(new MoveLineEndPointsCommand(elements, offsets));
                });
    }


    #region [Grouping & Ungrouping controls]

    public static void GroupOrUngroupControls()
    {
      var document = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
      if (document == null)
        return;
        IWebElement[] components = document.WebElementSelector.Multiple.ToArray();
        // A single selected group proxy is ungrouped. Any other selection, including several
        // groups, is grouped.
        if (components.Length == 1 && components[0] is CjsGroupProxy)
            UngroupControls();
        else
            GroupControls();
    }

    public static void GroupControls()
    {
      // Only elements sharing the first selected element's parent are grouped. Example: with A and
      // B inside a panel and C on the page, and A selected first, only A and B are grouped.
      RunOnlyOnSameLevel<IWebElement>((document, elements) =>
      {
        var command = new GroupingCommand(document.WebEditor, document.WebElementSelector, elements, true);
        document.Queue.AppendNewCommand(command);
        document.WebElementSelector.ClearSelection();
        // The group elements reported by the command replace the old selection.
        document.WebElementSelector.SelectMultiple(command.GroupElements);
      });
    }

    public static void UngroupControls()
    {
      // Ungrouping needs exactly one selected element that is a CjsGroupProxy. The bounds of 1 and
      // 1 reject a multi-selection before filtering and a single non-group element after it.
      Run<IWebElement, CjsGroupProxy>((document, elements) =>
      {
        var command = new GroupingCommand(document.WebEditor, document.WebElementSelector, elements, false);
        document.Queue.AppendNewCommand(command);
        document.WebElementSelector.ClearSelection();
        document.WebElementSelector.SelectMultiple(command.GroupElements);
      }, 1, 1);
    }
    #endregion

    /// <summary>
    /// Queues the add on the current document's queue and returns the element the command reports
    /// as created.
    /// </summary>
    public static IWebElement CreateNewWebElement(IWebEditor webEditor, string type, Point position, string parentGuid = null)
    {
      var command = new AddNewWebElementCommand(webEditor, type, position, parentGuid);
      ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(command);
      return command.CreatedWebElement;
    }

    #region [private helpers]


    /// <summary>
    /// Same as Run&lt;T, T&gt;, with no filtering beyond the cast to T.
    /// </summary>
    internal static void Run<T>(Action<WebUIDocumentEditor, T[]> action, int minSelection = 1,
                                       int maxSelection = Int32.MaxValue)
    {
      Run<T, T>(action, minSelection, maxSelection);
    }

    /// <summary>
    /// The selection count is checked twice: first on the whole selection cast to T, then after
    /// keeping only elements of type FT. Cast throws if a selected element is not a T, while OfType
    /// silently drops elements that are not FT. Example with bounds 1 and 1: one group proxy passes
    /// both checks; two elements fail the first check; one plain element passes the first check but
    /// leaves zero after filtering, so the action is skipped.
    /// </summary>
    internal static void Run<T, FT>(Action<WebUIDocumentEditor, T[]> action, int minSelection = 1,
                                           int maxSelection = Int32.MaxValue) where FT : T
    {
      var document = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
      if (document == null)
      {
        return;
      }

      var allelements = document.WebElementSelector.Multiple.Cast<T>().ToArray();
      if (allelements == null || allelements.Length < minSelection || allelements.Length > maxSelection)
      {
        return;
      }
      var elements = allelements.OfType<FT>().Cast<T>().ToArray();

      if (elements.Length < minSelection || elements.Length > maxSelection)
      {
        return;
      }

      action(document, elements);
    }


    /// <summary>
    /// Same as RunOnlyOnSameLevel&lt;T, T&gt;.
    /// </summary>
    internal static void RunOnlyOnSameLevel<T>(Action<WebUIDocumentEditor, T[]> action, int minSelection = 1,
                                 int maxSelection = Int32.MaxValue)
    {
      RunOnlyOnSameLevel<T, T>(action, minSelection, maxSelection);
    }

    /// <summary>
    /// Bounds are checked against the unfiltered selection. The action then receives the elements
    /// whose Parent equals the first selected element's Parent, narrowed to FT.
    /// </summary>
    internal static void RunOnlyOnSameLevel<T, FT>(Action<WebUIDocumentEditor, T[]> action, int minSelection = 1,
                                 int maxSelection = Int32.MaxValue) where FT : T
    {
      var document = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
      var allelements = document?.WebElementSelector.Multiple;
      if (allelements == null || allelements.Length < minSelection || allelements.Length > maxSelection)
      {
        return;
      }
      var refItem = allelements[0];
      var elements = allelements.Where(e => e.Parent == refItem.Parent).Cast<T>().ToArray().OfType<FT>().Cast<T>().ToArray();
      action(document, elements);
    }

    /// <summary>
    /// Copies the element references into a new array typed IApplicationComponent[] of the same
    /// length; the input array is left as is.
    /// </summary>
    public static IApplicationComponent[] ToComponents(this IWebElement[] components)
    {
      var result = new IApplicationComponent[components.Length];
      Array.Copy(components, result, components.Length);

      return result;
    }

    #endregion

    /// <summary>
    /// True only when a web UI document is current and its single selected element reports
    /// HandleNavigationKey as true. It is false with no web document or no single selection.
    /// </summary>
    public static bool NavigationKeyEventsHandledBySelectedControl
    {
      get
      {
        var document = ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
        if (document == null) return false;
        return document.WebElementSelector.Single?.HandleNavigationKey == true;
      }
    }

    /// <summary>
    /// The static grid flag is flipped once, and the new value is then pushed to the WebEditor of
    /// every open web UI document, not just the current one.
    /// </summary>
    public static void ToggleGrid()
    {
      WebUIDocumentEditor.ShowGrid = !WebUIDocumentEditor.ShowGrid;
      foreach (var doc in ServiceLocator.Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments)
      {
        if (doc is WebUIDocumentEditor webDocument)
          webDocument.WebEditor.ShowGrid = WebUIDocumentEditor.ShowGrid;
      }
    }
  }
}
