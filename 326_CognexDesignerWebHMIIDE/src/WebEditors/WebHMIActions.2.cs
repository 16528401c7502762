/*
 * Routes web toolstrip commands to the web page editor that is active in the document manager.
 * Most actions look up the current document as a WebUIDocumentEditor, return quietly if it is not
 * one, read the selection from its WebElementSelector, and append undoable commands to its Queue
 * on its Dispatcher. Run and RunOnlyOnSameLevel handle the shared steps: document lookup,
 * selection count limits and type filtering. Clipboard actions first let a single selected control
 * that handles the clipboard itself do the work through the WebEditor, and otherwise use
 * WebHMIClipboard. Grid visibility is a static flag on WebUIDocumentEditor that is pushed to every
 * open web editor.
 */
using Cognex.Designer.Core;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.Utilities;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Templates.IDE.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Commands;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.WebHMI.IDE.WebEditors {
	/// <summary>
	/// Class containing the actions for displaying and executing in the web toolstrip.
	/// </summary>
	public static class WebHMIActions {
		#region Actions for the web toolstrip

		/// <summary>
		/// Creates the page through the component registered as "WebPages", then opens it in an
		/// editor with an empty second argument.
		/// </summary>
		public static void NewWebPage(string pathToFolder) {
			WebPage page = ((WebUIService)Register.GetComponent("WebPages")).CreateNewPage(pathToFolder);
			Locator.Current.GetInstance<IDocumentManager>(null).OpenEditor(page, "");
		}

		/// <summary>
		/// If a single selected control handles the clipboard itself, it cuts through the web
		/// editor by GUID. Otherwise the selection is copied to WebHMIClipboard and removed with an
		/// undoable DeleteCommand, and the selection is cleared so no deleted element stays
		/// selected.
		/// </summary>
		public static void Cut() {
			WebUIDocumentEditor document = Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument as
				WebUIDocumentEditor;
			if (document == null) return;
			// When there is no single selection, or it is not an IClipboardProvider, the
			// null-conditional chain gives false and the generic path runs.
			if ((document.WebElementSelector.Single as IClipboardProvider)?.HandlesClipboard ?? false) {
				(document.WebEditor as WebEditor)?.ExecuteCutToClipboard(document.WebElementSelector.Single.GUID);
				return;
			}

			Run<IWebElement>((document, elements) => {
				WebHMIClipboard.Copy(elements);
				document.Queue.AppendNewCommand(new DeleteCommand(document.WebEditor, elements));
				document.WebElementSelector.ClearSelection();
			});
		}


		public static void Copy() {
			Run<IWebElement>(CopyAction);
		}

		/// <summary>
		/// Looks up the current document again rather than using doc. The provider route applies
		/// only when exactly one element is passed; with two or more elements, even
		/// clipboard-handling controls are copied through WebHMIClipboard.
		/// </summary>
		internal static void CopyAction(WebUIDocumentEditor doc, IWebElement[] elements) {
			WebUIDocumentEditor document = Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument as
				WebUIDocumentEditor;
			if (document == null) return;
			if (elements.Length == 1) {
				if ((elements.SingleOrDefault() as IClipboardProvider)?.HandlesClipboard ?? false) {
					(document.WebEditor as WebEditor)?.ExecuteCopyToClipboard(elements[0].GUID);
					return;
				}
			}

			// Invoke blocks until the copy has run on the document's dispatcher thread.
			document.Dispatcher.Invoke(
				new Action(() => { WebHMIClipboard.Copy(elements); }));
		}

		public static void Delete() {
			Run<IWebElement>((document, elements) => {
				document.Queue.AppendNewCommand(new DeleteCommand(document.WebEditor, elements));
				document.WebElementSelector.ClearSelection();
			});
		}

		/// <summary>
		/// The paste target is the selected element if it accepts designer paste, else its parent
		/// if that parent is an IWebElement that accepts paste, else the page itself. For example,
		/// a plain control selected inside an accepting container pastes into that container.
		/// </summary>
		public static void Paste() {
			WebUIDocumentEditor document = Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument as
				WebUIDocumentEditor;
			if (document == null) return;
			document.Dispatcher.Invoke(
				new Action(() => {
					if ((document.WebElementSelector.Single as IClipboardProvider)?.HandlesClipboard ?? false) {
						(document.WebEditor as WebEditor).ExecutePaste(document.WebElementSelector.Single.GUID);
						return;
					}

					IProjectComponentContainer pasteContainer;
					if (document.WebElementSelector.Single?.AcceptDesignerPaste ?? false) {
						pasteContainer = document.WebElementSelector.Single;
					} else if (document.WebElementSelector.Single?.Parent is IWebElement &&
					    ((IWebElement)document.WebElementSelector.Single?.Parent).AcceptDesignerPaste) {
						pasteContainer = document.WebElementSelector.Single.Parent;
					} else {
						pasteContainer = document.Subject as WebPage;
					}

					// The selection is cleared first, so that afterwards only the pasted elements
					// end up selected.
					document.WebElementSelector.ClearSelection();

					// Each clipboard element becomes a ProjectContent. An empty clipboard appends
					// no command, and the selection stays cleared.
					ProjectContent[] projectContents = WebHMIClipboard.GetWebElements().Select(
							element =>
								Core.Project.ProjectContentFactories.ToContent(element, null, true))
						.ToArray();
					if (projectContents.Length != 0) {
						var paste = new Commands.PasteCommand(document.WebEditor, projectContents, pasteContainer);
						document.Queue.AppendNewCommand(paste);
						document.WebElementSelector.SelectMultiple(paste.PastedWebElements);
					}
				})
			);
		}

		/// <summary>
		/// The queue is fetched again from the current document inside the dispatcher call, not
		/// taken from the captured document.
		/// </summary>
		public static void Undo() {
			WebUIDocumentEditor document = Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument as
				WebUIDocumentEditor;
			if (document == null) return;
			document.Dispatcher.Invoke(new Action(() => {
				Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument.Queue.Undo();
			}));
		}

		public static void Redo() {
			WebUIDocumentEditor document = Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument as
				WebUIDocumentEditor;
			if (document == null) return;
			document.Dispatcher.Invoke(new Action(() => {
				Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument.Queue.Redo();
			}));
		}

		/// <summary>
		/// Run casts every selected element to IRectangle. Enumerable.Cast throws if any selected
		/// element is not one.
		/// </summary>
		public static void Move(Dictionary<string, Point> offsets) {
			Run<IRectangle>((document, rectangles) => {
				document.Queue.AppendNewCommand(new MultiMoveCommand(rectangles, offsets));
			});
		}

		/// <summary>
		/// Returns true only when a web document is current and its single selected control has
		/// HandleNavigationKey set. No document or no single selection gives false.
		/// </summary>
		public static bool NavigationKeyEventsHandledBySelectedControl {
			get {
				WebUIDocumentEditor document = Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument as
					WebUIDocumentEditor;
				return document?.WebElementSelector.Single?.HandleNavigationKey == true;
			}
		}

		internal static void ChangeParent(Dictionary<string, ParentChangeCommand.RecordedState> relativePositions) {
			Run<IWebElement>((document, elements) => {
				ParentChangeCommand command =
					new ParentChangeCommand(document.WebEditor, document.WebElementSelector, elements, relativePositions);
				document.Queue.AppendNewCommand(command);
			});
		}

		public static void Resize(Dictionary<string, Bounds> offsets) {
			Run<IRectangle>((document, rectangles) => {
				document.Queue.AppendNewCommand(new MultiResizeCommand(rectangles, offsets));
			});
		}

		public static void Rotate(double angle) {
			Run<IRectangle>((document, rectangles) => {
				document.Queue.AppendNewCommand(new RotateCommand(rectangles, angle));
			});
		}

		/// <summary>
		/// If any selected element is unlocked, all of them are locked; they are unlocked only when
		/// every one is already locked. For example, three elements with one unlocked all become
		/// locked.
		/// </summary>
		public static void ToggleLock() {
			Run<IWebElement>((document, elements) => {
				bool shouldLock = elements.Any(i => !i.IsLocked);
				document.Queue.AppendNewCommand(new SetLockCommand(elements, shouldLock));
			});
		}

		/// <summary>
		/// The whole multi-selection is handed to ImportExportHelper on the dispatcher, without a
		/// count check.
		/// </summary>
		public static void Export() {
			WebUIDocumentEditor document = Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument as
				WebUIDocumentEditor;
			if (document == null) return;
			document.Dispatcher.Invoke(new Action(() => {
				IExportable[] array = document.WebElementSelector.Multiple;
				ImportExportHelper.StartExport(array, null);
			}));
		}

		/// <summary>
		/// The four z-order actions differ only in the ZOrderCommand value passed in
		/// ZOrderCommandArgs.
		/// </summary>
		public static void BringForward() {
			Run((WebUIDocumentEditor editor, IWebElement[] elements) => {
				editor.Queue.AppendNewCommand(new SetZOrderCommand(elements,
					new ZOrderCommandArgs(editor.WebEditor, ZOrderCommand.BringForward)));
			});
		}

		public static void SendBackward() {
			Run((WebUIDocumentEditor editor, IWebElement[] elements) => {
				editor.Queue.AppendNewCommand(new SetZOrderCommand(elements,
					new ZOrderCommandArgs(editor.WebEditor, ZOrderCommand.SendBackward)));
			});
		}

		public static void SendToBottom() {
			Run((WebUIDocumentEditor editor, IWebElement[] elements) => {
				editor.Queue.AppendNewCommand(new SetZOrderCommand(elements,
					new ZOrderCommandArgs(editor.WebEditor, ZOrderCommand.SendToBottom)));
			});
		}

		public static void BringToTop() {
			Run((WebUIDocumentEditor editor, IWebElement[] elements) => {
				editor.Queue.AppendNewCommand(new SetZOrderCommand(elements,
					new ZOrderCommandArgs(editor.WebEditor, ZOrderCommand.BringToTop)));
			});
		}

		/// <summary>
		/// The no-op check compares against the short name, but the command is given the full Name.
		/// Run still requires at least one selected element, so nothing is renamed when the
		/// selection is empty, even though the elements are unused.
		/// </summary>
		public static void Rename(IApplicationComponent component, string newName) {
			if (component.Handle.ShortName == newName) {
				return;
			}

			Run((WebUIDocumentEditor editor, IWebElement[] elements) => {
				editor.Queue.AppendNewCommand(new SetNameCommand(component.Handle.Name, newName));
			});
		}

		/// <summary>
		/// The selection is captured before the dispatcher call, and the dialog opens centered with
		/// those elements.
		/// </summary>
		public static void ReplaceTags() {
			WebUIDocumentEditor document = Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument as
				WebUIDocumentEditor;
			if (document == null) return;
			IWebElement[] elements = document.WebElementSelector.Multiple;
			if (elements == null || elements.Length == 0) {
				return;
			}

			document.Dispatcher.Invoke(new Action(() => {
				ReplaceTags replaceTags = new ReplaceTags {
					SelectedElements = elements
				};
				WindowManager.ShowCenteredDialog(replaceTags);
			}));
		}

		/// <summary>
		/// The two offsets are packed into one LineSegmentState, which the command applies to every
		/// selected element.
		/// </summary>
		public static void MoveLineEndPoints(Point startOffset, Point endOffset) {
			var state = new LineSegmentState() {
				StartX = startOffset.X,
				StartY = startOffset.Y,
				EndX = endOffset.X,
				EndY = endOffset.Y
			};
			Run((WebUIDocumentEditor editor, IWebElement[] elements) => {
				editor.Queue.AppendNewCommand(new MoveLineEndPointsCommand(elements, state));
			});
		}

		/// <summary>
		/// Exactly one selected CjsGroupProxy means ungroup. Any other selection means group, and
		/// GroupControls then returns on its own when nothing is selected.
		/// </summary>
		public static void GroupOrUngroupControls() {
			WebUIDocumentEditor document = Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument as WebUIDocumentEditor;
			if(document == null) return;
			var selectedItems = document.WebElementSelector.Multiple.ToArray();
			if(selectedItems.Length == 1 && selectedItems[0] is CjsGroupProxy) {
				UngroupControls();
				return;
			}

			GroupControls();
		}

		/// <summary>
		/// Only elements that share the first selected element's parent are grouped. Afterwards the
		/// selection is replaced by the command's GroupElements.
		/// </summary>
		public static void GroupControls() {
			RunOnlyOnSameLevel((WebUIDocumentEditor document, IWebElement[] elements) => {
				GroupingCommand command =
					new GroupingCommand(document.WebEditor, document.WebElementSelector, elements, true);
				document.Queue.AppendNewCommand(command);

				document.WebElementSelector.ClearSelection();
				document.WebElementSelector.SelectMultiple(command.GroupElements);
			});
		}

		public static void UngroupControls() {
			// The limits 1 and 1 require exactly one selected element, and it must be a
			// CjsGroupProxy.
			Run<IWebElement, CjsGroupProxy>((document, elements) => {
				GroupingCommand command =
					new GroupingCommand(document.WebEditor, document.WebElementSelector, elements, false);
				document.Queue.AppendNewCommand(command);

				document.WebElementSelector.ClearSelection();
				document.WebElementSelector.SelectMultiple(command.GroupElements);
			}, 1, 1);
		}

		#endregion

		#region Hepler functions

		/// <summary>
		/// The command goes to the current document's queue, and the method returns whatever the
		/// command exposes as CreatedWebElement once it has been appended.
		/// </summary>
		public static IWebElement CreateNewWebElement(IWebEditor webEditor, string type, Point position,
			string parentGuid = null) {
			AddNewWebElementCommand command =
				new AddNewWebElementCommand(webEditor, type, position, parentGuid);
			Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument.Queue.AppendNewCommand(command);
			return command.CreatedWebElement;
		}

		/// <summary>
		/// Passes T as the filter type, so the filtering step in Run&lt;T, FT&gt; keeps every
		/// element.
		/// </summary>
		internal static void Run<T>(Action<WebUIDocumentEditor, T[]> action, int minSelection = 1,
			int maxSelection = Int32.MaxValue) {
			Run<T, T>(action, minSelection, maxSelection);
		}

		/// <summary>
		/// The count limits are checked both before and after filtering to FT. For example,
		/// UngroupControls with one ordinary control selected passes the first check (1), but
		/// filtering leaves 0, so it returns.
		/// </summary>
		internal static void Run<T, FT>(Action<WebUIDocumentEditor, T[]> action, int minSelection = 1, int maxSelection =
			Int32.MaxValue) where FT : T {
			WebUIDocumentEditor document = Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument as
				WebUIDocumentEditor;
			if (document == null) return;
			T[] elements = document.WebElementSelector.Multiple.Cast<T>().ToArray();
			if (elements == null || elements.Length < minSelection || elements.Length > maxSelection) {
				return;
			}

			elements = elements.OfType<FT>().Cast<T>().ToArray();
			if (elements.Length < minSelection || elements.Length > maxSelection) {
				return;
			}

			// The action runs synchronously on the document's dispatcher, with the filtered array.
			document.Dispatcher.Invoke(new Action(() => { action.Invoke(document, elements); }));
		}

		internal static void RunOnlyOnSameLevel<T>(Action<WebUIDocumentEditor, T[]> action, int minSelection = 1,
			int maxSelection = Int32.MaxValue) {
			RunOnlyOnSameLevel<T, T>(action, minSelection, maxSelection);
		}

		/// <summary>
		/// Unlike Run, the limits are checked only before filtering. With three selected elements,
		/// one under a different parent, two are passed on. The first element always matches its
		/// own parent, so the result is empty only if the FT filter removes everything.
		/// </summary>
		internal static void RunOnlyOnSameLevel<T, FT>(Action<WebUIDocumentEditor, T[]> action, int minSelection = 1,
			int maxSelection = Int32.MaxValue) where FT : T {
			WebUIDocumentEditor document = Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocument as
				WebUIDocumentEditor;
			if (document == null) return;
			IWebElement[] selected = document?.WebElementSelector.Multiple;
			if (selected == null || selected.Length < minSelection || selected.Length > maxSelection) {
				return;
			}

			IWebElement refItem = selected.First();
			T[] filteredElements = selected.Where(e => e.Parent == refItem.Parent).Cast<T>().ToArray();

			filteredElements = filteredElements.OfType<FT>().Cast<T>().ToArray();


			document.Dispatcher.Invoke(new Action(() => { action.Invoke(document, filteredElements); }));
		}

		/// <summary>
		/// Copies the element references into a new IApplicationComponent array of the same length.
		/// </summary>
		public static IApplicationComponent[] ToComponents(this IWebElement[] components) {
			IApplicationComponent[] result = new IApplicationComponent[components.Length];
			Array.Copy(components, result, components.Length);
			return result;
		}

		/// <summary>
		/// The static flag is flipped once, then each open web editor's WebEditor is updated on its
		/// own dispatcher. Documents that are not web editors are skipped by the null-conditional.
		/// </summary>
		public static void ToggleGrid() {
			WebUIDocumentEditor.ShowGrid = !WebUIDocumentEditor.ShowGrid;
			foreach (DocumentEditor document in Locator.Current.GetInstance<IDocumentManager>(null).CurrentDocuments) {
				WebUIDocumentEditor uiDocument = document as WebUIDocumentEditor;
				uiDocument?.Dispatcher.Invoke(new Action(() => {
					uiDocument.WebEditor.ShowGrid = WebUIDocumentEditor.ShowGrid;
				}));
			}
		}

		#endregion
	}
}
