/*
 * Hosts a browser-based page editor inside a WPF control and drives it by formatting JavaScript
 * calls on the `vision.controls` API and running them through an `IWebEditorAdapter`. Property and
 * name changes on the .NET web elements are caught by handlers attached through the weak-event
 * factory, serialized to JSON text and pushed into the page with `SetControlProperty`. Reads go
 * the other way: a script is run with `ExecuteWithResult` and the returned JSON is deserialized.
 * Key events from the adapter become zoom, context-menu and clipboard/undo actions. The JS bridge
 * object exists only after the adapter reports `NativeViewInitialized`; `Dispose` detaches every
 * handler and nulls the adapter, so no other member may be called afterwards.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.ServiceLocator;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.WebHMI.IDE
{
    public class WebEditor : UserControl, IWebEditor, IDisposable
    {
        /// <summary>
        /// Resolved once in the constructor and used for every handler attach and detach on web
        /// elements and their handles.
        /// </summary>
        private IWeakEventFactory m_WeakEventFactory;

        /// <summary>
        /// Holds the bridge object exposed to page script; it forwards the page's Started and
        /// Failed signals to `StartupCompleted` and `Failure`.
        /// </summary>
        private EditorToJSInterface m_EditorToJSInterface;
        private IWebEditorAdapter m_WebEditorAdapter;

        /// <summary>
        /// Change this only through the `Page` setter, which keeps element handlers in step with
        /// the page that is shown.
        /// </summary>
        private WebPage m_WebPage;

        /// <summary>
        /// Static, so one serializer instance is shared by every editor for both serializing pushed
        /// values and deserializing values read back.
        /// </summary>
        private static DefaultJsonSerializer s_JsonSerializer = new DefaultJsonSerializer();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebEditor()
        {
            // The locator is queried with a null key; the factory must be registered before any
            // editor is built, because every later handler call uses it.
            m_WeakEventFactory = Locator.Current.GetInstance<IWeakEventFactory>(null);

            m_WebEditorAdapter = new IEAdapter();

            m_WebEditorAdapter.NativeViewInitialized += WebEditorAdapter_NativeViewInitialized;

            m_WebEditorAdapter.ConsoleMessage += WebEditorAdapter_ConsoleMessage;

            m_WebEditorAdapter.PreviewKeyDown += WebEditor_PreviewKeyDown;
            m_WebEditorAdapter.PreviewKeyUp += WebEditor_PreviewKeyUp;
            // The adapter's own control becomes this UserControl's visual content, so the browser
            // view is what the user sees and types into.
            this.Content = m_WebEditorAdapter.Control;
        }

        /// <summary>
        /// The bridge can only be exposed once the native view exists, so it is built here rather
        /// than in the constructor; the null check skips the work if `Dispose` has already cleared
        /// the adapter.
        /// </summary>
        private void WebEditorAdapter_NativeViewInitialized(object sender, EventArgs e)
        {
            if (m_WebEditorAdapter != null)
            {
                m_EditorToJSInterface = new EditorToJSInterface(this, null);

                m_EditorToJSInterface.Started += EditorStartedEvent;
                m_EditorToJSInterface.Failed += EditorFailedEvent;

                // From here on the page script can call back into the bridge, which raises Started
                // or Failed and so reaches the handlers subscribed just above.
                m_WebEditorAdapter.ExposeObjectToJS(m_EditorToJSInterface);
            }
        }

        public Uri Source
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_WebEditorAdapter.Source;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_WebEditorAdapter.Source = value;
            }
        }

        public WebPage Page
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_WebPage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                IWebElement[] webElementArr;
                int i;

                // Handlers of the outgoing page's top-level elements are removed first, so a
                // replaced page no longer pushes changes into the editor; assigning the same page
                // detaches and then reattaches the same elements.
                webElementArr = m_WebPage != null ? m_WebPage.WebElements : null;
                if (webElementArr != null)
                    for (i = 0; i < webElementArr.Length; i++)
                    {
                        IWebElement webElement = webElementArr[i];
                        RemoveEventHandlers(webElement);
                    }

                // Null is accepted: the old page is detached and nothing new is attached, which is
                // how `Dispose` clears the page.
                m_WebPage = value;

                webElementArr = m_WebPage != null ? m_WebPage.WebElements : null;
                if (webElementArr != null)
                    for (i = 0; i < webElementArr.Length; i++)
                    {
                        IWebElement webElement = webElementArr[i];
                        AddEventHandlers(webElement);
                    }
            }
        }

        /// <summary>
        /// 为 WebElement 移除事件监听
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveEventHandlers(IWebElement webElement)
        {
            // The element must implement `INotifyPropertyChanged`, or the cast throws before
            // anything is removed; both the property and the name subscriptions are undone with
            // the same handler methods used when adding.
            this.m_WeakEventFactory.RemoveHandler<INotifyPropertyChanged, PropertyChangedEventArgs>((INotifyPropertyChanged)webElement, "PropertyChanged", new EventHandler<PropertyChangedEventArgs>(this.WebElement_PropertyChanged));
            this.m_WeakEventFactory.RemoveHandler<Handle, NameChangedEventArgs>(webElement.Handle, "NameChanged", new EventHandler<NameChangedEventArgs>(this.Handle_NameChanged));
            // Containers are walked recursively, so nested groups of any depth lose their handlers
            // too; children that are not `IWebElement` are skipped by `OfType`.
            var projectComponentContainer = webElement as ProjectComponentContainer;
            if (projectComponentContainer != null)
                foreach (IWebElement childComponent in projectComponentContainer.ChildComponents.OfType<IWebElement>())
                    RemoveEventHandlers(childComponent);
        }

        /// <summary>
        /// 为 WebElement 添加事件监听
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddEventHandlers(IWebElement webElement)
        {
            // Mirrors `RemoveEventHandlers` step for step, so one call per element attaches
            // handlers for the whole subtree below it.
            this.m_WeakEventFactory.AddHandler<INotifyPropertyChanged, PropertyChangedEventArgs>((INotifyPropertyChanged)webElement, "PropertyChanged", new EventHandler<PropertyChangedEventArgs>(this.WebElement_PropertyChanged));
            this.m_WeakEventFactory.AddHandler<Handle, NameChangedEventArgs>(webElement.Handle, "NameChanged", new EventHandler<NameChangedEventArgs>(this.Handle_NameChanged));
            var projectComponentContainer = webElement as ProjectComponentContainer;
            if (projectComponentContainer != null)
                foreach (IWebElement childComponent in projectComponentContainer.ChildComponents.OfType<IWebElement>())
                    AddEventHandlers(childComponent);
        }

        private void WebElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Looks the changed property up by name; a name with no matching descriptor, such as a
            // null or empty name, ends the handler without pushing anything.
            PropertyDescriptor property = TypeDescriptor.GetProperties(sender)[e.PropertyName];
            if (property == null)
                return;
            object obj = property.GetValue(sender);
            // The current value is read back from the sender rather than taken from the event,
            // then sent under the element's GUID; for example a Width change to 120 becomes
            // `setControlProperty('<guid>.Width', `120`)`.
            SetControlProperty(((IWebComponent)(IWebElement)sender).GUID, e.PropertyName, obj);
        }

        private void Handle_NameChanged(object sender, NameChangedEventArgs e)
        {
            // The sender must be a `Handle`; its `Ptr` finds the owning component, whose GUID keys
            // the update, and the new `ShortName` is sent as the lowercase property "name".
            SetControlProperty(((IWebElement)Host.Register.GetComponent(((Handle)sender).Ptr)).GUID, "name", ((Handle)sender).ShortName);
        }

        public IWebEditorAdapter Adapter => m_WebEditorAdapter;

        public bool Enabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // `bool.ToString()` gives "True" or "False", so lowering it yields the JavaScript
                // literals true and false, e.g. `enableUserInput(false)`.
                m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.enableUserInput({0})", value.ToString().ToLower()));
            }
        }

        public bool ShowGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The script result is converted to bool by the adapter; reading it runs script in
                // the page on each access.
                return m_WebEditorAdapter.ConvertResult(m_WebEditorAdapter.ExecuteWithResult("vision.controls.editor.showGrid"), typeof(bool));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.setShowGrid({0});", value.ToString().ToLower()));
            }
        }

        private int ZoomIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each read and each write runs a script, so `ZoomIndex = ZoomIndex + 1` costs two
                // round trips to the page.
                return m_WebEditorAdapter.ConvertResult(m_WebEditorAdapter.ExecuteWithResult("vision.controls.zoom.zoomIndex"), typeof(int));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigns the page's zoomIndex field directly, unlike `SetZoomIndex`, which calls
                // `setZoomIndex` in the page.
                m_WebEditorAdapter.Execute(string.Format("vision.controls.zoom.zoomIndex = {0};", value));
            }
        }

        private bool IsContextMenuShown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_WebEditorAdapter.ConvertResult(m_WebEditorAdapter.ExecuteWithResult("vision.controls.editor.isContextMenuShown()"), typeof(bool));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.showContextMenu({0});", value.ToString().ToLower()));
            }
        }

        private bool IsInCellEditMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_WebEditorAdapter.ConvertResult(m_WebEditorAdapter.ExecuteWithResult("vision.controls.editor.isInCellEditMode()"), typeof(bool));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WebEditor_PreviewKeyUp(object sender, JSMethodArgs e)
        {
            // Only the unmodified Apps (menu) key is handled; the current menu state is read and
            // its inverse written, so each key release flips the menu open or shut.
            if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.Apps)
            {
                IsContextMenuShown = !IsContextMenuShown;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Messages from the page console arrive here and are dropped; the subscription exists so
        /// `Dispose` can remove it with the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WebEditorAdapter_ConsoleMessage(object sender, JSMethodArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WebEditor_PreviewKeyDown(object sender, JSMethodArgs e)
        {
            // While the selected control handles navigation keys, only Home and End are passed on
            // to the browser, and every other key, including the zoom and Ctrl shortcuts below, is
            // left unhandled.
            if (WebHMIActions.NavigationKeyEventsHandledBySelectedControl)
            {
                if (e.Key == Key.Home || e.Key == Key.End)
                {
                    m_WebEditorAdapter.RaiseKeyDownEventToBrowser(e.Key);
                    e.Handled = true;
                }
                return;
            }

            if (Keyboard.Modifiers == ModifierKeys.None)
            {
                // An open context menu or in-cell editing keeps plain + and - for that UI, so zoom
                // keys are not taken over in those states.
                if (IsContextMenuShown || IsInCellEditMode)
                    return;

                if (e.Key == Key.Add)
                {
                    // Both `Key.Add` and `Key.Subtract` are matched, so the keys meant here are
                    // the numeric-keypad plus and minus.
                    ZoomIndex = ZoomIndex + 1;
                    e.Handled = true;
                    return;
                }

                if (e.Key == Key.Subtract)
                {
                    ZoomIndex = ZoomIndex - 1;
                    e.Handled = true;
                    return;
                }
            }

            // Only Control exactly is accepted: Ctrl+Shift+Z has modifiers Control|Shift, fails
            // this test, and is not treated as Undo.
            if (Keyboard.Modifiers != ModifierKeys.Control)
                return;

            Key key = e.Key;

            // Each matched shortcut marks the event handled and returns at once, so at most one
            // action runs per key press; unmatched Ctrl keys pass through.
            if (key == Key.C)
            {
                WebHMIActions.Copy();
                e.Handled = true;
                return;
            }

            if (key == Key.G)
            {
                WebHMIActions.GroupOrUngroupControls();
                e.Handled = true;
                return;
            }

            if (key == Key.X)
            {
                WebHMIActions.Cut();
                e.Handled = true;
                return;
            }

            if (key == Key.Y)
            {
                WebHMIActions.Redo();
                e.Handled = true;
                return;
            }

            if (key == Key.Z)
            {
                WebHMIActions.Undo();
                e.Handled = true;
                return;
            }

            if (key == Key.V)
            {
                WebHMIActions.Paste();
                e.Handled = true;
                return;
            }

            if (key == Key.R)
            {
                WebHMIActions.ReplaceTags();
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// 创建控件时的 webeditor 逻辑
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateControl(IWebElement element, System.Windows.Point location, string parentGuid)
        {
            // The coordinates are inserted without quotes, while the guid, name, type and
            // parent guid are quoted; coordinates are truncated to whole pixels, so 12.9 becomes
            // 12.
            m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.createControl('{0}', '{1}', '{2}', {3}, {4}, '{5}');",
                element.GUID, element.Handle.ShortName, GetTypeName(element.GetType()), (int)location.X, (int)location.Y, parentGuid));
            // Handlers are attached only after the page has been told to create the control, so
            // later property changes refer to a control that already exists there.
            AddEventHandlers(element);
        }

        /// <summary>
        /// 加载并显示控件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadControl(WebElement webElement, System.Windows.Point offset)
        {
            // The lock state is saved and restored around `Move`, so `IsLocked` has the same value
            // after the call as before it.
            var locked = webElement.IsLocked;

            webElement.IsLocked = false;
            webElement.Move(offset.X, offset.Y);
            webElement.IsLocked = locked;
            LoadControl(webElement);
        }

        /// <summary>
        /// 加载并显示控件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadControl(WebElement element)
        {
            // The element is turned into project content and serialized to a string, which becomes
            // the single-quoted first argument of `loadControl`.
            string str1 = (string)ObjectSerialization.Serialize(ProjectContentFactories.ToContent((IProjectComponent)element, (ILargeObjectTable)null, true));
            // Single quotes, double quotes and newlines are removed so the text cannot end or
            // break the quoted script literal; any of these characters inside property values are
            // lost as well.
            str1 = str1.Replace("'", "");
            str1 = str1.Replace("\"", "");
            str1 = str1.Replace("\n", "");
            // The element must be a `ProjectComponentContainer` or the cast throws; a parent that
            // is not an `IWebElement` counts as no parent.
            IWebElement parent = ((ProjectComponentContainer)element).Parent as IWebElement;
            // With no parent, `string.Format` writes the null GUID as an empty string, so the page
            // receives `''` as the parent argument.
            m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.loadControl('{0}', '{1}');", str1, parent != null ? parent.GUID : null));
            this.AddEventHandlers((IWebElement)element);
        }

        /// <summary>
        /// 删除该控件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteControl(IWebElement webElement)
        {
            // The removal event is raised first, while the element is still wired, then its
            // handlers are detached, and only then is the page told to delete it.
            OnWebElementRemoved(webElement);
            RemoveEventHandlers(webElement);
            m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.deleteControl('{0}');", webElement.GUID));
        }

        /// <summary>
        /// 更改组合父控件
        /// </summary>
        /// <param name="guid">控件 guid</param>
        /// <param name="newParentGuid">控件组 guid</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeControlParent(string guid, string newParentGuid)
        {
            // GUIDs are inserted as raw text between single quotes with no escaping, so they must
            // not themselves contain a quote.
            m_WebEditorAdapter.Execute(string.Format("vision.controls.controlManager.changeControlParent('{0}', '{1}');", guid, newParentGuid));
        }

        /// <summary>
        /// 通过 HTML 设置接口设置控件属性
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetControlProperty(string guid, string propertyName, object value)
        {
            // The value goes inside a JavaScript template literal (backticks) after
            // `SerializeToJSON` has stripped quotes and newlines, and the target is written as one
            // string 'guid.propertyName'.
            m_WebEditorAdapter.Execute(string.Format("vision.controls.controlManager.setControlProperty('{0}.{1}', `{2}`);", guid, propertyName, this.SerializeToJSON(value)));
        }

        /// <summary>
        /// 通过 HTML 属性接口获取控件属性
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetControlProperty(string guid, PropertyInfo prop)
        {
            // A null result from the page is passed on as null without trying to deserialize it.
            string str = GetControlPropertyJson(guid, prop.Name);
            if (str == null)
                return null;

            object value = s_JsonSerializer.DeserializeObject(str);
            // For enum properties the deserialized value is replaced by
            // `StringUtil.FirstCharToUpper` applied to its text, so a string, not an enum value,
            // is returned.
            if (prop.PropertyType.IsEnum)
                value = StringUtil.FirstCharToUpper(value.ToString());
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetControlProperty<T>(string guid, string properyName)
        {
            // The property name is passed as given; a null JSON result returns the default of `T`,
            // such as 0 for int or null for a reference type.
            var json = GetControlPropertyJson(guid, properyName);
            if (json == null)
                return default;

            return s_JsonSerializer.Deserialize<T>(json);
        }

        /// <summary>
        /// 通过 HTML 设置接口设置页面属性
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPageProperty(string propertyName, object value)
        {
            // When the page reports it is not loaded, the update is skipped without any error, so
            // callers cannot tell it was dropped.
            if (m_WebEditorAdapter.ExecuteWithResult("vision.controls.isPageLoaded()"))
                this.m_WebEditorAdapter.Execute(string.Format("vision.controls.setPageProperty('{0}', `{1}`);", propertyName, SerializeToJSON(value)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetPageProperty<T>(string propertyName)
        {
            // An unloaded page gives the default of `T` without running `getPageProperty`.
            if (!m_WebEditorAdapter.ExecuteWithResult("vision.controls.isPageLoaded()"))
                return default;

            var configJson = m_WebEditorAdapter.ExecuteWithResult(string.Format("vision.controls.getPageProperty('{0}')", propertyName));
            // Any deserialization failure is caught and turned into the default of `T`, so
            // malformed or mismatched JSON looks the same as a missing value.
            try
            {
                var configData = (T)s_JsonSerializer.Deserialize<T>(configJson);
                return configData;
            }
            catch
            {
                return default;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GoToElement(string guid)
        {
            m_WebEditorAdapter.Execute(string.Format("vision.controls.gotoControl('{0}');", guid));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectControl(string guid)
        {
            m_WebEditorAdapter.Execute(string.Format("vision.controls.controlManager.selectControl('{0}');", guid));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeselectControl(string guid)
        {
            m_WebEditorAdapter.Execute(string.Format("vision.controls.controlManager.deselectControl('{0}');", guid));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearSelection()
        {
            m_WebEditorAdapter.Execute("vision.controls.controlManager.clearSelection();");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecuteCopyToClipboard(string guid)
        {
            m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.executeCopyToClipboard('{0}');", guid));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecuteCutToClipboard(string guid)
        {
            m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.executeCutToClipboard('{0}');", guid));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExecutePaste(string guid)
        {
            m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.executePaste('{0}');", guid));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetZIndex(string guid)
        {
            // The script result is returned as the int z-index; the page decides what a GUID it
            // does not know yields.
            return m_WebEditorAdapter.ExecuteWithResult(string.Format("vision.controls.editor.getZIndex('{0}');", guid));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsGroupInEditMode(string guid)
        {
            return m_WebEditorAdapter.ExecuteWithResult(string.Format("vision.controls.editor.isGroupInEditMode('{0}')", guid));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetZIndex(string guid, int index)
        {
            // The index is formatted as a bare number, e.g. `setZIndex('<guid>', 3)`, while the
            // GUID is quoted.
            m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.setZIndex('{0}', {1});", guid, index));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BringForward(string guid)
        {
            m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.bringForward('{0}');", guid));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendBackward(string guid)
        {
            m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.sendBackward('{0}');", guid));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BringToTop(string guid)
        {
            m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.bringToTop('{0}');", guid));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendToBottom(string guid)
        {
            m_WebEditorAdapter.Execute(string.Format("vision.controls.editor.sendToBottom('{0}');", guid));
        }

        public event EventHandler<WebElementRemovedEventArgs> WebElementRemoved;

        public event EventHandler StartupCompleted;

        public event EventHandler Failure;

        public event EventHandler<ZoomChangedEventArgs> ZoomChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Before the native view has initialized m_EditorToJSInterface is still null.
            if (m_EditorToJSInterface != null)
            {
                m_EditorToJSInterface.Started -= EditorStartedEvent;
                m_EditorToJSInterface.Failed -= EditorFailedEvent;
                m_EditorToJSInterface = null;
            }

            // Setting `Page` to null detaches handlers from every element of the current page and
            // its nested children.
            Page = null;
            this.Content = null;

            // The adapter events are removed before the adapter is disposed and the field nulled;
            // after this, any member that uses the adapter throws a NullReferenceException.
            m_WebEditorAdapter.NativeViewInitialized -= WebEditorAdapter_NativeViewInitialized;
            m_WebEditorAdapter.ConsoleMessage -= WebEditorAdapter_ConsoleMessage;
            m_WebEditorAdapter.PreviewKeyDown -= WebEditor_PreviewKeyDown;
            m_WebEditorAdapter.PreviewKeyUp -= WebEditor_PreviewKeyUp;
            m_WebEditorAdapter.Dispose();
            m_WebEditorAdapter = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZoomIn()
        {
            m_WebEditorAdapter.Execute("vision.controls.zoom.zoomIn()");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZoomOut()
        {
            m_WebEditorAdapter.Execute("vision.controls.zoom.zoomOut()");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZoomToFit()
        {
            m_WebEditorAdapter.Execute("vision.controls.zoom.zoomToFit()");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ZoomTo100Percent()
        {
            m_WebEditorAdapter.Execute("vision.controls.zoom.zoomTo100Percent()");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetZoomIndex(int index)
        {
            // Calls the page's `setZoomIndex` function, while the private `ZoomIndex` setter
            // assigns the field directly.
            m_WebEditorAdapter.Execute(string.Format("vision.controls.zoom.setZoomIndex({0});", index));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetZoomValue()
        {
            // Returns what `getZoomIndex()` yields in the page, so the result is the zoom index,
            // not a percentage.
            return m_WebEditorAdapter.ExecuteWithResult("vision.controls.zoom.getZoomIndex();");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnZoomChanged(double level, int index)
        {
            // The delegate is copied to a local so a handler removed between the null check and
            // the call cannot cause a null invocation; the event is raised with a null sender.
            var handler = ZoomChanged;

            if (handler != null)
                handler(null, new ZoomChangedEventArgs(level, index));
        }

        #region 私有方法

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetControlPropertyJson(string guid, string propertyName)
        {
            // Returns the page's raw result as a string, which callers treat as JSON, or null when
            // the page gives none.
            return m_WebEditorAdapter.ExecuteWithResult(string.Format("vision.controls.controlManager.getControlProperty('{0}', '{1}')", guid, propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SerializeToJSON(object val)
        {
            // Double quotes, single quotes and line feeds are removed first, then each carriage
            // return becomes the four characters \r\n; a CR LF pair thus ends as the text \r\n,
            // and a string serialized as "Hi" becomes Hi.
            string val2 = s_JsonSerializer.SerializeObject(val).Replace("\"", "").Replace("'", "").Replace("\n", "")
                .Replace("\r", "\\r\\n");
            return val2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetTypeName(Type type)
        {
            // `Attribute.GetCustomAttributes` also searches base types, so a derived class without
            // its own `TypeNameAttribute` gets its base's name; with none at all an empty string
            // is sent to `createControl`.
            TypeNameAttribute typeNameAttribute = Attribute.GetCustomAttributes(type).OfType<TypeNameAttribute>().FirstOrDefault<TypeNameAttribute>();
            return typeNameAttribute == null ? "" : typeNameAttribute.TypeName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditorStartedEvent(object sender, EventArgs e)
        {
            // Relays the bridge's Started signal with its original sender and arguments, so
            // subscribers see the bridge as the sender.
            var handler = StartupCompleted;

            if (handler != null)
                handler(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditorFailedEvent(object sender, EventArgs e)
        {
            var handler = Failure;

            if (handler != null)
                handler(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWebElementRemoved(IWebElement webElement)
        {
            // Raised before handlers are detached and before the page deletes the control, so
            // subscribers still see a fully wired element; the sender is null.
            var handler = WebElementRemoved;

            if (handler != null)
                handler(null, new WebElementRemovedEventArgs(webElement));
        }

#endregion
    }
}
