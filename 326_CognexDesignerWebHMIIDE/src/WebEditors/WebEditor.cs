/*
 * Hosts a browser-based page editor inside a WPF user control and drives it by sending JavaScript
 * statements through an adapter that target the script object
 * Cognex.DesignerHMI.WebHMI.App.current. The adapter is built in the constructor. When its native
 * view reports initialization, a connector is exposed to script, and the connector's Started and
 * Failed events are re-raised as StartupCompleted and Failure. Assigning Page subscribes to every
 * element's PropertyChanged event and its handle's NameChanged event, walking containers
 * recursively, so model edits are pushed to the script as control properties. Preview key events
 * are translated into grid, snapping and WebHMIActions shortcuts. Dispose detaches everything and
 * nulls the adapter, so members that use Adapter must not be called after it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    public class WebEditor : System.Windows.Controls.UserControl, IWebEditor, IDisposable
    {

        public WebEditor()
        {
            // In the designer the constructor stops here, so the adapter is never created and
            // Content stays unset.
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            // Resolved once per editor. AddEventHandlers and RemoveEventHandlers route every
            // element subscription through this factory.
            weakListHandle = Locator.Current.GetInstance<IWeakEventFactory>();

            this.adapter = new IEAdapter();
            // The connector can only be exposed once the native view exists, so its creation waits
            // for this event rather than happening in the constructor.
            this.Adapter.NativeViewInitialized += new EventHandler<JSMethodArgs>(OnEditorInitialized);

            this.Adapter.ConsoleMessage += new EventHandler<JSMethodArgs>(OnConsoleMessage);
            this.Adapter.PreviewKeyDown += new EventHandler<JSMethodArgs>(OnPreviewKeyDown);
            this.Adapter.PreviewKeyUp += new EventHandler<JSMethodArgs>(OnPreviewKeyUp);

            // The adapter's control is what the user actually sees and types into.
            this.Content = Adapter.Control;
        }

        void OnEditorInitialized(object sender, EventArgs e)
        {
            // Guards against the initialization event arriving after Dispose has set the adapter
            // to null.
            if (this.Adapter == null) return;
            connector = new EditorToJSConnector(this, null);
            connector.Started += new EventHandler(OnConnectorStarted);
            connector.Failed += new EventHandler(OnConnectorFailed);
            // After this, script can call back into the connector. Its Started and Failed events
            // reach subscribers through OnConnectorStarted and OnConnectorFailed.
            this.Adapter.ExposeObjectToJS(connector);
        }

        private Cognex.Designer.Core.ObjectModel.Internal.IWeakEventFactory weakListHandle = null;
        private IWebEditorAdapter adapter = null;
        private Cognex.Designer.WebHMI.Controls.WebPage webPage = null;
        /// <summary>
        /// Shared by all editor instances. It is used both to write values into script
        /// (ValueAsString) and to parse values read back from it.
        /// </summary>
        private static DefaultJsonSerializer serializer = new DefaultJsonSerializer();
        private EditorToJSConnector connector = null;

        public Uri Source
        {
            get { return this.Adapter.Source; }
            set { this.Adapter.Source = value; }
        }

        public Cognex.Designer.WebHMI.Controls.WebPage Page
        {
            get
            {
                return webPage;
            }
            set
            {
                // Handlers on the old page's elements are detached before the field is replaced,
                // so elements of a page no longer shown stop pushing changes into this editor.
                // Assigning null only detaches, which Dispose relies on.
                if (webPage != null)
                {
                    foreach (IWebElement element in webPage.WebElements)
                    {
                        RemoveEventHandlers(element);
                    }
                }

                webPage = value;

                if (webPage == null) return;

                foreach (IWebElement element in webPage.WebElements)
                {
                    AddEventHandlers(element);
                }

            }
        }

        public void RemoveEventHandlers(IWebElement webElement)
        {
            ProjectComponentContainer container = webElement as ProjectComponentContainer;
            if (container != null)
            {
                // Children are detached before the element itself, which is the reverse of the
                // order AddEventHandlers uses.
                foreach (IWebElement child in container.ChildComponents.OfType<IWebElement>())
                {
                    RemoveEventHandlers(child);
                }
            }

            weakListHandle.RemoveHandler<INotifyPropertyChanged, PropertyChangedEventArgs>(webElement, "PropertyChanged", new EventHandler<PropertyChangedEventArgs>(OnWebElementPropertyChanged));
            // The name event belongs to the element's Handle, not the element.
            // OnWebElementNameChanged therefore has to map the Handle back to its component.
            weakListHandle.RemoveHandler<Handle, NameChangedEventArgs>(webElement.Handle, "NameChanged", new EventHandler<NameChangedEventArgs>(OnWebElementNameChanged));
        }

        public void AddEventHandlers(IWebElement webElement)
        {
            weakListHandle.AddHandler<INotifyPropertyChanged, PropertyChangedEventArgs>(webElement, "PropertyChanged", new EventHandler<PropertyChangedEventArgs>(OnWebElementPropertyChanged));
            weakListHandle.AddHandler<Handle, NameChangedEventArgs>(webElement.Handle, "NameChanged", new EventHandler<NameChangedEventArgs>(OnWebElementNameChanged));

            ProjectComponentContainer container = webElement as ProjectComponentContainer;

            if (container == null) return;

            // Only children that implement IWebElement are followed. Other components in a
            // container get no handlers.
            foreach (IWebElement child in container.ChildComponents.OfType<IWebElement>())
            {
                AddEventHandlers(child);
            }
        }

        public IWebEditorAdapter Adapter
        {
            get
            {
                return adapter;
            }
        }

        public bool Enabled
        {
            set
            {
                // bool.ToString gives "True" or "False", which is lowered to the script literals
                // true or false. For example, false sends "...isEnabled = false;".
                Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.isEnabled = {0};", value.ToString().ToLower()));
            }
            
        }

        public bool ShowGrid
        {
            get
            {
                // ExecuteWithResult yields a dynamic value that is converted to bool at run time
                // on return. The same runtime conversion gives the int and bool results of the
                // other getters.
                return Adapter.ExecuteWithResult("Cognex.DesignerHMI.WebHMI.App.current.gridVisible");
            }
            set
            {
                Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.gridVisible={0};", value.ToString().ToLower()));
            }
        }

        private int GridSize
        {
            get
            {
                // Only the + and − key handling in OnPreviewKeyDown reads or writes this, with
                // each access a separate script round trip.
                return Adapter.ExecuteWithResult("Cognex.DesignerHMI.WebHMI.App.current.gridSize");
            }
            set
            {
                Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.gridSize={0};", value));
            }
        }

        private bool SnapToGrid
        {
            get
            {
                return Adapter.ExecuteWithResult("Cognex.DesignerHMI.WebHMI.App.current.gridSnapEnabled");
            }
            set
            {
                Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.gridSnapEnabled={0};", value.ToString().ToLower()));
            }
        }

        private bool IsTextEditing
        {
            get
            {
                return Adapter.ExecuteWithResult("Cognex.DesignerHMI.WebHMI.App.current.isTextEditing");
            }
        }

        public void CreateControl(IWebElement element, Point location, string parentGuid)
        {
            // GUID, short name, type name and parent GUID are quoted as strings, while the
            // coordinates are truncated to integers. A location of (12.7, 40.2) is sent as 12, 40.
            // A null parentGuid is formatted as empty text, giving "". The type name is empty when
            // the element's type has no TypeNameAttribute.
            Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.addControl(\"{0}\", \"{1}\", \"{2}\", {3}, {4}, \"{5}\");",

                element.GUID,
                element.Handle.ShortName,
                WebEditor.getControlTypeName(element.GetType()),
                (int)location.X,
                (int)location.Y,
                parentGuid));
            // Subscribed after the script has the control, so property pushes from the element
            // target a GUID that already exists there.
            AddEventHandlers(element);

            EventHandler<WebElementAddedEventArgs> handler = WebElementAdded;
            if (handler == null) return;

            handler(this, new WebElementAddedEventArgs(element));


        }

        public void LoadControl(WebElement webElement, Point offset)
        {
            // IsLocked is cleared only around Move and then restored, so the element keeps its
            // lock state while its position is shifted by the offset.
            bool isLocked = webElement.IsLocked;
            webElement.IsLocked = false;
            webElement.Move(offset.X, offset.Y);
            webElement.IsLocked = isLocked;
            LoadControl(webElement);
        }

        public void LoadControl(WebElement element)
        {
            // The element is serialized as project content, then quote-wrapped markers are
            // stripped so the text can be inlined as a script literal. A value serialized as "<x>"
            // has its "< and >" removed and appears raw as x. Escaped quotes are unescaped, and a
            // quote before an opening brace is dropped.
            string controlData = Cognex.Designer.Core.Internal.Serialization.ObjectSerialization.Serialize(Cognex.Designer.Core.Project.ProjectContentFactories.ToContent(element, null, true)).Replace(">\"", "").Replace("\"<", "").Replace("\\\"", "\"").Replace("\"{", "{");


            // The parent GUID is quoted only when the element's parent is itself a web element.
            Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.addControl({0}, {1});",
                controlData,
                (element.Parent is IWebElement) ? "\"" + ((IWebElement)element.Parent).GUID + "\"" : null));
            AddEventHandlers(element);
        }

        public void DeleteControl(IWebElement webElement)
        {
            // WebElementRemoved listeners get the element while it is still subscribed and before
            // the script removes the control.
            OnWebElementRemoved(webElement);
            RemoveEventHandlers(webElement);
            Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.removeControl(\"{0}\");", webElement.GUID));

            
        }

        public void ChangeControlParent(string guid, string newParentGuid) {
            Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.changeControlParent(\"{0}\", \"{1}\");", guid, newParentGuid));
        }

        public void SetControlProperty(string guid, string propertyName, object value)
        {            
            // The value goes through ValueAsString and is inserted unquoted as a script literal.
            // For example, SetControlProperty("g1", "visible", true) sends
            // setControlProperty("g1", "visible", true);.
            Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.setControlProperty(\"{0}\", \"{1}\", {2});",
                guid, propertyName, ValueAsString(value)));
        }


        public void RefreshEmbeddedPages() {
            Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.refreshEmbeddedPages();"));
        }

        public object GetControlProperty(string guid, PropertyInfo prop)
        {
            // The value is fetched as text by the private overload and returns null if the adapter
            // gives null. For enum properties the parsed value is turned into its string and
            // passed through FirstCharToUpper, so the result is a string rather than an enum
            // value.
            string value = GetControlProperty(guid, prop.Name);
            if (value == null) return null;
            var result = serializer.DeserializeObject(value);

            // If it is an enumerated value
            if (prop.PropertyType.IsEnum)
            {
                string tempValue = result.ToString();
                result = tempValue.FirstCharToUpper();
            }

            return result;
        }

        // Strongly typed version
        public T GetControlProperty<T>(string guid, string properyName)
        {
            string value = GetControlProperty(guid, properyName);
            if (value == null) return default(T);
            // Unlike GetPageProperty, a deserialization failure here is not caught and reaches the
            // caller.
            return serializer.Deserialize<T>(value);
        }

        public void SetPageProperty(string propertyName, object value)
        {
            // The write is skipped when filteredSelection.length is 0, because
            // Convert.ToBoolean(0) is false. Any nonzero length lets it through. The property name
            // is spliced into the statement as is.
            if (!Convert.ToBoolean((object)Adapter.ExecuteWithResult("Cognex.DesignerHMI.WebHMI.App.current.filteredSelection.length"))) return;

            Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.page.{0} = {1}",
                propertyName, ValueAsString(value)));
        }

        // Strongly typed version
        public T GetPageProperty<T>(string propertyName)
        {
            // Uses the same selection-length guard as SetPageProperty, returning default(T) when
            // nothing qualifies.
            if (!Convert.ToBoolean((object)Adapter.ExecuteWithResult("Cognex.DesignerHMI.WebHMI.App.current.filteredSelection.length"))) return default(T);

            dynamic value = Adapter.ExecuteWithResult(
                string.Format("Cognex.DesignerHMI.WebHMI.App.current.page.{0}",
                propertyName));

            try
            {
                // Any failure to deserialize the script value is swallowed and turned into
                // default(T).
                return (T)serializer.Deserialize<T>(value);
            }
            catch
            {
                return default(T);
            }
        }

        public void GoToElement(string guid)
        {
            // The GUID is concatenated between double quotes, so it reaches the script as a string
            // literal.
            Adapter.Execute("Cognex.DesignerHMI.WebHMI.App.current.page.activeGuid = \"" + guid + "\";");
        }

        public void SelectControl(string guid)
        {
            Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.selectControl(\"{0}\");", guid));
        }

        public void DeselectControl(string guid)
        {
            Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.deselectControl(\"{0}\");", guid));
        }

        public void ClearSelection()
        {
            Adapter.Execute("Cognex.DesignerHMI.WebHMI.App.current.clearSelection();");
        }


        public void ExecuteCopyToClipboard(string guid)
        {
            // Copy, cut and paste only queue the script's acqueue… functions with the GUID. No
            // result is read back here.
            Adapter.Execute(string.Format(
                "Cognex.DesignerHMI.WebHMI.App.current.acqueueCopyControlToClipboard(\"{0}\");",
                guid));
        }

        public void ExecuteCutToClipboard(string guid)
        {
            Adapter.Execute(string.Format(
                "Cognex.DesignerHMI.WebHMI.App.current.acqueueCutControlToClipboard(\"{0}\");",
                guid));
        }
		
        public void ExecutePaste(string guid)
        {
            Adapter.Execute(string.Format(
                "Cognex.DesignerHMI.WebHMI.App.current.acqueuePasteControl(\"{0}\");",
                guid));

        }

        public int GetZIndex(string guid)
        {
            // The script result is converted at run time to int for the return value.
            return Adapter.ExecuteWithResult(string.Format(
                "Cognex.DesignerHMI.WebHMI.App.current.getZIndex (\"{0}\");",
                guid
                ));
        }

        public bool IsGroupInEditMode(string guid)
        {
            // This is the only call that quotes the GUID with single quotes. Both forms are string
            // literals in script.
            return Adapter.ExecuteWithResult(String.Format("Cognex.DesignerHMI.WebHMI.App.current.isGroupInEditMode('{0}');", guid));
        }

        public void SetZIndex(string guid, int index)
        {
            Adapter.Execute(string.Format(
                "Cognex.DesignerHMI.WebHMI.App.current.setZIndex (\"{0}\", {1});",
                guid,
                index
                ));
        }

        public void BringForward(string guid)
        {
            Adapter.Execute(string.Format(
                "Cognex.DesignerHMI.WebHMI.App.current.bringForward(\"{0}\");",
                guid
                ));
        }

        public void SendBackward(string guid)
        {
            Adapter.Execute(string.Format(
                "Cognex.DesignerHMI.WebHMI.App.current.sendBackward(\"{0}\");",
                guid
                ));
        }

        public void BringToTop(string guid)
        {
            Adapter.Execute(string.Format(
                "Cognex.DesignerHMI.WebHMI.App.current.bringToTop(\"{0}\");",
                guid
                ));
        }

        public void SendToBottom(string guid)
        {
            Adapter.Execute(string.Format(
                "Cognex.DesignerHMI.WebHMI.App.current.sendToBottom(\"{0}\");",
                guid
                ));
        }

        public event EventHandler<WebElementRemovedEventArgs> WebElementRemoved;

        private void OnWebElementRemoved(IWebElement element)
        {
            EventHandler<WebElementRemovedEventArgs> handler = WebElementRemoved;
            if (handler == null) return;

            // The sender is passed as null, not this editor.
            handler(null, new WebElementRemovedEventArgs(element));
        }

        public event EventHandler<WebElementAddedEventArgs> WebElementAdded;

        
        public event EventHandler StartupCompleted;

        private void OnConnectorStarted(object sender, EventArgs e)
        {
            // Forwards the connector as sender, so subscribers see the connector rather than the
            // editor.
            EventHandler handler = StartupCompleted;
            if (handler == null)
                return;

            handler(sender, e);
        }

        public event EventHandler Failure;

        private void OnConnectorFailed(object sender, EventArgs e)
        {
            EventHandler handler = Failure;
            if (handler == null) return;
            handler(sender, e);
        }

        public void Dispose()
        {

            // Cleanup runs in a fixed order: connector events, then element handlers through Page
            // = null, then content, then adapter events, and finally the adapter itself.
            if (connector != null)
            {
                connector.Started -= new EventHandler(OnConnectorStarted);
                connector.Failed -= new EventHandler(OnConnectorFailed);
                connector = null;
            }

            // Goes through the Page setter so every element's PropertyChanged and NameChanged
            // handlers are detached.
            this.Page = null;
            this.Content = null;

            this.Adapter.NativeViewInitialized -= new EventHandler<JSMethodArgs>(OnEditorInitialized);
            this.Adapter.ConsoleMessage -= new EventHandler<JSMethodArgs>(OnConsoleMessage);
            this.Adapter.PreviewKeyDown -= new EventHandler<JSMethodArgs>(OnPreviewKeyDown);
            this.Adapter.PreviewKeyUp -= new EventHandler<JSMethodArgs>(OnPreviewKeyUp);

            Adapter.Dispose();
            // Once this is null, OnEditorInitialized returns early. Other members that dereference
            // Adapter would fail.
            this.adapter = null;
        }

        public void ZoomIn()
        {
            this.Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.zoomIn();"));
        }

        public void ZoomOut()
        {
            this.Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.zoomOut();"));
        }

        public void ZoomToFit()
        {
            this.Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.zoomToFit();"));
        }

        public void ZoomTo100Percent()
        {
            this.Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.zoomTo100Percent();"));
        }

        public void SetZoomIndex(int index)
        {
            this.Adapter.Execute(string.Format("Cognex.DesignerHMI.WebHMI.App.current.setZoomIndex({0});", index));
        }

        public int GetZoomValue()
        {
            // The script's zoom value is converted at run time to int.
            return this.Adapter.ExecuteWithResult(string.Format("Cognex.DesignerHMI.WebHMI.App.current.getZoomValue();"));
        }

        public event EventHandler<ZoomChangedEventArgs> ZoomChanged;
        /// <summary>
        /// Public so it can be raised from outside this class. It passes a null sender with the
        /// zoom level and zoom index.
        /// </summary>
        public void OnZoomChanged(double level, int index)
        {
            var handler = ZoomChanged;
            if (handler != null)
                handler(null, new ZoomChangedEventArgs(level, index));
        }

        #region Private methods

        private string GetControlProperty(string guid, string propertyName)
        {
            // Appending '' in script coerces any result to a string. A number 5 comes back as "5",
            // which the serializer can then parse.
            return Adapter.ExecuteWithResult(String.Format("Cognex.DesignerHMI.WebHMI.App.current.controlProperty(\"{0}\", \"{1}\") + '';", guid, propertyName));
        }

        private string ValueAsString(object value)
        {
            // Uses the same marker stripping as LoadControl, though the "< and >" removals come
            // first. For example, a serialized "<x>" becomes x.
            return serializer.SerializeObject(value)
                    .Replace("\"<", "").Replace(">\"", "").Replace("\\\"", "\"")
                    .Replace("\"{", "{");
        }

        private void OnConsoleMessage(object sender, JSMethodArgs args)
        {

        }


        private static string getControlTypeName(Type type)
        {
            // Returns String.Empty when no TypeNameAttribute is found. CreateControl then sends an
            // empty type name.
            TypeNameAttribute attribute = Attribute.GetCustomAttributes(type).OfType<Cognex.Designer.Core.TypeNameAttribute>().FirstOrDefault();
            if (attribute == null) return String.Empty;
            return attribute.TypeName;
        }

        private void OnWebElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The changed property is looked up by name through TypeDescriptor. Names with no
            // matching descriptor are ignored. Otherwise the current value is read and pushed to
            // script under the same name.
            PropertyDescriptor propertyDescriptor = TypeDescriptor.GetProperties(sender)[e.PropertyName];
            if (propertyDescriptor == null) return;

            object propertyValue = propertyDescriptor.GetValue(sender);

            SetControlProperty(((IWebElement)sender).GUID, e.PropertyName, propertyValue);
        }

        private void OnWebElementNameChanged(object sender, NameChangedEventArgs e)
        {
            // The sender is the element's Handle. Its Ptr is resolved through the host register
            // back to the component, whose GUID receives the new ShortName as the "name" property.
            SetControlProperty(((IWebElement)Cognex.Designer.Core.Internal.Host.Register.GetComponent(((Handle)sender).Ptr)).GUID, "name", ((Handle)sender).ShortName);
        }

        private void OnPreviewKeyUp(object sender, JSMethodArgs args)
        {
            // The Apps key with no modifiers toggles snapping by reading the script's current flag
            // and writing its negation. Any modifier leaves the key unhandled.
            if (Keyboard.Modifiers != ModifierKeys.None || args.Key != Key.Apps) return;

            this.SnapToGrid = !this.SnapToGrid;
            args.Handled = true;
        }

        private void OnPreviewKeyDown(object sender, JSMethodArgs args)
        {
            // While the selected control owns navigation keys, only Home and End are re-raised to
            // the browser and marked handled. Every other key, including the Ctrl shortcuts below,
            // returns unhandled.
            if (WebHMIActions.NavigationKeyEventsHandledBySelectedControl)
            {
                if (args.Key == Key.Home || args.Key == Key.End)
                {
                    this.Adapter.RaiseKeyDownEventToBrowser(args.Key);
                    args.Handled = true;
                }
                return;
            }

            Key key = args.Key;

            if (Keyboard.Modifiers == ModifierKeys.None)
            {
                // Plus and minus resize the grid only while snapping is off and no text is being
                // edited. Otherwise the key passes through unhandled.
                if (this.SnapToGrid || this.IsTextEditing) return;

                switch (key)
                {
                    case Key.Add:
                        // Each press is a read followed by a write. A grid size of 10 becomes 11,
                        // and no bound is applied on this side.
                        this.GridSize = this.GridSize + 1;
                        args.Handled = true;
                        break;
                    case Key.Subtract:
                        this.GridSize = this.GridSize - 1;
                        args.Handled = true;
                        break;
                }
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                // The check uses equality, so Ctrl combined with another modifier such as Shift
                // never matches. Keys not listed below stay unhandled.
                switch (key)
                {
                    case Key.G:
                        {
                            WebHMIActions.GroupOrUngroupControls();
                            args.Handled = true;
                            break;
                        }
                    case Key.Y:
                        {
                            WebHMIActions.Redo();
                            args.Handled = true;
                            break;
                        }
                    case Key.Z:
                        {
                            WebHMIActions.Undo();
                            args.Handled = true;
                            break;
                        }
                    case Key.C:
                        {
                            WebHMIActions.Copy();
                            args.Handled = true;
                            break;
                        }
                    case Key.X:
                        {
                            WebHMIActions.Cut();
                            args.Handled = true;
                            break;
                        }
                    case Key.V:
                        {
                            WebHMIActions.Paste();
                            args.Handled = true;
                            break;
                        }
                    case Key.R:
                        {
                            WebHMIActions.ReplaceTags();
                            args.Handled = true;
                            break;
                        }
                }
            }
        }

        #endregion

    }
}
