using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows;
using System.Web.Script.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Commands;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using Cognex.Designer.WebHMI.IDE.HMIConverters;
using Cognex.Designer.WebHMI.Controls;
using Cognex.ServiceLocator;
using Newtonsoft.Json;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Xml.Linq;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Resources;
using Cognex.Designer.Templates.IDE.Internal;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Remoting;
using Newtonsoft.Json.Linq;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Point = System.Windows.Point;
namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public class EditorToJSConnector : IDesignerToJs
    {
        // Accepted image extensions are listed here
        private static readonly string[] IMAGE_EXTENSIONS = { ".gif", ".jpg", ".bmp", ".png", ".tif", ".tiff", ".jpeg", ".svg" };
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(EditorToJSConnector));
        private readonly IWebEditor _editor;
        private IRegister _register;
        private IDocumentManager  _documentManager;
        private IObjectToWebElementsConverter _overallConverter;
        private IFunctionManager _functionManager;
        private ResourceService _resourceService;

        /// <summary>
        /// Event raised when page editor start and then ready to use 
        /// </summary>
        public event EventHandler Started;

        /// <summary>
        /// This is null whenever the active document is not a page editor. Every handler that goes
        /// through BeginInvoke depends on this value.
        /// </summary>
        private WebUIDocumentEditor Document => _documentManager.CurrentDocument as WebUIDocumentEditor;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditorToJSConnector"/> class.
        /// </summary>
        /// <param name="editor">The editor.</param>
        public EditorToJSConnector(IWebEditor editor,IDocumentManager documentManager, IRegister register = null)
        {
            _editor = editor;
            // The register can be injected. Otherwise it comes from the service locator, like the
            // other services.
            _register = register ?? Locator.Current.GetInstance<IRegister>();
            _documentManager = documentManager;
            _functionManager = Locator.Current.GetInstance<IFunctionManager>();
            _resourceService = Locator.Current.GetInstance<ResourceService>();
            _overallConverter = Locator.Current.GetInstance<IObjectToWebElementsConverter>();
        }

        /// <summary>
        /// Called when the editor is ready to interact with
        /// </summary>
        public void OnStarted()
        {
            // The Started event is raised on the document dispatcher, so subscribers may touch UI
            // objects.
            BeginInvoke(() =>
            {
                Started?.Invoke(this, EventArgs.Empty);
            });
        }

        public void ConsoleMessage(string message, decimal logLevel)
        {
            BeginInvoke(() =>
            {
                // The script sends the log level as a number, and the cast drops any fractional
                // part.
                HMILogger.ConsoleMessage(message, (int)logLevel);
            });
        }

        #region Selection Messages

        /// <summary>
        /// Called when [item selected].
        /// </summary>
        /// <param name="guid">The unique identifier.</param>
        public void ItemSelected(string guid)
        {
            BeginInvoke(() =>
            {
                Document?.WebElementSelector.SelectElementFromEditor(_editor.Page.GetElement(guid));
            });
        }

        /// <summary>
        /// Called when [item deselected].
        /// </summary>
        /// <param name="guid">The unique identifier.</param>
        public void ItemDeselected(string guid)
        {
            BeginInvoke(() =>
            {
                Document?.WebElementSelector.DeselectElementFromEditor(_editor.Page.GetElement(guid));
            });
        }
        
        /// <summary>
        /// Called when [selection cleared].
        /// </summary>
        public void SelectionCleared()
        {
            BeginInvoke(() =>
            {
                Document?.WebElementSelector.ClearSelectionFromEditor();
            });
        }

        /// <summary>
        /// Called to determine the clipboard is empty.
        /// </summary>
        public bool IsClipboardEmpty()
        {
            // This runs synchronously because the script needs the result. A single selected
            // element that handles the clipboard itself counts as non-empty unless the clipboard
            // holds only non-WebHMI content.
            if (Document?.WebElementSelector.Single is IClipboardProvider { HandlesClipboard: true })
                return !WebHMIClipboard.HasOnlyNonWebHMIElements();

            return !WebHMIClipboard.HasWebHMIElements();
        }
        #endregion

        #region Viewmodel Changes
        /// <summary>
        /// Called when item property changed.
        /// </summary>
        /// <param name="guid">The unique identifier.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">The property value.</param>
        public void ItemPropertyChanged(string guid, string propertyName, dynamic propertyValue)
        {
            var element = _editor.Page.GetElement(guid);
            if (element == null)
                return;

            // The property is resolved on the calling thread. Only the assignment is deferred to
            // the dispatcher, and it bypasses the undo queue.
            var propInfo = element.GetType().GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            BeginInvoke(() =>
            {
                element.SetProperty(propInfo, _editor.Adapter.ConvertToType(propertyValue, propInfo.PropertyType));
            });
        }

        /// <summary>
        /// This is the undoable variant because the change goes through the document command queue.
        /// Components without a Handle, and objects that are neither components nor component
        /// arrays, produce no command.
        /// </summary>
        public void ItemPropertyChangeWithQueue(string guid, string propertyName, dynamic propertyValue)
        {
            var element = _editor.Page.GetElement(guid);
            if (element == null)
                return;
            var prop = element.GetType().GetProperty(propertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            ICommand setValueCommand = null;
            switch ((object)element)
            {
                case IApplicationComponent[] objects:
                    {
                        var val = _editor.Adapter.ConvertToType(propertyValue, prop.PropertyType);
                        setValueCommand = new SetPropertyCommand(objects, Tuple.Create(propertyName, val));
                        break;
                    }
                case IApplicationComponent component when component.Handle != null:
                    {
                        var val = _editor.Adapter.ConvertToType(propertyValue, prop.PropertyType);
                        setValueCommand = new SetPropertyCommand(new[] { component }, Tuple.Create(propertyName, val));
                        break;
                    }
            }

            if (setValueCommand != null)
            {
                BeginInvoke(() =>
                {
                    Document?.Queue.AppendNewCommand(setValueCommand);
                });
            }
        }
        #endregion

        #region Behaviors

        /// <summary>
        /// Called when [items resized].
        /// </summary>
        /// <param name="resizedEventArgs">The new bounds per element.</param>
        public void ItemsResized(object resizedEventArgs)
        {
            // Translate offset from JS
            var offsets = new Dictionary<string, Bounds>();
            // The keys are element guids and the values are that element's new bounds. The three
            // trailing zeros fill the remaining Bounds fields.
            dynamic jsObject = GetJsWrapper(resizedEventArgs);
            foreach (var jsItem in jsObject)
            {
                var offset = jsObject[jsItem];
                offsets.Add(jsItem, new Bounds(offset.Left, offset.Top, offset.Width, offset.Height, 0, 0, 0));
            }
            BeginInvoke(() =>
            {
                WebHMIActions.Resize(offsets);
            });
        }

        /// <summary>
        /// Called when [item moved].
        /// </summary>
        /// <param name="movedEventArgs">The offsets.</param>
        public void ItemsMoved(object movedEventArgs)
        {
            var offsets = new Dictionary<string, Point>();
            // The keys are element guids and the values are move offsets in page coordinates.
            dynamic jsObject = GetJsWrapper(movedEventArgs);
            foreach (var jsItem in jsObject)
            {
                var offset = jsObject[jsItem];
                offsets.Add(jsItem, new Point(offset.X, offset.Y));
            }
            BeginInvoke(() =>
            {
                WebHMIActions.Move(offsets);
            });
        }

        /// <summary>
        /// Called when [items rotated].
        /// </summary>
        /// <param name="r">The rotation.</param>
        public void ItemsRotated(object guid, decimal r)
        {
            BeginInvoke(() =>
            {
                WebHMIActions.Rotate((double)r);
            });
        }

        public void ItemEndPointsMoved(string guid, decimal x1, decimal y1, decimal x2, decimal y2)
        {
            BeginInvoke(() =>
            {
                WebHMIActions.MoveLineEndPoints(new Point((double)x1, (double)y1), new Point((double)x2, (double)y2));
            });
        }

        /// <summary>
        /// Called when [edit script].
        /// </summary>
        /// <param name="guid">The unique identifier.</param>
        /// <param name="scriptName">Name of the script.</param>
        public void EditScript(string guid, string scriptName)
        {
            BeginInvoke(() =>
            {
                //If the guid of the element is the guid of the page translate to page else call the web element
                if (guid.StartsWith("$PAGE", StringComparison.Ordinal))
                {
                    Scripts.Edit(_editor.Page, scriptName);
                }
                else
                {
                    Scripts.Edit(_editor.Page.GetElement(guid), scriptName);
                }
            });
        }

        /// <summary>
        /// This accepts a FileReader data URL such as "data:image/png;base64,iVBOR...". That gives
        /// a media type of "image/png;base64" and an image format of "image/png". Anything that is
        /// not base64 or not one of the listed types is ignored.
        /// </summary>
        public void FileDropped(string name, string data, decimal x, decimal y)
        {
            try
            {
                // The document is taken at call time and passed on, so the image lands in the
                // editor that was current when the drop happened.
                var document = Locator.Current.GetInstance<IDocumentManager>().CurrentDocument as WebUIDocumentEditor;
                if (document == null) return;

                var position = new Point((double)x, (double)y);

                // data contains a string defined by Filereader.readAsDataURL
                // similar to HEAD of a data: URI - https://en.wikipedia.org/wiki/Data_URI_scheme
                var dataIndex = data.IndexOf(',');
                if (dataIndex == -1) return;

                var mediaTypeFragment = data.Substring(0, dataIndex);
                if (!mediaTypeFragment.StartsWith("data:")) return;
                
                var mediaType = mediaTypeFragment.Substring("data:".Length);
                if (!mediaType.EndsWith(";base64")) return;

                var base64String = data.Substring(dataIndex + 1);
                // A malformed base64 payload throws here and is only logged. Exceptions raised
                // later inside ProcessImageFileDrop occur on the dispatcher and are outside this
                // try.
                var rawData = Convert.FromBase64String(base64String);
                var imageFormat = mediaType.Substring(0, mediaType.Length - ";base64".Length).ToLowerInvariant();
                switch (imageFormat)
                {
                    // Add supported image media types here
                    case "image/bmp":       //.bmp
                    case "image/jpeg":      //.jpg, .jpeg
                    case "image/gif":       //.gif
                    case "image/png":       //.png
                        BeginInvoke(() =>
                        {
                            ProcessImageFileDrop(document, name, rawData, position);
                        });
                        break;
                    default:
                        return;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e.Message);
            }
        }
        
        /// <summary>
        /// Called when [item dropped].
        /// </summary>
        /// <param name="droppedItem">The dropped item.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="parentGuid">The parent unique identifier.</param>
        public void ItemDropped(string droppedItem, decimal x, decimal y, string parentGuid)
        {
            BeginInvoke(() =>
            {
                try
                {
                    if (Document == null)
                        return;

                    // This must run before creation so that drops onto a closed group attach to
                    // the page, not inside the group.
                    parentGuid = GetFirstNonGroupParent(parentGuid);

                    var position = new Point((double)x, (double)y);

                    if (droppedItem != null && droppedItem[0] == '$')
                    {
                        var elementName = droppedItem.Substring(1, droppedItem.Length - 1);
                        object comp = null;

                        if (_register.Exists(elementName))
                        {
                            comp = _register.GetComponent(elementName);
                        }
                        else
                        {
                            // Function names may arrive with call parentheses. For example,
                            // "$Compute()" is looked up as "Compute".
                            var funcName = elementName.Replace("()", "");
                            var function = _functionManager.Functions.FirstOrDefault(f => f.Name == funcName);
                            if (function != null)
                            {
                                comp = function;
                            }
                        }

                        // The register is checked before functions, so a component and a function
                        // with the same name resolve to the component.
                        if (comp != null && _overallConverter.TryConvert(comp, _editor.Page, position, true, out var webElements))
                        {
                            var command = new DropObjectToWebElementsCommand(_editor, webElements);
                            Locator.Current.GetInstance<IDocumentManager>().CurrentDocument
                                .Queue.AppendNewCommand(command);
                        }
                    }
                    else
                    {
                        var serializer = new JavaScriptSerializer();
                        var arrDroppedItem = serializer.Deserialize<List<IDictionary<string, string>>>(droppedItem);
                        var firstDroppedItem = arrDroppedItem.FirstOrDefault();
                        if (firstDroppedItem == null)
                            return;

                        // Only the first entry's type decides the branch. The remaining entries
                        // are assumed to share that type.
                        if (!(firstDroppedItem["$type"] == "Template" && firstDroppedItem["Type"] == "WebControl")
                            && firstDroppedItem["$type"] != "WebElement")
                            return;

                        try
                        {
                            // Get droppedItem
                            IWebElement[] webElements = new IWebElement[0];
                            if (firstDroppedItem["$type"] == "Template")
                            {
                                var templatesToCreate = new List<Template>();
                                var templateService = TemplateService.GetInstance();
                                foreach (var templateData in arrDroppedItem)
                                {
                                    // Each template travels as base64 of UTF-8 text and is decoded
                                    // before the template service parses it.
                                    var templateString = Encoding.UTF8.GetString(Convert.FromBase64String(templateData["Template"]));
                                    templatesToCreate.Add(templateService.GetTemplate(templateString));
                                }
                                webElements = CreateWebElementsFromTemplate(templatesToCreate, position, parentGuid);
                            }

                            if (firstDroppedItem["$type"] == "WebElement")
                                webElements = new[] { CreateNewWebElement(firstDroppedItem["Type"], position, parentGuid) };

                            if (webElements == null)
                                return;

                            // Elements created by a drop become the only selection.
                            SelectElements(Document, webElements.ToArray());
                        }
                        catch(Exception e)
                        {
                            _logger.Error(e.Message);
                        }
                    }
                }
                catch(Exception e)
                {
                    _logger.Error(e.Message);
                }
            });
        }

        /// <summary>
        /// Called when parent changed
        /// </summary>
        /// <param name="args">The arguments.</param>
        public void ParentChanged(object args)
        {
            // For each moved element guid, this records its new location, z-order and new parent
            // guid, so that ChangeParent can apply them as one step.
            var relativePositions = new Dictionary<string, ParentChangeCommand.RecordedState>();
            dynamic jsObject = GetJsWrapper(args);
            foreach (var jqItem in jsObject)
            {
                var item = jsObject[jqItem];
                relativePositions.Add(
                    jqItem,
                    new ParentChangeCommand.RecordedState
                    {
                        Location = new Point((double)item.X, (double)item.Y),
                        ZOrder = (int)item.ZIndex,
                        ParentGuid = (string)item.Parent
                    });
            }

            BeginInvoke(() =>
            {
                WebHMIActions.ChangeParent(relativePositions);
            });
        }

        public void PageSwitched(string newPageName)
        {
        }

        /// <summary>
        /// Called when [cut].
        /// </summary>
        public void Cut()
        {
            BeginInvoke(WebHMIActions.Cut);
        }

        /// <summary>
        /// Called when [copy].
        /// </summary>
        public void Copy()
        {
            BeginInvoke(WebHMIActions.Copy);
        }

        /// <summary>
        /// Called when [paste].
        /// </summary>
        public void Paste()
        {
            BeginInvoke(WebHMIActions.Paste);
        }

        /// <summary>
        /// Called when [toggle lock].
        /// </summary>
        public void ToggleLock()
        {
            BeginInvoke(WebHMIActions.ToggleLock);
        }

        /// <summary>
        /// Called when [delete].
        /// </summary>
        public void Delete()
        {
            BeginInvoke(WebHMIActions.Delete);
        }

        /// <summary>
        /// Called when [export].
        /// </summary>
        public void Export()
        {
            BeginInvoke(WebHMIActions.Export);
        }

        /// <summary>
        /// Called when [bring forward cell].
        /// </summary>
        /// <param name="guid">The unique identifier.</param>
        public void BringForward(string guid)
        {
            BeginInvoke(WebHMIActions.BringForward);
        }

        /// <summary>
        /// Called when [send backward cell].
        /// </summary>
        /// <param name="guid">The unique identifier.</param>
        public void SendBackward(string guid)
        {
            BeginInvoke(WebHMIActions.SendBackward);
        }

        /// <summary>
        /// Called when [send to bottom cell].
        /// </summary>
        /// <param name="guid">The unique identifier.</param>
        public void SendToBottom(string guid)
        {
            BeginInvoke(WebHMIActions.SendToBottom);
        }

        /// <summary>
        /// Called when [bring to top cell].
        /// </summary>
        /// <param name="guid">The unique identifier.</param>
        public void BringToTop(string guid)
        {
            BeginInvoke(WebHMIActions.BringToTop);
        }

        /// <summary>
        /// Called when item renamed.
        /// </summary>
        /// <param name="guid">The guid.</param>
        /// <param name="newName">The new name.</param>
        public void Rename(string guid, string newName)
        {
            BeginInvoke(() =>
            {
                WebHMIActions.Rename(_editor.Page.GetElement(guid), newName);
            });
        }

        /// <summary>
        /// Called when [redo].
        /// </summary>
        public void Redo()
        {
            BeginInvoke(WebHMIActions.Redo);
        }

        /// <summary>
        /// Called when [undo].
        /// </summary>
        public void Undo()
        {
            BeginInvoke(WebHMIActions.Undo);
        }

        /// <summary>
        /// Called when [replace tags].
        /// </summary>
        public void ReplaceTags()
        {
            BeginInvoke(WebHMIActions.ReplaceTags);
        }

        /// <summary>
        /// Called when [group / ungroup the selected controls].
        /// </summary>
        public void GroupOrUngroupControls()
        {
            BeginInvoke(WebHMIActions.GroupOrUngroupControls);
        }
        #endregion

        #region Queries
        /// <summary>
        /// Determines whether shortName name is valid.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public bool IsShortNameValid(string guid, string name)
        {
            string reason = null;

            // This runs synchronously so the script can block the rename. The rejection reason is
            // discarded; only the true/false result reaches the page.
            return ObjectRegister.IsRenameValid(_register, _editor.Page.GetElement(guid).Handle, name, ref reason);
        }
        #endregion

        public void ZoomChanged(decimal level, decimal index)
        {
            BeginInvoke(() =>
            {
                // The zoom factor and the zoom step index are passed on separately.
                _editor.OnZoomChanged((double)level, (int)index);
            });
        }

        /// <summary>
        /// This runs on the dispatcher. It turns dropped image bytes into an image resource and an
        /// image element sized to the bitmap's pixel dimensions. A bad extension or an unusable
        /// name stops it before anything is added.
        /// </summary>
        private void ProcessImageFileDrop(WebUIDocumentEditor document, string fileName, byte[] rawData,
            Point position)
        {
            // drop is only valid if file extension matches listed images
            var extension = Path.GetExtension(fileName)?.ToLowerInvariant();
            if (!IMAGE_EXTENSIONS.Contains(extension))
            {
                _logger.Error($"File is not a recognized image: {fileName}");
                return;
            }

            // generate safe name from file name
            var name = Path.GetFileNameWithoutExtension(fileName);
            // Names that do not start with a letter or underscore get an underscore prefix. For
            // example, "1logo.png" becomes "_1logo" before ConvertToSafeName runs.
            var regex = new System.Text.RegularExpressions.Regex("^[^a-zA-Z_].*"); // check if file name starts with a letter or _
            if (regex.IsMatch(name))
            {
                name = "_" + name;
            }

            try
            {
                name = ObjectRegister.ConvertToSafeName(name);
            }
            catch
            {
                _logger.Error("Not a valid filename: " + fileName);
                return;
            }

            using (var imageStream = new MemoryStream(rawData))
            {
                // Read the image to find the image dimensions
                var image = new Bitmap(imageStream);
                var width = image.Width;
                var height = image.Height;
                image.Dispose();
                // Constructing the Bitmap advanced the stream, so it is rewound so that LoadData
                // stores the full image from byte 0.
                imageStream.Seek(0, SeekOrigin.Begin);

                // Create the Image Resource
                var imageResource = new ImageResourceComponent
                {
                    Name = name,
                    ResourceType = extension
                };
                imageResource.LoadData(imageStream);

                // Check if resources are already in the ResourceEditor
                if (_resourceService.ContainsChild(name))
                {
                    _resourceService.RemoveChild(name);
                }
                _resourceService.AddChild(imageResource);

                // Create the CjsImageProxy and populate the resource
                var webElement = CreateNewWebElement(typeof(CjsImageProxy).AssemblyQualifiedName, position, null);

                if ((webElement as CjsImageProxy) is CjsImageProxy cjsImageProxy)
                {
                    cjsImageProxy.Resource = name;
                    // The information is given in pixels, so the width and height can be set.
                    cjsImageProxy.Width = width;
                    cjsImageProxy.Height = height;
                    SelectElements(document, new IWebElement[] { cjsImageProxy });
                }
            }
        }


        /// <summary>
        /// The order matters here. The document takes focus first so the selection change applies
        /// to it. The browser adapter then takes focus back so the page keeps keyboard input.
        /// </summary>
        private void SelectElements(WebUIDocumentEditor document, IWebElement[] elements)
        {
            if (document == null || elements == null)
                return;

            document.Focus();
            document.WebElementSelector.ClearSelection();
            document.WebElementSelector.SelectMultiple(elements);
            _editor.Adapter.Focus();
        }

        /// <summary>
        /// Returns null when the element or one of its ancestors is a group that is not in edit mode,
        /// otherwise returns the given guid.
        /// </summary>
        /// <param name="parentGuid">Guid of the current element.</param>
        /// <returns></returns>
        private string GetFirstNonGroupParent(string parentGuid)
        {
            for (IProjectComponentContainer current = _editor.Page.GetElement(parentGuid); current != null; current = current.Parent)
            {
                if (!(current is CjsGroupProxy group))
                    continue;

                if (_editor.IsGroupInEditMode(group.GUID))
                    continue;

                //a null parent indicates that the new element will be added to the page instead of parented to our element
                parentGuid = null;
                break;
            }

            return parentGuid;
        }

        /// <summary>
        /// Gets from the result of an Browser execution a js wrapper.
        /// </summary>
        /// <param name="result">Result from a browser execution.</param>
        /// <returns>Object that wrapps the js object.</returns>
        private IJSWrapper GetJsWrapper(dynamic result)
        {
            if (result is Newtonsoft.Json.Linq.JObject)
                return new JObjectWrapper(result);

            return new JsComWrapper(result);
        }

        /// <summary>
        /// Creates the web elements from template.
        /// </summary>
        /// <param name="nodes">The templates.</param>
        /// <param name="position">The position.</param>
        /// <param name="parentGuid">The parent unique identifier.</param>
        /// <returns></returns>
        private IWebElement[] CreateWebElementsFromTemplate(IEnumerable<Template> nodes, Point position, string parentGuid)
        {
            List<IWebElement> webElements = new List<IWebElement>();
            List<ErrorItem> deserializeErrors = new List<ErrorItem>();
            try
            {
                //Deserialize the template
                IProjectComponentContainer parent;
                // An empty or whitespace guid means the page is the import parent. Otherwise the
                // parent is searched for at any depth under the page.
                if (string.IsNullOrWhiteSpace(parentGuid))
                    parent = _editor.Page;
                else
                    parent = _editor.Page.GetWebElementDeepChild(parentGuid);
                var importWizardViewModel = ImportExportHelper.CreateImportWizardViewModel(parent, nodes.ToArray());
                if (!importWizardViewModel.PrepareImport())
                {
                    return null; //user cancelled
                }
                foreach (var projectContent in importWizardViewModel.GetAllProjectContents().ToArray())
                {
                    try
                    {
                        object instance = ProjectContentFactories.CreateInstance(projectContent);
                        if (!(instance is IWebElement webElement))
                            continue;

                        webElements.Add(webElement);
                    }
                    catch(Exception e)
                    {
                        deserializeErrors.Add(new ErrorItem(e.Message, e, "Deserialization"));
                    }
                }
            }
            catch (Exception e)
            {
                deserializeErrors.Add(new ErrorItem(e.Message, e, @"Import Error"));
            }
            //inform user about deserialization errors
            if (deserializeErrors.Any())
                TemplateUtils.ShowImportErrorDialog(deserializeErrors);
            //Create Command to Add new Template
            var command = new AddNewTemplateCommand(_editor, webElements, position, parentGuid);
            Locator.Current.GetInstance<IDocumentManager>().CurrentDocument
                .Queue.AppendNewCommand(command);
            return command.CreatedWebElements;
        }
        
        /// <summary>
        /// Creates the new web element.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="position">The position.</param>
        /// <param name="parentGuid"></param>
        private IWebElement CreateNewWebElement(string type, Point position, string parentGuid)
        {
           return WebHMIActions.CreateNewWebElement(_editor, type, position, parentGuid);
        }
    
        public void LocalTagChanged(string name, string value)
        {
        }
    
        /// <summary>
        /// Gets a dictionary serialized as JSON containing the strings required by HMIStrings in main.js
        /// </summary>
        public string GetStringsAsJson()
        {
            Dictionary<string, string> stringMap = new Dictionary<string, string>();

            try
            {
                ResourceManager resourceManager   = new ResourceManager("Cognex.Designer.WebHMI.IDE.EditorStrings", typeof(EditorToJSConnector).Assembly);
                ResourceSet localizedEditorStringValues = resourceManager.GetResourceSet(System.Threading.Thread.CurrentThread.CurrentUICulture, true, true);

                foreach (DictionaryEntry currentEntry in localizedEditorStringValues)
                    stringMap.Add((string)currentEntry.Key, (string)currentEntry.Value);
            }
            catch (Exception)
            {
                _logger.Error("Unable to get localized strings for WebHMI.");
            }

            return JsonConvert.SerializeObject(stringMap);
        }
        /// <summary>
        /// Called when [group the selected controls].
        /// </summary>
        public void GroupControls()
        {
            BeginInvoke(WebHMIActions.GroupControls);
        }
        /// <summary>
        /// Called when [ungroup the selected controls].
        /// </summary>
        public void UngroupControls()
        {
            BeginInvoke(WebHMIActions.UngroupControls);
        }

        /// <summary>
        /// Every call from the page script is queued onto the dispatcher of the current document
        /// and returns before the action runs. If the current document is not a
        /// WebUIDocumentEditor, the action is dropped without notice.
        /// </summary>
        private void BeginInvoke(Action action)
        {
            Document?.Dispatcher.BeginInvoke(action);
        }
    }
}
