namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Resources;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;
    using System.Web.Script.Serialization;
    using System.Windows;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Actions;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Templates.IDE.Internal;
    using Cognex.Designer.UI.Utils;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.IDE.Commands;
    using Cognex.Designer.WebHMI.IDE.DocumentEditors;
    using Cognex.ServiceLocator;

    using Newtonsoft.Json;
    using Cognex.Designer.IDE.Internal.Templating;

    /// <summary>
    /// Contains functions that can be called by the CJS script host.
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public class EditorToJSInterface : IDesignerToJs
    {
        /// <summary>
        /// The logger associated with the editor.
        /// </summary>
        private static readonly Diagnostics.Logging.ILogger Logger = Diagnostics.Logging.LogManager.GetLogger(typeof(EditorToJSInterface));

        /// <summary>
        /// The editor.
        /// </summary>
        private readonly IWebEditor editor;

        /// <summary>
        /// The application element register service.
        /// </summary>
        private IRegister applicationElementRegisterService;

        /// <summary>
        /// Occurs when the editor has started.
        /// </summary>
        public event EventHandler Started;

        /// <summary>
        /// Occurs when the editor has failed.
        /// </summary>
        public event EventHandler Failed;

        /// <summary>
        /// Called when [started].
        /// </summary>
        public void OnStarted()
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null invoke.
            EventHandler started = this.Started;
            started?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when [failure].
        /// </summary>
        public void OnFailure()
        {
            EventHandler failed = this.Failed;
            failed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called to log a message to the console.
        /// </summary>
        /// <param name="message">Message string.</param>
        /// <param name="logLevel">Level to log at.</param>
        public void ConsoleMessage(string message, decimal logLevel)
        {
            // JS numbers arrive as decimal. The cast truncates, so 2.9 logs at level 2.
            HMILogger.ConsoleMessage(message, (int)logLevel);
        }

        /// <summary>
        /// An item has been selected.
        /// </summary>
        /// <param name="guid">ID of item.</param>
        public void ItemSelected(string guid)
        {
            if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor document))
            {
                return;
            }

            document.WebElementSelector.SelectElement((IWebElement)this.editor.Page.GetElement(guid));
        }

        /// <summary>
        /// An item has been deselected.
        /// </summary>
        /// <param name="guid">ID of item.</param>
        public void ItemDeselected(string guid)
        {
            if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor document))
            {
                return;
            }

            document.WebElementSelector.RemoveSelection((IWebElement)this.editor.Page.GetElement(guid));
        }

        /// <summary>
        /// Called when the selection is cleared.
        /// </summary>
        public void SelectionCleared()
        {
            if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor document))
            {
                return;
            }

            document.WebElementSelector.ClearSelection();
        }

        /// <summary>
        /// Indicates whether the clipboard is empty.
        /// </summary>
        /// <returns>True if the clipboard is empty; otherwise, false.</returns>
        public bool IsClipboardEmpty()
        {
            if (!(Locator.Current.GetInstance<IDocumentManager>().CurrentDocument is WebUIDocumentEditor document))
            {
                // Returns false ("not empty") when the current document is not a WebHMI editor.
                return false;
            }

            // A single selected clipboard provider, such as an element that handles its own
            // clipboard, counts the clipboard as non-empty unless it holds only non-WebHMI
            // content. Otherwise only WebHMI elements count.
            return (document.WebElementSelector.Single is IClipboardProvider clipboardProvider &&
                    clipboardProvider.HandlesClipboard)
                       ? !WebHMIClipboard.HasOnlyNonWebHMIElements()
                       : !WebHMIClipboard.HasWebHMIElements();
        }

        /// <summary>
        /// Handles the ItemPropertyChanged event.
        /// </summary>
        /// <param name="guid">The element GUID.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="propertyValue">The new property value.</param>
        public void ItemPropertyChanged(string guid, string propertyName, object propertyValue)
        {
            WebElement webElement = (WebElement)this.editor.Page.GetElement(guid);
            if (webElement == null)
            {
                return;
            }

            PropertyInfo property = webElement.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);

            // The JS value is converted to the CLR property type through dynamic dispatch. An
            // unknown propertyName leaves property null, and this line then throws.
            dynamic valueToSet = this.editor.Adapter.GetProperty((dynamic)propertyValue, property.PropertyType);
            // Applied directly to the element, so this change does not go on the undo queue.
            // Compare ItemPropertyChangeWithQueue.
            webElement.ApplyPropertyValue(property, valueToSet);
        }

        /// <summary>
        /// Handles the ItemPropertyChangeWithQueue event.
        /// </summary>
        /// <param name="guid">The element GUID.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="propertyValue">The new property value.</param>
        public void ItemPropertyChangeWithQueue(string guid, string propertyName, object propertyValue)
        {
            WebElement webElement = (WebElement)this.editor.Page.GetElement(guid);
            if (webElement == null)
            {
                return;
            }

            PropertyInfo property = webElement.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);

            ICommand command = null;
            object element = webElement;
            // Always null here, since a WebElement is never an array, so the array branch is not
            // taken.
            var componentAry = element as IApplicationComponent[];

            if (componentAry != null)
            {
                command = new SetPropertyCommand(
                            componentAry,
                            propertyName,
                            this.editor.Adapter.GetProperty(
                                (dynamic)propertyValue,
                                property.PropertyType));
            }
            else if (element is IApplicationComponent && (element as IApplicationComponent).Handle != null)
            {
                command = new SetPropertyCommand(
                            element,
                            propertyName,
                            this.editor.Adapter.GetProperty(
                                (dynamic)propertyValue,
                                property.PropertyType));
            }

            if (command == null)
            {
                return;
            }

            var document = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
            if (document == null)
            {
                return;
            }

            // Queued as an undoable command. If no WebHMI document is current, the change is
            // dropped.
            document.Queue.AppendNewCommand(command);
        }

        /// <summary>
        /// An item is being resized.
        /// </summary>
        /// <param name="resizedEventArgs">The event arguments.</param>
        public void ItemsResized(object resizedEventArgs)
        {
            var args = new JsComWrapper((dynamic)resizedEventArgs);
            var operations = new Dictionary<string, Bounds>();

            // Enumerating the wrapper yields the GUID keys of the JS object. A duplicate key would
            // make Add throw.
            foreach (var guid in args)
            {
                dynamic comwrapper = args[guid];
                // Rotation and the trailing values are zeroed. Resize here carries only position
                // and size.
                operations.Add(guid, new Bounds
                (comwrapper.ActualX,
                    comwrapper.ActualY,
                    comwrapper.ActualWidth,
                    comwrapper.ActualHeight,
                    0,
                    0,
                    0));
            }

            WebHMIActions.Resize(operations);
        }

        /// <summary>
        /// An item is being moved.
        /// </summary>
        /// <param name="movedEventArgs">The event arguments.</param>
        public void ItemsMoved(object movedEventArgs)
        {
            var args = new JsComWrapper((dynamic)movedEventArgs);
            var operations = new Dictionary<string, Point>();

            foreach (var guid in args)
            {
                dynamic comwrapper = args[guid];
                operations.Add(guid, new Point(comwrapper.X, comwrapper.Y));
            }

            WebHMIActions.Move(operations);
        }

        /// <summary>
        /// An item is being rotated.
        /// </summary>
        /// <param name="guid">The element guid being rotated.</param>
        /// <param name="r">The rotation angle.</param>
        public void ItemsRotated(object guid, decimal r)
        {
            // Only the angle is forwarded. The guid argument is not used, so the rotation applies
            // to what WebHMIActions acts on.
            WebHMIActions.Rotate((double)r);
        }

        /// <summary>
        /// Handles the ItemEndPointsMoved event.
        /// </summary>
        /// <param name="guid">The source.</param>
        /// <param name="x1"> Start point x.</param>
        /// <param name="y1"> Start point y.</param>
        /// <param name="x2"> End point x.</param>
        /// <param name="y2"> End point y.</param>
        public void ItemEndPointsMoved(string guid, decimal x1, decimal y1, decimal x2, decimal y2)
        {
            var start = new Point((double)x1, (double)y1);
            var end = new Point((double)x2, (double)y2);

            // The guid is not passed. The line endpoints are applied through WebHMIActions,
            // independent of this argument.
            WebHMIActions.MoveLineEndPoints(start, end);
        }

        /// <summary>
        /// Edits a script.
        /// </summary>
        /// <param name="guid">The script source.</param>
        /// <param name="scriptName">The script name.</param>
        public void EditScript(string guid, string scriptName)
        {
            // IDs with this prefix address the page itself, not an element on it. The -1 arguments
            // are passed through unchanged.
            if (guid.StartsWith("wpe."))
            {
                Actions.Scripts.Edit(this.editor.Page, scriptName, -1, -1, -1);
            }
            else
            {
                Actions.Scripts.Edit((IScriptableObject)this.editor.Page.GetElement(guid), scriptName, -1, -1, -1);
            }
        }

        /// <summary>
        /// An item has been dropped.
        /// </summary>
        /// <param name="droppedItem">The dropped item.</param>
        /// <param name="x">Position x.</param>
        /// <param name="y">Position y.</param>
        /// <param name="parentGuid">The guid of the parent.</param>
        public void ItemDropped(string droppedItem, decimal x, decimal y, string parentGuid)
        {
            var document = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
            if (document == null)
            {
                return;
            }

            var parent = (IProjectComponentContainer)this.editor.Page.GetElement(parentGuid);

            // Walks every ancestor, not only the direct parent. One group not in edit mode
            // anywhere up the chain is enough to send the drop to the page (a null parentGuid).
            while (parent != null)
            {
                // A drop inside a group that is not being edited goes onto the page.
                if (parent is CjsGroupProxy groupProxy && !this.editor.IsGroupInEditMode(groupProxy.GUID))
                {
                    parentGuid = null;
                    break;
                }

                // Each ancestor must be both an IProjectComponent and an
                // IProjectComponentContainer, or this cast throws.
                parent = (IProjectComponentContainer)((IProjectComponent)parent).Parent;
            }

            // Template or toolbox creation runs later on the document's dispatcher, so the JS
            // callback returns before any element exists. Failures inside are only logged and
            // never reach the script side.
            document.Dispatcher.BeginInvoke(
            new Action(() =>
            {
                try
                {
                    // The payload is a JSON array of string dictionaries. An empty array yields no
                    // first entry and the drop is ignored.
                    var droppedItemContainer = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<List<IDictionary<string, string>>>(droppedItem);
                    var droppedSource = droppedItemContainer.FirstOrDefault();
                    if (droppedSource == null)
                    {
                        return;
                    }

                    IWebElement[] addElements = new IWebElement[0];
                    Point position = new Point((double)x, (double)y);

                    // The first entry alone decides the request type. For a template drag, every
                    // entry in the list is read as a template name.
                    if (droppedSource[TemplateService.REQUEST_TYPE] == TemplateService.TEMPLATE_DRAG)
                    {
                        var droppedTemplateList = new List<Template>();
                        TemplateService templateService = TemplateService.GetInstance();
                        foreach (var template in droppedItemContainer)
                        {
                            droppedTemplateList.Add(templateService.GetTemplate(template[TemplateService.TEMPLATE_DRAG]));
                        }

                        addElements = this.AddNewTemplate(droppedTemplateList, position, parentGuid);
                    }

                    // A toolbox drag creates a single element from the first entry. Any further
                    // entries are ignored.
                    if (droppedSource[TemplateService.REQUEST_TYPE] == TemplateService.TOOLBOX_DRAG)
                    {
                        addElements = new[] { this.AddNewWebElement(droppedSource[TemplateService.TOOLBOX_DRAG], position, parentGuid) };
                    }

                    // AddNewTemplate returns null when import preparation is declined. In that
                    // case the selection is left as it was.
                    if (addElements == null)
                    {
                        return;
                    }

                    // Focus moves to the document before selecting, so the new elements become the
                    // active selection in the IDE.
                    document.Focus();
                    document.WebElementSelector.ClearSelection();
                    document.WebElementSelector.SelectMultiple(addElements.ToArray());
                }
                catch (Exception ex)
                {
                    EditorToJSInterface.Logger.Error(ex.Message);
                }
            }));
        }

        /// <summary>
        /// Called after a parent change occured and notifies the JS side.
        /// </summary>
        /// <param name="args">Object containing data about the parent change.</param>
        public void ParentChanged(object args)
        {
            var js = new JsComWrapper(args);
            var operations = new Dictionary<string, ParentChangeCommand.RecordedState>();

            foreach (var guid in js)
            {
                dynamic comWrapper = js[guid];
                operations.Add(
                    guid,
                    new ParentChangeCommand.RecordedState
                    {
                        Location = new Point(comWrapper.X, comWrapper.Y),
                        ZOrder = (int)comWrapper.ZOrder,
                        ParentGuid = comWrapper.ParentGuid,
                    });
            }

            WebHMIActions.ChangeParent(operations);
        }

        /// <summary>
        /// Called to inform the editor that the current page has been switched to [new page name].
        /// </summary>
        /// <param name="newPageName">Name of the new page.</param>
        public void PageSwitched(string newPageName)
        {
        }

        /// <summary>
        /// Called to perform a cut action off the selected WebHMI editor items.
        /// </summary>
        public void Cut()
        {
            WebHMIActions.Cut();
        }

        /// <summary>
        /// Called to perform a copy action off the selected WebHMI editor items.
        /// </summary>
        public void Copy()
        {
            WebHMIActions.Copy();
        }

        /// <summary>
        /// Called to perform a paste action off the selected WebHMI editor items.
        /// </summary>
        public void Paste()
        {
            WebHMIActions.Paste();
        }

        /// <summary>
        /// Called to perform a lock action off the selected WebHMI editor items.
        /// Toggles lock/unlocked state of selected items.
        /// </summary>
        public void ToggleLock()
        {
            WebHMIActions.ToggleLock();
        }

        /// <summary>
        /// Called to perform a delete action off the selected WebHMI editor items.
        /// </summary>
        public void Delete()
        {
            WebHMIActions.Delete();
        }

        /// <summary>
        /// Called to export WebHMI editor items to a new template.
        /// </summary>
        public void Export()
        {
            WebHMIActions.Export();
        }

        /// <summary>
        /// Called to send an element one layer forward.
        /// </summary>
        /// <param name="guid">The GUID of an item that should be sent forward. </param>
        public void BringForward(string guid)
        {
            // The guid is not used. Layering acts through WebHMIActions, the same way as the other
            // layer calls below.
            WebHMIActions.BringForward();
        }

        /// <summary>
        /// Called to send an element one layer backward.
        /// </summary>
        /// <param name="guid">The GUID of an item that should be sent backward.</param>
        public void SendBackward(string guid)
        {
            WebHMIActions.SendBackward();
        }

        /// <summary>
        /// Called to send an element to the bottom most level.
        /// </summary>
        /// <param name="guid">The GUID of an item that should be sent to the bottom.</param>
        public void SendToBottom(string guid)
        {
            WebHMIActions.SendToBottom();
        }

        /// <summary>
        /// Called to bring a WebHMI element to the top most level.
        /// </summary>
        /// <param name="guid">The GUID of an item that should be sent to the top.</param>
        public void BringToTop(string guid)
        {
            WebHMIActions.BringToTop();
        }

        /// <summary>
        /// Called to rename an WebHMI element to a new name.
        /// </summary>
        /// <param name="guid">The GUID of an item that should be renamed.</param>
        /// <param name="newName">The new text to apply to the elements short name field.</param>
        public void Rename(string guid, string newName)
        {
            var element = (IApplicationComponent)this.editor.Page.GetElement(guid);
            WebHMIActions.Rename(element, newName);
        }

        /// <summary>
        /// Checks if the short name is valid.
        /// </summary>
        /// <param name="guid">The name of the GUID.</param>
        /// <param name="name">The name to check for validity.</param>
        /// <returns>true if valid; otherwise, false.</returns>
        public bool IsShortNameValid(string guid, string name)
        {
            string error = null;
            // Throws if the guid resolves to no element. The error text is collected but not
            // returned to JS.
            return ObjectRegister.IsRenameValid(this.applicationElementRegisterService, this.editor.Page.GetElement(guid).Handle, name, ref error);
        }

        /// <summary>
        /// Called to notify WebHMI editor of a zoom change.
        /// </summary>
        /// <param name="level">The new zoom level.</param>
        /// <param name="index">The new index from the list of valid zoom levels.</param>
        public void ZoomChanged(decimal level, decimal index)
        {
            // JS numbers arrive as decimal. The index is truncated toward zero by the int cast.
            this.editor.OnZoomChanged((double)level, (int)index);
        }

        private IWebElement[] AddNewTemplate(IEnumerable<Template> templates, Point position, string parentGuid)
        {
            var webElements = new List<IWebElement>();
            var importErrors = new List<ErrorItem>();
            try
            {
                IProjectComponentContainer parent;
                ////If the parent is null we should use the page 
                if (string.IsNullOrWhiteSpace(parentGuid))
                {
                    parent = this.editor.Page;
                }
                else
                {
                    parent = this.editor.Page.GetWebElementDeepChild(parentGuid);
                }

                // A null parentGuid or a whitespace one targets the page. Otherwise the parent is
                // searched deep in the element tree, so it may be nested inside groups.
                var model = ImportExportHelper.CreateImportWizardViewModel(parent, templates.ToArray());
                if (!model.PrepareImport())
                {
                    return null;
                }

                // Each content item is created on its own. One failing item is recorded, and the
                // rest are still added.
                foreach (var content in model.GetAllProjectContents().ToArray())
                {
                    try
                    {
                        if (ProjectContentFactories.CreateInstance(content) is IWebElement projectObject)
                        {
                            webElements.Add(projectObject);
                        }
                    }
                    catch (Exception ex)
                    {
                        importErrors.Add(new ErrorItem(ex.Message, ex, "AddNewTemplate - create instance"));
                    }
                }
            }
            catch (Exception ex)
            {
                importErrors.Add(new ErrorItem(ex.Message, ex, "AddNewTemplate - import project objects"));
            }

            // Errors are shown together once, after all items have been tried. The add command is
            // still queued afterwards with whatever elements succeeded, possibly none.
            if (importErrors.Any())
            {
                TemplateUtils.ShowImportErrorDialog(importErrors);
            }

            var addCommand = new AddNewTemplateCommand(this.editor, webElements, position, parentGuid);
            // Adding through the document queue makes the insertion undoable. The command has run
            // by the time its created elements are read below.
            Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(addCommand);

            return addCommand.CreatedWebElements;
        }

        private IWebElement AddNewWebElement(string fullControlTypeName, Point position, string parentGuid)
        {
            var addCommand = new AddNewWebElementCommand(this.editor, fullControlTypeName, position, parentGuid);
            // The current document here is not type-checked. ItemDropped has already verified it
            // before dispatching.
            Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(addCommand);

            return addCommand.CreatedWebElement;
        }

        /// <summary>
        /// A local property has changed.
        /// </summary>
        /// <param name="name">Name of the tag.</param>
        /// <param name="value">Value of the tag.</param>
        public void LocalTagChanged(string name, string value)
        { }

        /// <summary>
        /// Gets the strings as json.
        /// </summary>
        /// <returns>The strings as JSON.</returns>
        public string GetStringsAsJson()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Cognex.Designer.WebHMI.IDE.Resources", typeof(EditorToJSInterface).Assembly);
            // Resources are resolved for the current UI culture, with fallback to parent cultures.
            // The set is created if it has not been loaded yet.
            var resourceSet = rm.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true);
            foreach (DictionaryEntry item in resourceSet)
            {
                // Every resource value is cast to string, so a non-string resource would throw.
                dictionary.Add((string)item.Key, (string)item.Value);
            }

            return JsonConvert.SerializeObject(dictionary);
        }

        /// <summary>
        /// Called to Group WebHMI editor items.
        /// </summary>
        public void GroupControls()
        {
            // Groups WebElement items
            WebHMIActions.GroupControls();
        }

        /// <summary>
        /// Called to unGroup WebHMI editor items.
        /// </summary>
        public void UngroupControls()
        {
            WebHMIActions.UngroupControls();
        }
    }
}
