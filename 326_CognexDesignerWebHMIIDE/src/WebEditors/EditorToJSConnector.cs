using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Resources;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Commands;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using Cognex.Designer.WebHMI.IDE.HMIConverters;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Templates.IDE.Internal;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Globalization;
using System.Resources;
using System.Web.Script.Serialization;
using System.Windows;
using Point = System.Windows.Point;
using System.Runtime.InteropServices;
using System.Windows.Threading;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{

    /// <summary>
    /// Class EditorToJSConnector.
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class EditorToJSConnector : IDesignerToJs
    {

        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>The logger.</value>
        private static readonly ILogger logger = LogManager.GetLogger(typeof(EditorToJSConnector));

        /// <summary>
        /// The web editor
        /// </summary>
        private readonly IWebEditor webEditor;

        /// <summary>
        /// The register
        /// </summary>
        private IRegister register;
        /// <summary>
        /// From JS to C# this class is passed
        /// </summary>
        /// <param name="editor">The editor.</param>
        /// <param name="register">The register.</param>
        public EditorToJSConnector(IWebEditor editor, IRegister register = null)
        {
            webEditor = editor;
            // The register can be injected; otherwise the one from the service locator is used.
            this.register = register ?? Locator.Current.GetInstance<IRegister>();
            this.hmiConverter = Locator.Current.GetInstance<IObjectToWebElementsConverter>();
            this.resourcesHost = Locator.Current.GetInstance<ResourceService>();
            this.functionManager = Locator.Current.GetInstance<IFunctionManager>();
        }

        /// <summary>
        /// The functionManager
        /// </summary>
        IFunctionManager functionManager;

        private IObjectToWebElementsConverter hmiConverter;
        private ResourceService resourcesHost;

        #region Events

        /// <summary>
        /// Occurs when [started].
        /// </summary>
        public event EventHandler Started;

        /// <summary>
        /// Called when [started].
        /// </summary>
        public void OnStarted()
        {
            this.Started?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when [failed].
        /// </summary>
        public event EventHandler Failed;

        /// <summary>
        /// Called when [failure].
        /// </summary>
        public void OnFailure()
        {
            this.Failed?.Invoke(this, EventArgs.Empty);
        }

        #endregion Events

        #region Send to JavaScript

        /// <summary>
        /// Loggers the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="logLevel">The logLevel </param>
        public void ConsoleMessage(string message, decimal logLevel)
        {
            // The level arrives as a decimal and is truncated to an int before logging.
            HMILogger.ConsoleMessage(message, (int)logLevel);
        }

        /// <summary>
        /// Items the selected.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        public void ItemSelected(string guid)
        {
            // Selection calls do nothing unless the current document is a web UI document editor.
            WebUIDocumentEditor documentEditor = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
            if (documentEditor == null)
            {
                return;
            }

            documentEditor.WebElementSelector.SelectElement(this.webEditor.Page.GetElement(guid));
        }

        /// <summary>
        /// Items the deselected.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        public void ItemDeselected(string guid)
        {
            WebUIDocumentEditor documentEditor = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
            if (documentEditor == null)
            {
                return;
            }

            ((Selection<IWebElement>)documentEditor.WebElementSelector).RemoveSelection((IWebElement)((WebPage)this.webEditor.Page).GetElement(guid));
        }

        /// <summary>
        /// Selections the cleared.
        /// </summary>
        public void SelectionCleared()
        {
            WebUIDocumentEditor documentEditor = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
            if (documentEditor == null)
            {
                return;
            }
            ((Selection<IWebElement>)documentEditor.WebElementSelector).ClearSelection();
        }

        /// <summary>
        /// Determines whether [is clipboard empty].
        /// </summary>
        /// <returns><c>true</c> if [is clipboard empty]; otherwise, <c>false</c>.</returns>
        public bool IsClipboardEmpty()
        {
            var documentEditor = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
            if (documentEditor == null)
            {
                // Without a web UI document editor, the clipboard is reported as not empty.
                return false;
            }

            // When exactly one selected element handles the clipboard itself, the test changes:
            // the clipboard counts as empty only when it holds nothing but non-WebHMI elements.
            // Otherwise it counts as empty when it holds no WebHMI elements.
            var clipboardProvider = ((Selection<IWebElement>)documentEditor.WebElementSelector).Single as IClipboardProvider;
            if (!(clipboardProvider?.HandlesClipboard ?? false))
            {
                return !WebHMIClipboard.HasWebHMIElements();
            }
            return !WebHMIClipboard.HasOnlyNonWebHMIElements();
        }

        #endregion Send to JavaScript

        #region Receive from JavaScript

        /// <summary>
        /// Called when [item property changed].
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">The property value.</param>
        public void ItemPropertyChanged(string guid, string propertyName, dynamic propertyValue)
        {
            var element = this.webEditor.Page.GetElement(guid);
            if (element == null)
            {
                return;
            }

            // Only public instance properties are looked up. The value is set directly on the
            // element rather than through the command queue, so this change cannot be undone.
            // ItemPropertyChangeWithQueue is the undoable path.
            var property = element.GetType().GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            element.SetPropertyValue(property, this.webEditor.Adapter.ConvertPropertyFrom(propertyValue, property.PropertyType));
        }

        /// <summary>
        /// Items the property change with queue.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">The property value.</param>
        public void ItemPropertyChangeWithQueue(string guid, string propertyName, dynamic propertyValue)
        {
            WebElement element = this.webEditor.Page.GetElement(guid);
            if (element == null)
            {
                return;
            }

            var property = element.GetType().GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            ICommand newCommand = null;
            object obj3 = element;
            IApplicationComponent[] children = obj3 as IApplicationComponent[];
            if (children != null)
            {
                newCommand = new SetPropertyCommand(children, propertyName, this.webEditor.Adapter.ConvertPropertyFrom(propertyValue, property.PropertyType));
            }
            else if (obj3 is IApplicationComponent && (obj3 as IApplicationComponent).Handle != null)
            {
                newCommand = new SetPropertyCommand(obj3, propertyName, this.webEditor.Adapter.ConvertPropertyFrom(propertyValue, property.PropertyType));
            }

            if (newCommand == null)
            {
                return;
            }

            WebUIDocumentEditor documentEditor = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
            if (documentEditor == null)
            {
                return;
            }

            // Going through the document's queue makes the change undoable.
            documentEditor.Queue.AppendNewCommand(newCommand);
        }

        /// <summary>
        /// Items the resized.
        /// </summary>
        /// <param name="resizedEventArgs">The resized event args.</param>
        public void ItemsResized(dynamic resizedEventArgs)
        {
            var resizeEventArgs = new Dictionary<string, Bounds>();
            // The keys of the JavaScript object are element guids, and each value carries the new
            // bounds of that element.
            JsComWrapper jsBuffer = new JsComWrapper(resizedEventArgs);
            foreach (var key in jsBuffer)
            {
                var value = jsBuffer[key];
                // Bounds takes top before left; the three trailing values are always zero here.
                resizeEventArgs.Add(key, new Bounds(value.top, value.left, value.width, value.height, 0, 0, 0));
            }

            WebHMIActions.Resize(resizeEventArgs);
        }

        /// <summary>
        /// Items the moved.
        /// </summary>
        /// <param name="movedEventArgs">The moved event args.</param>
        public void ItemsMoved(dynamic movedEventArgs)
        {
            var movedEventArgsBounds = new Dictionary<string, Point>();
            JsComWrapper jsBuffer = new JsComWrapper(movedEventArgs);
            foreach (var key in jsBuffer)
            {
                var value = jsBuffer[key];
                movedEventArgsBounds.Add(key, new Point(value.x, value.y));
            }

            WebHMIActions.Move(movedEventArgsBounds);
        }

        /// <summary>
        /// Items the rotated.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <param name="r">The r.</param>
        public void ItemsRotated(object guid, decimal r)
        {
            // The guid argument is not used; only the angle is passed on, converted from decimal
            // to double.
            WebHMIActions.Rotate((double)r);
        }

        /// <summary>
        /// Items the end points moved.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <param name="x1">The x1.</param>
        /// <param name="y1">The y1.</param>
        /// <param name="x2">The x2.</param>
        /// <param name="y2">The y2.</param>
        public void ItemEndPointsMoved(string guid, decimal x1, decimal y1, decimal x2, decimal y2)
        {
            var startOffset = new Point((double)x1, (double)y1);
            var endOffset = new Point((double)x2, (double)y2);
            WebHMIActions.MoveLineEndPoints(startOffset, endOffset);
        }

        /// <summary>
        /// Edits the script.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <param name="scriptName">Name of the script.</param>
        public void EditScript(string guid, string scriptName)
        {
            // A guid starting with "pageScript" addresses the page's own script rather than an
            // element on the page.
            if (guid.StartsWith((string)"pageScript"))
            {
                Scripts.Edit((IScriptableObject)this.webEditor.Page, scriptName);
            }
            else
            {
                Scripts.Edit((IScriptableObject)((WebPage)this.webEditor.Page).GetElement(guid), scriptName);
            }
        }

        /// <summary>
        /// Files the dropped.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="data">The data.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        public void FileDropped(string name, string data, decimal x, decimal y)
        {
            try
            {
                WebUIDocumentEditor documentEditor = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
                if (documentEditor == null)
                {
                    return;
                }

                Point position = new Point((double)x, (double)y);

                // The data is expected as a data URL. For example,
                // "data:image/png;base64,<payload>" gives the prefix "data:image/png;base64",
                // prefix2 "image/png;base64" and the media type "image/png". Data without a comma,
                // without the "data:" prefix or not marked base64 is ignored without logging.
                var commaPos = data.IndexOf(',');
                if (commaPos != -1)
                {
                    var prefix = data.Substring(0, commaPos);
                    if (prefix.StartsWith("data:"))
                    {
                        var prefix2 = prefix.Substring("data:".Length);
                        if (prefix2.EndsWith(";base64"))
                        {
                            // A malformed base64 payload throws FormatException here, which the
                            // catch below only logs.
                            byte[] fileData = Convert.FromBase64String(data.Substring(commaPos + 1));
                            // The media type is lowercased, so "IMAGE/PNG" is accepted too. Only
                            // the four image types below are handled; any other type is ignored.
                            var fileExtension = prefix2.Substring(0, prefix2.Length - ";base64".Length).ToLowerInvariant();
                            switch (fileExtension)
                            {
                                case "image/jpeg":
                                case "image/png":
                                case "image/gif":
                                case "image/bmp":
                                    AddImageFromBase64(documentEditor, name, fileData, position);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

            }
            catch (Exception e)
            {
                logger.Error(e.Message);
            }
        }

        /// <summary>
        /// Items the dropped.
        /// </summary>
        /// <param name="droppedItem">The dropped item.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="parentGuid">The parent unique identifier.</param>
        public void ItemDropped(string droppedItem, decimal x, decimal y, string parentGuid)
        {
            try
            {
                var documentEditor = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
                if (documentEditor == null)
                {
                    return;
                }

                parentGuid = ResolveParentGuid(parentGuid);
                var point = new System.Windows.Point((double)x, (double)y);
                // A leading '$' marks a reference to a project object or function, and the rest of
                // the string is its key. Anything else is treated as a JSON list of drop actions.
                if (droppedItem != null && droppedItem[0] == '$')
                {
                    string objectGuid = droppedItem.Substring(1, droppedItem.Length - 1);
                    object droppedObject = null;
                    // The register is checked first, so a registered component wins over a
                    // function with the same name.
                    if (this.register.Exists(objectGuid))
                    {
                        droppedObject = this.register.GetComponent(objectGuid);
                    }
                    else
                    {
                        // Function references may carry a trailing "()". For example, "$Foo()"
                        // gives objectGuid "Foo()" and functionName "Foo".
                        var functionName = objectGuid.Replace("()", "");
                        var function = this.functionManager.Functions.FirstOrDefault(f => f.Name == functionName);
                        if (function != null)
                        {
                            droppedObject = function;
                        }
                    }

                    if (droppedObject == null)
                    {
                        return;
                    }

                    WebElement[] convertResult = null;
                    // When the object cannot be converted, nothing is queued and the drop is
                    // ignored.
                    if (this.hmiConverter.TryConvert(droppedObject, this.webEditor.Page, point, true, out convertResult))
                    {
                        var convertCmd = new DropObjectToWebElementsCommand(this.webEditor, convertResult);
                        Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(convertCmd);
                    }
                    return;
                }
                var javaScriptSerializer = new JavaScriptSerializer();
                // Each entry is a string dictionary. The first entry decides the kind of drop,
                // while for templates every entry is used.
                var dropActions = javaScriptSerializer.Deserialize<List<IDictionary<string, string>>>(droppedItem);
                var dropAction = dropActions.FirstOrDefault();
                if (dropAction == null)
                {
                    return;
                }

                // The action runs later on the editor's dispatcher, so its exceptions are caught
                // and logged inside it; the outer catch never sees them.
                Action action = () =>
                {
                    try
                    {
                        IWebElement[] result = new IWebElement[0];
                        if (dropAction["Type"] == "Template")
                        {
                            var templateList = new List<Template>();
                            var templateService = TemplateService.GetInstance();
                            foreach (var templateAction in dropActions)
                            {
                                templateList.Add(templateService.GetTemplate(templateAction["Template"]));
                            }

                            result = this.CreateNewFromTemplate(templateList, point, parentGuid);
                        }

                        if (dropAction["Type"] == "Create")
                        {
                            result = new[] { this.CreateNewWebElement(dropAction["TypeName"], point, parentGuid) };
                        }

                        // CreateNewFromTemplate returns null when import preparation is declined
                        // or fails, and the selection is then left unchanged.
                        if (result == null)
                        {
                            return;
                        }

                        this.SelectElements(documentEditor, result.ToArray());
                    }
                    catch (Exception e)
                    {
                        logger.Error(e.Message);
                    }
                };

                // Only template drops whose TypeName is "Category", and "Create" drops, are acted
                // on; other drop actions are ignored. TypeName is read only when Type is
                // "Template", because the && short-circuits. BeginInvoke lets this call from the
                // browser return before the elements are created.
                if ((dropAction["Type"] == "Template" && dropAction["TypeName"] == "Category") || dropAction["Type"] == "Create")
                {
                    ((DispatcherObject)documentEditor).Dispatcher.BeginInvoke(action);
                }
            }
            catch (Exception e)
            {
                logger.Error(e.Message);
            }
        }

        /// <summary>
        /// Parents the changed.
        /// </summary>
        /// <param name="args">The parent change args.</param>
        public void ParentChanged(object args)
        {
            var parentChanges = new Dictionary<string, ParentChangeCommand.RecordedState>();
            var jsBuffer = new JsComWrapper(args);
            foreach (var key in jsBuffer)
            {
                var value = jsBuffer[key];
                var state = new ParentChangeCommand.RecordedState();
                // Each value holds the new location, z-order and parent guid of one moved element.
                // The zIndex is cast to int.
                state.Location = new Point(value.x, value.y);
                state.ZOrder = (int)value.zIndex;
                state.ParentGuid = (string)value.parent;
                parentChanges.Add(key, state);
            }

            WebHMIActions.ChangeParent(parentChanges);
        }

        /// <summary>
        /// Pages the switched.
        /// </summary>
        /// <param name="newPageName">New name of the page.</param>
        public void PageSwitched(string newPageName)
        {
        }

        #region CreateNewWebElement Method

        /// <summary>
        /// Creates web elements from the specified templates.
        /// </summary>
        /// <param name="templates">The templates.</param>
        /// <param name="point"></param>
        /// <param name="parentGuid"></param>
        private IWebElement[] CreateNewFromTemplate(IEnumerable<Template> templates, Point point, string parentGuid)
        {
            var webElements = new List<IWebElement>();
            var errorItemList = new List<ErrorItem>();
            try
            {
                IProjectComponentContainer page;
                // An empty or whitespace parent guid puts the new elements directly on the page;
                // otherwise they go into the nested element with that guid.
                if (string.IsNullOrWhiteSpace(parentGuid))
                {
                    page = webEditor.Page;
                }
                else
                {
                    page = webEditor.Page.GetWebElementDeepChild(parentGuid);
                }

                var wizardViewModel = Cognex.Designer.Templates.IDE.Internal.ImportExportHelper.CreateImportWizardViewModel(page, templates.ToArray());

                // When preparation fails, no command is queued and null is returned.
                if (!wizardViewModel.PrepareImport())
                {
                      return null;
                }

                // Each module is created on its own, so one failure is recorded and the remaining
                // modules are still created.
                foreach (ProjectContent module in wizardViewModel.GetAllProjectContents().ToArray())
                {
                    try
                    {
                        IWebElement result = Cognex.Designer.Core.Project.ProjectContentFactories.CreateInstance(module) as IWebElement;
                        if (result != null)
                        {
                            webElements.Add(result);
                        }
                    }
                    catch (Exception e)
                    {
                        errorItemList.Add(new ErrorItem(e.Message, e, (string)"Failed to load object(s) from file"));
                    }
                }
            }
            catch (Exception e)
            {
                errorItemList.Add(new ErrorItem(e.Message, e, (string)"Failed to load object(s) from file"));
            }

            // All errors, including any from preparing the import, are shown together in one
            // dialog after every module has been tried.
            if (errorItemList.Any())
            {
                TemplateUtils.ShowImportErrorDialog(errorItemList);
            }

            // The command is queued even when some modules failed or none were created, and its
            // CreatedWebElements are read after it has been appended to the queue.
            var command = new AddNewTemplateCommand(this.webEditor, webElements, point, parentGuid);
            Locator.Current.GetInstance<IDocumentManager>().CurrentDocument.Queue.AppendNewCommand(command);
            return command.CreatedWebElements;
        }

        /// <summary>
        /// Creates the new web element of the specified type at the given point.
        /// This is called from the browser when dragging from the toolbox
        /// </summary>
        /// <param name="controlTypeName">Name of the control type.</param>
        /// <param name="point">The point where the ToolBox button was dropped.</param>
        /// <param name="parentGuid">The parent unique identifier.</param>
        /// <returns>The created IWebElement</returns>
        private IWebElement CreateNewWebElement(string controlTypeName, System.Windows.Point point, string parentGuid)
        { 
            return WebHMIActions.CreateNewWebElement(this.webEditor, controlTypeName, point, parentGuid);
        }

        #endregion CreateNewWebElement Method

        /// <summary>
        /// Locals the tag changed.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public void LocalTagChanged(string name, string value)
        {
            //Not needed with this at the moment
        }

        /// <summary>
        /// Gets the resources strings as json.
        /// </summary>
        public string GetStringsAsJson()
        {
            // Load strings

            var resManager = new ResourceManager("Cognex.Designer.WebHMI.Resources", typeof(EditorToJSConnector).Assembly);

            var resTable = new Dictionary<string, string>();

            // The resource set for the current UI culture is used, falling back to parent cultures
            // when that culture has none. Every value must be a string for the cast below.
            foreach (DictionaryEntry entry in resManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true))
            {
                resTable.Add((string)entry.Key, (string)entry.Value);
            }
            // The table is returned as a JSON object mapping resource names to localized text.
            return JsonConvert.SerializeObject(resTable);
        }

        /// <summary>
        /// Groups the controls.
        /// </summary>
        public void GroupControls()
        {
            WebHMIActions.GroupControls();
        }

        /// <summary>
        /// Ungroups the controls.
        /// </summary>
        public void UngroupControls()
        {
            WebHMIActions.UngroupControls();
        }
        #endregion Receive from JavaScript

        #region user actions from the Editor context menu

        /// <summary>
        /// Cuts the selected items and adds them to the clipboard
        /// </summary>
        public void Cut()
        {
            WebHMIActions.Cut();
        }

        /// <summary>
        /// Copies the selected items and adds them to the clipboard
        /// </summary>
        public void Copy()
        {
            WebHMIActions.Copy();
        }

        /// <summary>
        /// Pastes the items from the clipboard to the design surface
        /// </summary>
        public void Paste()
        {
            WebHMIActions.Paste();
        }

        /// <summary>
        /// This adds or removes the selected item to or from the locked list in the page object.
        /// This effectively locks the selected items on the design surface.
        /// </summary>
        public void ToggleLock()
        {
            WebHMIActions.ToggleLock();
        }

        /// <summary>
        /// Deletes the User selected items from the design surface
        /// </summary>
        public void Delete()
        {
            WebHMIActions.Delete();
        }

        /// <summary>
        /// Exports the user selected items
        /// </summary>
        public void Export()
        {
            WebHMIActions.Export();
        }

        /// <summary>
        /// Brings the selected item above whatever control is above it
        /// </summary>
        public void BringForward(string guid)
        {
            WebHMIActions.BringForward();
        }

        /// <summary>
        /// Sends the selected item behind whatever control is below it
        /// </summary>
        public void SendBackward(string guid)
        {
            WebHMIActions.SendBackward();
        }

        /// <summary>
        /// Sends the selected item behind all the other controls.
        /// </summary>
        public void SendToBottom(string guid)
        {
            WebHMIActions.SendToBottom();
        }

        /// <summary>
        /// Brings the selected item to the front of all the other controls.
        /// </summary>
        public void BringToTop(string guid)
        {
            WebHMIActions.BringToTop();
        }

        /// <summary>
        /// Renames the selected object to the specified unique short name
        /// </summary>
        public void Rename(string guid, string newName)
        {
            var webElement = webEditor.Page.GetElement(guid);
            WebHMIActions.Rename(webElement, newName);
        }

        /// <summary>
        /// Called when the name is changes. This code checks if the name is valid and not used by some other component
        /// </summary>
        public bool IsShortNameValid(string guid, string name)
        {
            string text = null;
            var webElement = webEditor.Page.GetElement(guid);
            // The out text from the rename check is discarded; only the yes/no result is returned.
            return ObjectRegister.IsRenameValid(this.register, ((ApplicationComponent)webElement).Handle, name, ref text);
        }

        /// <summary>
        /// Handles the ZoomChanged event when the zoom level has changed in JavaScript
        /// </summary>
        public void ZoomChanged(decimal level, decimal index)
        {
            // The decimal-to-int conversion truncates toward zero, so an index of 2.7 becomes 2.
            this.webEditor.OnZoomChanged((double)level, (int)index);
        }

        #endregion user actions from the Editor context menu

        #region Private Methods

        /// <summary>
        /// Adds the dropped image as an image resource and places an image element at the position.
        /// </summary>
        /// <param name="documentEditor">The document editor.</param>
        /// <param name="name">The name.</param>
        /// <param name="fileData">The file data.</param>
        /// <param name="position">The position.</param>
        private void AddImageFromBase64(WebUIDocumentEditor documentEditor, string name, byte[] fileData, Point position)
        {
            using (var stream = new MemoryStream(fileData))
            {
                // The pixel size is read here only to size the placed element. For example, a 640
                // x 480 image gives an image element 640 wide and 480 high.
                int width;
                int height;
                using (var bitmap = new System.Drawing.Bitmap(stream))
                {
                    width = bitmap.Width;
                    height = bitmap.Height;
                }
                // Rewind the stream, because reading the Bitmap moved its position; without this
                // LoadData would start partway through (or at the end of) the image bytes.
                stream.Seek(0, SeekOrigin.Begin);
                var imageResource = new ImageResourceComponent();
                imageResource.Name = name;
                imageResource.LoadData(stream);
                
                // A resource with the same name is removed before the new one is added, so
                // dropping a file whose name is already taken replaces that image rather than
                // adding a duplicate.
                if (!this.resourcesHost.ContainsChild(name))
                {
                    this.resourcesHost.AddChild(imageResource);
                }
                else
                {
                    this.resourcesHost.RemoveChild(name);
                    this.resourcesHost.AddChild(imageResource);
                }

                // A null parent guid places the image directly on the page at the drop position.
                var cjsImage = this.CreateNewWebElement(typeof(CjsImageProxy).AssemblyQualifiedName, position, null) as CjsImageProxy;
                
                // The size is set and the selection changed only when the created element is a
                // CjsImageProxy; otherwise the resource is still added and nothing is selected.
                if (cjsImage != null)
                {
                    cjsImage.Resource = name;
                    cjsImage.Width = width;
                    cjsImage.Height = height;
                    this.SelectElements(documentEditor, new IWebElement[] { cjsImage });
                }
            }
        }

        /// <summary>
        /// Focuses the document editor and replaces its selection with the specified elements.
        /// </summary>
        /// <param name="documentEditor">The document editor.</param>
        /// <param name="elements">The elements to select.</param>
        private void SelectElements(WebUIDocumentEditor documentEditor, IWebElement[] elements)
        {
            // A missing editor or element list leaves focus and selection unchanged.
            if (documentEditor == null || elements == null)
            {
                return;
            }

            // Focus comes first, then the old selection is cleared, so the new elements replace
            // the selection rather than extend it.
            documentEditor.Focus();
            ((Selection<IWebElement>)documentEditor.WebElementSelector).ClearSelection();
            documentEditor.WebElementSelector.SelectMultiple(elements);
        }

        #endregion Private Methods

    }

}
