namespace Cognex.Designer.WebHMI.IDE
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Reactive.Concurrency;
    using System.Windows;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.Utils;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.Serialization.Json;
    using Cognex.Designer.WebHMI.IDE.Actions;
    using Cognex.Designer.WebHMI.IDE.Commands;
    using Cognex.Designer.WebHMI.IDE.DocumentEditors;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.ServiceLocator;
    using ICommand = Cognex.Designer.IDE.Internal.Commands.ICommand;
    using ZOrderCommand = Cognex.Designer.WebHMI.IDE.Commands.ZOrderCommand;
    using ZOrderCommandArgs = Cognex.Designer.WebHMI.IDE.Commands.ZOrderCommandArgs;
    using Cognex.Designer.Templates.IDE.Internal;
    using Cognex.Designer.Scripting.IDE.Internal.Windows;

    /// <summary>
    /// WebHMI main application actions.
    /// </summary>
    public static class WebHMIActions
    {
        #region WebHMI Actions
        #region New WebPage
        /// <summary>
        /// This command implementation
        /// </summary>
        /// <param name="pathToFolder">The path to folder.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NewWebPage(string pathToFolder)
        {
            var registerService = Host.Register;
            var registeredWebUIService = (WebUIService)registerService.GetComponent(Reg.AwuiWebUIService);

            // The new page is created in the given folder and opened in an editor at once.
            WebPage container = registeredWebUIService.CreateNewPage(pathToFolder);
            Locator.Current.GetInstance<IDocumentManager>().OpenEditor(container, "");
        }
        #endregion

        #region Cut
        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Cut()
        {
            WebUIDocumentEditor editor = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
            if (editor == null)
            {
                return;
            }

            // A single selected element that handles the clipboard itself does the cut through the
            // web editor by GUID. Everything else, including no selection, uses the designer
            // clipboard path.
            if (!(editor.WebElementSelector.Single is IClipboardProvider cp && cp.HandlesClipboard))
            {
                Run<IWebElement>((doc, elements) =>
                {
                    // The copy is taken before the delete command is queued, so the clipboard
                    // holds the elements as they are before deletion.
                    WebHMIClipboard.Copy(elements);
                    doc.Queue.AppendNewCommand(new DeleteCommand(doc.webEditor, elements));
                    // The deleted elements must not stay selected.
                    doc.WebElementSelector.ClearSelection();
                });
            }
            else
            {
                (editor.WebEditor as WebEditor).ExecuteCutToClipboard(((IWebElement)editor.WebElementSelector.Single).GUID);
            }
        }
        #endregion

        #region Copy
        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Copy()
        {
            Run<IWebElement>(CopyAction);
        }

        /// <summary>
        /// This command implementation
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="elements">The elements.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyAction(WebUIDocumentEditor doc, IWebElement[] elements)
        {
            // Zero or several elements always go to the designer clipboard. Only a lone element
            // may hand the copy to its own clipboard handling.
            if (elements.Length != 1)
            {
                WebHMIClipboard.Copy(elements);
                return;
            }

            IWebElement element = elements.SingleOrDefault();
            if (element is IClipboardProvider cp && cp.HandlesClipboard)
            {
                // This uses the current document again rather than the doc argument. Without a
                // WebUI document the copy is skipped.
                if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor editor))
                {
                    return;
                }
                WebEditor webEditor = editor.WebEditor as WebEditor;
                webEditor.ExecuteCopyToClipboard(((IWebComponent)elements[0]).GUID);
            }
            else
            {
                WebHMIClipboard.Copy(elements);
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Delete()
        {
            Run<IWebElement>((document, elements) =>
            {
                document.Queue.AppendNewCommand(new DeleteCommand(document.webEditor, elements));
                document.WebElementSelector.ClearSelection();
            });
        }
        #endregion

        #region Paste

        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Paste()
        {
            if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor editor))
            {
                return;
            }

            // When the single selected element handles the clipboard, the paste goes to it by GUID
            // and no designer command is queued.
            IClipboardProvider cp = editor.WebElementSelector.Single as IClipboardProvider;
            if (cp != null && cp.HandlesClipboard)
            {
                WebEditor webEditor = editor.WebEditor as WebEditor;
                webEditor.ExecutePaste(editor.WebElementSelector.Single.GUID);
                return;
            }

            IProjectComponentContainer component;
            IWebElement selected = editor.WebElementSelector.Single;
            // The paste target is chosen in order: the selected element if it accepts pastes, then
            // its parent if that accepts, otherwise the page being edited.
            if (selected != null && selected.AcceptDesignerPaste)
            {
                component = (IProjectComponentContainer)selected;
            }
            else if (selected?.Parent is IWebElement parent && parent.AcceptDesignerPaste)
            {
                component = (IProjectComponentContainer)parent;
            }
            else
            {
                component = editor.Subject as WebPage;
            }

            // The selection is cleared before reading the clipboard. An empty clipboard therefore
            // still leaves nothing selected.
            editor.WebElementSelector.ClearSelection();

            ProjectContent[] content = WebHMIClipboard.GetWebElements().Select(element => ProjectContentFactories.ToContent((IProjectComponent)element, null, true)).ToArray();
            if (content.Length == 0)
            {
                return;
            }

            var command = new PasteCommand(editor.webEditor, content, component);
            editor.Queue.AppendNewCommand(command);

            // This is read after the command is appended, so the new selection is exactly the
            // pasted elements.
            editor.WebElementSelector.SelectMultiple(command.PastedWebElements);
        }
        #endregion

        #region Undo & Redo
        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Undo()
        {
            if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor editor))
            {
                return;
            }

            // Each editor has its own queue, so undo affects only the current document.
            editor.Queue.Undo();
        }

        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Redo()
        {
            if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor editor))
            {
                return;
            }

            // Like Undo, this acts only on the current document's queue.
            editor.Queue.Redo();
        }
        #endregion

        #region Move
        /// <summary>
        /// This command implementation
        /// </summary>
        /// <param name="offsets">The offsets.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Move(Dictionary<string, Point> offsets)
        {
            // Every selected element must be an IRectangle. The whole offsets map goes to the
            // command unchanged.
            Run<IRectangle>((document, rectangles) =>
            {
                document.Queue.AppendNewCommand(
                    new MultiMoveCommand(rectangles, offsets));
            });
        }
        #endregion

        #region Keyboard Navigation

        /// <summary>
        /// Gets a value indicating whether it's the selected control itself that handles the navigation keys.
        /// </summary>
        public static bool NavigationKeyEventsHandledBySelectedControl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Without a WebUI document there is no selected control, so the designer handles
                // the keys.
                if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument
                        is WebUIDocumentEditor webEditor))
                {
                    return false;
                }

                // When Single yields no web element, the designer handles the keys.
                if (!(webEditor.WebElementSelector.Single is IWebElement selectedWebElement))
                {
                    return false;
                }

                return selectedWebElement.HandleNavigationKey;
            }
        }
        #endregion

        #region ChangeParent
        /// <summary>
        /// This command implementation
        /// </summary>
        /// <param name="relativePositions">The relative positions.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ChangeParent(Dictionary<string, ParentChangeCommand.RecordedState> relativePositions)
        {
            // The recorded states must be captured by the caller before this runs. The command
            // only receives them.
            Run<IWebElement>((document, elements) =>
            {
                ParentChangeCommand command = new ParentChangeCommand(document.webEditor, document.WebElementSelector, elements, relativePositions);
                document.Queue.AppendNewCommand(command);
            });
        }
        #endregion

        #region Resize
        /// <summary>
        /// This command implementation
        /// </summary>
        /// <param name="offsets">The offsets.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Resize(Dictionary<string, Bounds> offsets)
        {
            // Every selected element must be an IRectangle. The bounds map goes to the command
            // unchanged.
            Run<IRectangle>((document, rectangles) =>
            {
                document.Queue.AppendNewCommand(
                    new MultiResizeCommand(rectangles, offsets));
            });
        }
        #endregion

        #region Rotate
        /// <summary>
        /// This command implementation
        /// </summary>
        /// <param name="angle">The angle.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Rotate(double angle)
        {
            // One angle is applied to all selected rectangles.
            Run<IRectangle>((document, rectangles) =>
            {
                document.Queue.AppendNewCommand(
                    new RotateCommand(rectangles, angle));
            });
        }
        #endregion

        #region Lock/Unlock
        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ToggleLock()
        {
            Run<IWebElement>((document, elements) =>
            {
                // if there are two or more components, they could be a mixture or locked and unlocked components
                // in such cases, we lock all of them
                bool lockComponents = elements.Any(i => !i.IsLocked);
                // If all are already locked, Any is false and all are unlocked. Example: 2 locked
                // and 1 unlocked gives lock on all 3.
                document.Queue.AppendNewCommand(new SetLockCommand(elements, lockComponents));
            });
        }
        #endregion

        #region Export Action
        /// <summary>
        /// This action method lets interested clients to export the selected prototypes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Export()
        {
            if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor editor))
            {
                return;
            }

            // The whole selection is exported with no count check.
            var exportables = editor.WebElementSelector.Multiple;
            ImportExportHelper.StartExport(exportables);
        }
        #endregion
        #region ZOrder Actions
        #region Bring forward
        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BringForward()
        {
            // All four z-order actions pass the whole selection and differ only in the
            // ZOrderCommand value.
            Run<IWebElement>((editor, elements) => editor.Queue.AppendNewCommand(new SetZOrderCommand(elements,
                new ZOrderCommandArgs(editor.webEditor, ZOrderCommand.BringForward))));
        }
        #endregion

        #region Send backward
        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendBackward()
        {
            Run<IWebElement>((editor, elements) => editor.Queue.AppendNewCommand(new SetZOrderCommand(elements,
                new ZOrderCommandArgs(editor.webEditor, ZOrderCommand.SendBackward))));
        }
        #endregion

        #region Send to bottom
        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendToBottom()
        {
            Run<IWebElement>((editor, elements) => editor.Queue.AppendNewCommand(new SetZOrderCommand(elements,
                new ZOrderCommandArgs(editor.webEditor, ZOrderCommand.SendToBottom))));
        }
        #endregion

        #region Bring to front
        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BringToTop()
        {
            Run<IWebElement>((editor, elements) => editor.Queue.AppendNewCommand(new SetZOrderCommand(elements,
                new ZOrderCommandArgs(editor.webEditor, ZOrderCommand.BringToTop))));
        }
        #endregion
        #endregion

        #region Rename Action
        /// <summary>
        /// This command implementation
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="newName">The new name.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Rename(IApplicationComponent component, string newName)
        {
            // Only the short name is compared, but the command is given the full name. An
            // unchanged short name queues nothing.
            if ((string)component.Handle.ShortName == newName)
            {
                return;
            }

            // The selection is not used, but Run still requires a WebUI document and at least one
            // selected element before renaming.
            Run<IWebElement>((editor, elements) =>
                editor.Queue.AppendNewCommand(
                    new SetNameCommand((string)component.Handle.Name, newName)));
        }

        #endregion

        #region Replace Tags Action
        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReplaceTags()
        {
            if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor editor))
            {
                return;
            }

            IWebElement[] selectedElements = editor.WebElementSelector.Multiple;
            // Without a selection, no dialog is shown.
            if (selectedElements == null)
            {
                return;
            }

            if (selectedElements.Length == 0)
            {
                return;
            }

            var windowsReplaceTags = new ReplaceTags();

            // No copy is made: array covariance makes this the same array the selector returned.
            IApplicationComponent[] elements = selectedElements;

            windowsReplaceTags.SelectedElements = elements;

            WindowManager.ShowCenteredDialog(windowsReplaceTags);
        }
        #endregion

        #region MoveLineEndPoints
        /// <summary>
        /// This command implementation
        /// </summary>
        /// <param name="startOffset">The start offset.</param>
        /// <param name="endOffset">The end offset.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveLineEndPoints(Point startOffset, Point endOffset)
        {
            // The state holds the offsets as given, not absolute end positions.
            var state = new LineSegmentState();
            state.StartX = startOffset.X;
            state.StartY = startOffset.Y;
            state.EndX = endOffset.X;
            state.EndY = endOffset.Y;

            Run<IWebElement>((document, elements) => document.Queue.AppendNewCommand(
                new MoveLineEndPointsCommand(elements, state)));
        }

        #endregion

        #region GroupingControls Actions

        /// <summary>
        /// Groups or Ungroups the controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GroupOrUngroupControls()
        {
            if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor editor))
                return;

            // An empty selection goes to GroupControls, which then does nothing.
            var selected = editor.WebElementSelector.Multiple.ToArray();

            // if one component and the component is a group, then ungroup
            if (selected.Length == 1 && selected[0] is CjsGroupProxy)
            {
                UngroupControls();
            }
            else
            {
                GroupControls();
            }
        }

        /// <summary>
        /// Groups the controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GroupControls()
        {
            // Grouping only applies to elements that share the first selected element's parent.
            RunOnlyOnSameLevel<IWebElement>((document, elements) =>
            {
                var command = new GroupingCommand(document.webEditor, document.WebElementSelector, elements, true);
                document.Queue.AppendNewCommand(command);
                // The selection is replaced with the command's result, so the group is selected
                // after grouping.
                document.WebElementSelector.ClearSelection();
                document.WebElementSelector.SelectMultiple(command.GroupElements);
            });
        }

        /// <summary>
        /// Ungroups the controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UngroupControls()
        {
            // Exactly one selected element is required, and it must be a CjsGroupProxy, or nothing
            // happens.
            Run<IWebElement, CjsGroupProxy>((document, elements) =>
            {
                GroupingCommand command = new GroupingCommand(document.webEditor, document.WebElementSelector, elements, false);
                document.Queue.AppendNewCommand(command);
                document.WebElementSelector.ClearSelection();
                // After ungrouping, the selection becomes the elements reported by the command.
                document.WebElementSelector.SelectMultiple(command.GroupElements);
            }, 1, 1);
        }
        #endregion

        #region Action helpers

        /// <summary>
        /// function to handle the CurrentDocument being WebUI and the SelectedWebElements being restricted between minSelection and maxSelection
        /// function also handle the common implementation of converting the array elements to the correct type based on the FullType generic
        /// </summary>
        /// <typeparam name="T">the type of elements that the action wants</typeparam>
        /// <param name="action">the web ui action we want to run</param>
        /// <param name="minSelection">the minimum number of elements we want</param>
        /// <param name="maxSelection">the max number of elements we want</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Run<T>(Action<WebUIDocumentEditor, T[]> action, int minSelection = 1, int maxSelection = int.MaxValue)
        {
            // FT equals T here, so the second filter keeps every element and only the count check
            // matters.
            Run<T, T>(action, minSelection, maxSelection);
        }

        /// <summary>
        /// function to handle the CurrentDocument being WebUI and the SelectedWebElements being restricted between minSelection and maxSelection
        /// function also handle the common implementation of converting the array elements to the correct type based on the FullType generic
        /// </summary>
        /// <typeparam name="T">the type of elements that the action wants</typeparam>
        /// <typeparam name="FT">the specific type of element we want to filter with - easier than having a predicate to do an OfType call</typeparam>
        /// <param name="action">the web ui action we want to run</param>
        /// <param name="minSelection">the minimum number of elements we want</param>
        /// <param name="maxSelection">the max number of elements we want</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Run<T, FT>(Action<WebUIDocumentEditor, T[]> action, int minSelection = 1, int maxSelection = int.MaxValue) where FT : T
        {
            // check the current doc is valid and a webDoc
            if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor webEditor))
            {
                return;
            }

            // Cast, not OfType: every selected element must already be a T, or this throws instead
            // of skipping it. So Run<IRectangle> assumes the whole selection is rectangles.
            T[] elements = webEditor.WebElementSelector.Multiple.Cast<T>().ToArray();
            // check there are elements and the count is allowed
            if (elements == null || elements.Length < minSelection || elements.Length > maxSelection)
            {
                // With the default minimum of 1, an empty selection ends here and no command is
                // queued.
                return;
            }

            // filter elements, casting to the required full types
            elements = elements.OfType<FT>().Cast<T>().ToArray();
            // re-check there are elements and the count is allowed
            if (elements.Length < minSelection || elements.Length > maxSelection)
            {
                // This is reached when filtering to FT removes elements. For example,
                // UngroupControls with one selected element that is not a CjsGroupProxy leaves 0
                // elements, which is below the minimum of 1.
                return;
            }

            // run the requested action
            action(webEditor, elements);
        }

        /// <summary>
        /// function to handle the CurrentDocument being WebUI and the SelectedWebElements being restricted between minSelection and maxSelection and only on 1 logical level
        /// 1 logical level being elements at top level or sharing the same parent
        /// function also handle the common implementation of converting the array elements to the correct type based on the FullType generic
        /// </summary>
        /// <typeparam name="T">the type of elements that the action wants</typeparam>
        /// <param name="action">the web ui action we want to run</param>
        /// <param name="minSelection">the minimum number of elements we want</param>
        /// <param name="maxSelection">the max number of elements we want</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunOnlyOnSameLevel<T>(Action<WebUIDocumentEditor, T[]> action, int minSelection = 1, int maxSelection = int.MaxValue)
        {
            // FT equals T here, so only the same-parent filter narrows the selection.
            RunOnlyOnSameLevel<T, T>(action, minSelection, maxSelection);
        }

        /// <summary>
        /// function to handle the CurrentDocument being WebUI and the SelectedWebElements being restricted between minSelection and maxSelection and only on 1 logical level
        /// 1 logical level being elements at top level or sharing the same parent
        /// function also handle the common implementation of converting the array elements to the correct type based on the FullType generic
        /// </summary>
        /// <typeparam name="T">the type of elements that the action wants</typeparam>
        /// <typeparam name="FT">the specific type of element we want to filter with - easier than having a predicate to do an OfType call</typeparam>
        /// <param name="action">the web ui action we want to run</param>
        /// <param name="minSelection">the minimum number of elements we want</param>
        /// <param name="maxSelection">the max number of elements we want</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunOnlyOnSameLevel<T, FT>(Action<WebUIDocumentEditor, T[]> action, int minSelection = 1, int maxSelection = int.MaxValue) where FT : T
        {
            // check the current doc is valid and a webDoc
            WebUIDocumentEditor webEditor = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;

            // A non-WebUI document gives null here and ends at the count check. Elements whose
            // parent differs from the first selected element's parent are later dropped without
            // notice, and the count is not checked again. Example: select A and B on the page,
            // then C inside a group, and only A and B are passed on. Select C first, and only C
            // and its siblings are passed on.
            IWebElement[] webELements = webEditor?.WebElementSelector.Multiple;
            // check there are elements and the count is allowed
            if (webELements == null || webELements.Length < minSelection || webELements.Length > maxSelection)
            {
                return;
            }

            // we need to hard clamp the elements to have the same parent
            // so keep those on the same level as the first elements
            // get it's parent
            var firstParent = webELements[0];     // the first selected element is the reference for level
            // filter elements, casting to the required full types and on same level
            T[] elements = webELements.Where(e => e.Parent == firstParent.Parent).Cast<T>().ToArray().OfType<FT>().Cast<T>().ToArray();

            // run the requested action
            action(webEditor, elements);
        }

        /// <summary>
        /// function to get an array of actual type components from an array of IWebElement 
        /// </summary>
        /// <param name="components">an array of items to convert</param>
        /// <returns>the correctly typed array</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IApplicationComponent[] ToComponents(this IWebElement[] components)
        {
            // declare a variable to hold the components which will be returned
            var typedComponents = new IApplicationComponent[components.Length];
            // copy from IWebElement[] to IApplicationComponent[]
            Array.Copy(components, typedComponents, components.Length);
            // return the Components
            return typedComponents;
        }

        #endregion

        #region  Toggle Grid
        /// <summary>
        /// This command implementation
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ToggleGrid()
        {
            // The flag is shared by all WebUI editors. It is flipped once and then copied to each
            // open one so they all agree.
            WebUIDocumentEditor.ShowGrid = !WebUIDocumentEditor.ShowGrid;
            foreach (DocumentEditor editor in Locator.Current.GetInstance<IDocumentManager>().CurrentDocuments)
            {
                // Other kinds of open documents have no grid and are skipped.
                if (!(editor is WebUIDocumentEditor webEditor))
                    continue;
                webEditor.webEditor.ShowGrid = WebUIDocumentEditor.ShowGrid;
            }
        }
        #endregion
        #endregion
    }
}
