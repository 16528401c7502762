/*
 * Hosts a component's edit control in a WPF window and exposes it through a WinForms-style
 * editor-host interface. The constructor looks up an editor for the component's runtime type and
 * sizes the window from the editor or from fallbacks. It then passes the subject to the editor by
 * reflection, copies the threading settings to it through RegisterComponentImpl, and restores the
 * window geometry that application settings hold under the subject's type name. Later moves and
 * resizes write that geometry back, and the title follows the subject's name, including after the
 * editor replaces the subject. Dispose undoes the event hookups, unregisters and disposes the
 * editor, and closes the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;
using MivaNix;
using ArgumentNullException = System.ArgumentNullException;
using ArgumentException = System.ArgumentException;
using EventArgs = System.EventArgs;
using MivaNix.ResultLimit;
using Cognex.VisionProUI.Controls.Internal;
using Cognex.VisionProUI.Controls.Internal.Controls;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>
    /// Window that hosts the edit control of a component.
    /// </summary>
    public class ComponentEditorWindow : System.Windows.Window, IComponentEditorHost, IDisposable, IMultiThreadedComponent
    {
        #region Private Constants

        /// <summary>
        /// Used only when the edit control is not an IWpfToolEdit, so the editor has no desired
        /// size to supply.
        /// </summary>
        private const double FallbackWidth  = 850;
        private const double FallbackHeight = 510;

        #endregion

        #region Private Instance Data

        /// <summary>
        /// Backing store for ToolSyncObject, used only when the edit control has no public
        /// ToolSyncObject property of type SyncObject.
        /// </summary>
        private SyncObject _sync;

        /// <summary>
        /// Created once in the constructor and never reassigned; CreateEditControl throws rather
        /// than return null, so later members can use it without a null check.
        /// </summary>
        private System.Windows.Controls.Control _editControl;

        private bool                                   _mSubjectInUse;
        private bool                                   _mEnableDelegateQueuing;
        private RegisterComponentImpl               _registerComponentImpl;
        /// <summary>
        /// The two queues and the safe flag are handed on to the registered edit control by
        /// _registerComponentImpl whenever their setters replace them.
        /// </summary>
        private Queue _mDelegateQueue = new Queue();
        private Queue _mLoopSafeDelegateQueue = new Queue();
        private InUseFlag _mSafeFlag = new InUseFlag();

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a <see cref="ComponentEditorWindow"/> instance for the given component.
        /// </summary>
        public ComponentEditorWindow(object component, bool subjectInUse, bool enableDelegateQueuing)
        {
            // Baseline minimums that an IWpfToolEdit editor overrides just below; other editors
            // keep them.
            MinWidth = 570;
            MinHeight = 500;

            _editControl = CreateEditControl(component);
            // The editor's desired size wins over the fallback, although TryLoadWindowState may
            // later replace Width and Height with saved values.
            if (_editControl is Cognex.VisionProUI.Controls.Internal.Controls.IWpfToolEdit toolEdit)
            {
                Width = toolEdit.DesiredWidth;
                Height = toolEdit.DesiredHeight;
                MinHeight = toolEdit.DesiredMinHeight;
                MinWidth = toolEdit.DesiredMinWidth;
            }
            else
            {
                Width = FallbackWidth;
                Height = FallbackHeight;
            }

            // Client object.
            Subject = component;

            // Thread-management properties
            ((IMultiThreadedComponent)this).EnableDelegateQueuing = enableDelegateQueuing;
            // EnableDelegateQueuing was set on the line above while _registerComponentImpl was
            // still null, hence the null-conditional in that setter; its value is copied to the
            // editor here. SubjectInUse is assigned only after this call because its setter
            // dereferences _registerComponentImpl without a null check.
            _registerComponentImpl = InitializaMultiThreadedSettings();
            ((IMultiThreadedComponent)this).SubjectInUse = subjectInUse;

            // Needs Subject and the edit control in place; it hooks the editor's subject events,
            // pushes Subject into the editor and sets the title.
            SetupFromEditorAndSubject();
            // Geometry is restored before the LocationChanged and SizeChanged handlers below are
            // attached, so the restore itself does not trigger saves through them.
            UpdateWindowProperties();

            // Dispose removes these three handlers in the same set.
            Loaded               += ComponentEditorWindow_Loaded;
            SizeChanged          += ComponentEditorWindow_SizeChanged;
            LocationChanged      += ComponentEditorWindow_LocationChanged;

            // Keeps Title in step with renames of the initial subject; Editor_SubjectChanging and
            // Editor_SubjectChanged move this subscription when the subject is replaced.
            if (Subject is ITool tool)
            {
                tool.NameChanging += OnSubjectNameChanging;
            }
        }

        #endregion

        #region IComponentEditorHost overrides

        /// <summary>
        /// Explicit interface members translate between the WinForms/System.Drawing types the host
        /// interface uses and the WPF properties of this window.
        /// </summary>
        System.Drawing.Icon IComponentEditorHost.Icon
        {
            get => Convert(Icon);
            set => Icon = Convert(value);
        }

        /// <summary>
        /// Converting an undefined enum value in either direction throws ArgumentException.
        /// </summary>
        System.Windows.Forms.FormWindowState IComponentEditorHost.WindowState
        {
            get => Convert(WindowState);
            set => WindowState = Convert(value);
        }

        /// <summary>
        /// Forwards subscriptions straight to the WPF Window.Closed event, so handlers run when
        /// Close is called, including from Dispose.
        /// </summary>
        event EventHandler IComponentEditorHost.Closed
        {
            add => Closed += value;
            remove => Closed -= value;
        }

        #endregion

        #region IComponentEditorHost Implementation

        /// <summary>
        /// The component edit control.
        /// </summary>
        public object Control
        {
            get { return _editControl; }
        }

        /// <summary>
        /// Brings the window into focus and makes it visible and in the on-top state.
        /// </summary>
        public void BringToFront()
        {
            Activate();
        }

        /// <summary>
        /// Gets whether the window has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// This event fires when the subject is about to change, typically as a result of the
        /// user clicking OK when running a subject wizard.
        /// </summary>
        public event EventHandler SubjectChanging;

        /// <summary>
        /// This event fires when the subject changes, typically as a result of the
        /// user clicking OK when running a subject wizard.
        /// </summary>
        public event EventHandler SubjectChanged;

        /// <summary>
        /// Replaced by Editor_SubjectChanged when the editor switches subjects; otherwise fixed at
        /// construction.
        /// </summary>
        public object Subject { get; private set; }

        public IntPtr Handle
        {
            // A new helper is built on each read; WPF reports IntPtr.Zero until the window's
            // native handle has been created.
            get { return new WindowInteropHelper(this).Handle; }
        }

        public void Dispose()
        {
            // Teardown mirrors the constructor: handlers off, editor unregistered and disposed,
            // subject events unhooked.
            Loaded               -= ComponentEditorWindow_Loaded;
            SizeChanged          -= ComponentEditorWindow_SizeChanged;
            LocationChanged      -= ComponentEditorWindow_LocationChanged;

            //unregister from component set.
            if (_editControl is IMultiThreadedComponent child)
            {
                // Only an editor that is an IMultiThreadedComponent was registered in
                // InitializaMultiThreadedSettings, so the same test guards the unregister.
                _registerComponentImpl.UnregisterComponent(child);
            }
            if (_editControl is IDisposable disposable)
            {
                disposable.Dispose();
            }
            if (_editControl is IWpfToolEdit toolEdit)
            {
                toolEdit.SubjectChanging -= Editor_SubjectChanging;
                toolEdit.SubjectChanged  -= Editor_SubjectChanged;
            }
            if (Subject is ITool tool)
            {
                tool.NameChanging -= OnSubjectNameChanging;
            }

            // Set before Close so handlers of the Closed event already see IsDisposed as true.
            IsDisposed = true;
            Close();
        }

        public void SetParent(System.Windows.Forms.Form parent)
        {
            if (parent != null)
            {
                // Gives the WPF window a WinForms owner through its native handle; a null parent
                // leaves the owner unchanged.
                var wi = new WindowInteropHelper(this);
                wi.Owner = parent.Handle;
            }
        }

        private RegisterComponentImpl InitializaMultiThreadedSettings()
        {
            // The registrar is created for every editor, but only an IMultiThreadedComponent
            // editor is registered with it, after receiving this window's current queuing and
            // in-use values.
            var retVal = new RegisterComponentImpl(this);
            if (_editControl is IMultiThreadedComponent child)
            {
                child.EnableDelegateQueuing = ((IMultiThreadedComponent)this).EnableDelegateQueuing;
                child.SubjectInUse          = ((IMultiThreadedComponent)this).SubjectInUse;
                retVal.RegisterComponent(child);
            }
            return retVal;
        }

        private void SetupFromEditorAndSubject()
        {
            if (_editControl is IWpfToolEdit toolEdit)
            {
                //register events with the toolEdit
                toolEdit.SubjectChanging += Editor_SubjectChanging;
                toolEdit.SubjectChanged  += Editor_SubjectChanged;
            }

            // Set the edit control's subject
            TrySetupEditorSubject();
      
            // A subject that is not an ITool leaves the title unset.
            if (Subject is ITool tool)
            {
                Title = tool.Name;
            }
        }

        private void OnSubjectNameChanging(object sender, CancelChangingStringEventArgs e)
        {
            // Runs before the rename is committed and shows the proposed name; a null argument
            // clears the title.
            Title = e?.NewValue;
        }

        private void TrySetupEditorSubject()
        {
            try
            {
                // Late-bound set of a public instance property named Subject, so any editor type
                // with such a property can be used; a missing property or a failing setter ends up
                // in the catch block.
                _editControl.GetType().InvokeMember("Subject", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Public, null, _editControl, new object[] { Subject });
            }
            catch (Exception e)
            {
                string message = e.Message;

                // Reflection wraps a setter's exception in an inner exception, so both messages
                // are joined to show the actual cause.
                if (e.InnerException != null)
                {
                    message += " " + e.InnerException.Message;
                }

                // The error is only shown; construction goes on with an editor that has no
                // subject.
                System.Windows.MessageBox.Show(message + " ", "Unable to set the Subject property of the tool's edit control.");
            }
        }

        private void ComponentEditorWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The editor enters the visual tree only once the window has loaded, after its subject
            // was already set in the constructor.
            Content = _editControl;
        }

        private bool IsLocationWithinScreenBoundaries(System.Drawing.Point point)
        {
            // Only the single point passed in is tested, so a window whose top-left corner lies on
            // any connected screen counts as visible even if most of it is off screen.
            foreach (var screen in Screen.AllScreens)
            {
                if (screen.Bounds.Contains(point))
                {
                    return true;
                }
            }
            return false;
        }

        private Dictionary<string, ToolEditorWindowSettings> TryRetrieveEditorWindowSettings()
        {
            // All editor types share one settings string holding a JSON dictionary keyed by
            // subject type full name.
            string jsonText = Settings.Default.ToolEditorsWindowSettings;
            string toolKey = Subject.GetType().FullName;

            // A null result tells both callers to skip loading and saving.
            if (string.IsNullOrEmpty(toolKey))
            {
                return null;
            }

            // When nothing has been stored yet, an empty dictionary is returned so the first save
            // can create the settings.
            if (string.IsNullOrEmpty(jsonText))
            {
                return new Dictionary<string, ToolEditorWindowSettings>();
            }

            // The stored text is passed straight to JsonHelper.ReadJsonFromFile; its handling of
            // malformed text is left to that helper.
            var dictionary = JsonHelper.ReadJsonFromFile(jsonText);
            return dictionary;
        }

        private void SaveWindowState()
        {
            // Entries are per subject type, so every editor of the same tool type shares one saved
            // geometry.
            string toolKey = Subject.GetType().FullName;
            var dictionary = TryRetrieveEditorWindowSettings();

            if (dictionary == null)
            {
                return;
            }

            // Left, Top, Width and Height are truncated to whole units, for example Left 120.8 is
            // stored as 120. A minimized window is stored as Normal, so it never reopens
            // minimized.
            var settings = new ToolEditorWindowSettings
            {
                Position = new System.Drawing.Point((int)Left, (int)Top),
                Size = new System.Drawing.Size((int)Width, (int)Height),
                State = WindowState == WindowState.Maximized ? System.Windows.Forms.FormWindowState.Maximized : System.Windows.Forms.FormWindowState.Normal
            };

            // Replaces the existing entry or adds a new one, so each type keeps at most one
            // record.
            if (dictionary.ContainsKey(toolKey))
            {
                dictionary[toolKey] = settings;
            }
            else
            {
                dictionary.Add(toolKey, settings);
            }

            Settings.Default.ToolEditorsWindowSettings = JsonHelper.SerializeJsonFromDictionary(dictionary);
            // Runs on every location or size change, so dragging a window persists settings
            // repeatedly.
            Settings.Default.Save();
        }

        private void TryLoadWindowState()
        {
            string toolKey = Subject.GetType().FullName;
            var dictionary = TryRetrieveEditorWindowSettings();

            if (dictionary == null)
            {
                return;
            }

            if (dictionary.ContainsKey(toolKey))
            {
                var settings = dictionary[toolKey];

                // Point.IsEmpty is true for (0, 0), so a position saved at the exact screen origin
                // is not restored and the default startup location applies.
                if (!settings.Position.IsEmpty && IsLocationWithinScreenBoundaries(settings.Position))
                {
                    WindowStartupLocation = WindowStartupLocation.Manual;
                    Left = settings.Position.X;
                    Top = settings.Position.Y;
                }

                // An empty saved size, that is zero width and zero height, keeps the size chosen
                // in the constructor.
                if (!settings.Size.IsEmpty)
                {
                    Width = settings.Size.Width;
                    Height = settings.Size.Height;
                }

                // Only Maximized and Normal are ever written by SaveWindowState, so any other
                // stored value restores as Normal.
                if (settings.State == System.Windows.Forms.FormWindowState.Maximized)
                {
                    WindowState = WindowState.Maximized;
                }
                else
                {
                    WindowState = WindowState.Normal;
                }
            }
        }

        private void UpdateWindowProperties()
        {
            // Load first, then save, so an entry for this type exists right after the first window
            // of that type opens.
            TryLoadWindowState();
            SaveWindowState();
        }

        private void ComponentEditorWindow_LocationChanged(object sender, EventArgs e)
        {
            SaveWindowState();
        }

        private void ComponentEditorWindow_SizeChanged(object sender, EventArgs e)
        {
            SaveWindowState();
        }

        private void Editor_SubjectChanged(object sender, EventArgs e)
        {
            if (_editControl is IWpfToolEdit toolEdit)
            {
                // Reads the new subject from the editor, which raised this event after swapping
                // it.
                var tool = toolEdit.Subject;
                Subject = tool;
                Title = tool?.Name;
                if (tool != null)
                {
                    // Pairs with the unsubscribe in Editor_SubjectChanging so only the current
                    // subject drives the title.
                    tool.NameChanging += OnSubjectNameChanging;
                }

                // Listeners of this window see the editor's event arguments unchanged, with this
                // window as sender.
                SubjectChanged?.Invoke(this, e);
            }
        }
        private void Editor_SubjectChanging(object sender, EventArgs e)
        {
            // Drops the rename handler from the outgoing subject before the editor replaces it; a
            // non-ITool subject has nothing to remove.
            if (Subject != null)
            {
                if (Subject is ITool tool)
                {
                    tool.NameChanging -= OnSubjectNameChanging;
                }
            }

            SubjectChanging?.Invoke(this, e);
        }

        private System.Windows.Media.ImageSource Convert(System.Drawing.Icon icon)
        {
            // Builds a WPF bitmap source from the icon's native handle at its full size.
            return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
        }

        private System.Drawing.Icon Convert(ImageSource icon)
        {
            if (icon is System.Windows.Media.Imaging.BitmapSource bitmapSource)
            {
                // The image is round-tripped through a BMP stream because System.Drawing cannot
                // read a WPF BitmapSource directly.
                using (var stream = StreamFromBitmapSource(bitmapSource))
                {
                    using (var bitmap = new System.Drawing.Bitmap(stream))
                    {
                        // GetHicon allocates a native icon that the garbage collector does not
                        // release, hence DestroyIcon in the finally block.
                        IntPtr hIcon = bitmap.GetHicon();
                        try
                        {
                            using (var temp = System.Drawing.Icon.FromHandle(hIcon))
                            {
                                // Icon.FromHandle does not own the handle, so a clone is returned
                                // that stays valid after DestroyIcon frees the original.
                                return (System.Drawing.Icon)temp.Clone();
                            }
                        }
                        finally
                        {
                            DestroyIcon(hIcon);
                        }
                    }
                }
            }

            // A WPF icon that is not a BitmapSource, or no icon at all, is reported as null.
            return null;
        }

        private Stream StreamFromBitmapSource(System.Windows.Media.Imaging.BitmapSource bitmapSource)
        {
            // The caller owns the returned stream and disposes it; Convert does so with a using
            // block.
            Stream stream = new MemoryStream();

            var encoder = new System.Windows.Media.Imaging.BmpBitmapEncoder
            {
                Frames = { System.Windows.Media.Imaging.BitmapFrame.Create(bitmapSource) }
            };

            // Save leaves the stream position at its end, so the stream is rewound before it is
            // handed back.
            encoder.Save(stream);
            stream.Position = 0;
            return stream;
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr handle);

        /// <summary>
        /// Converts WPF window states to the matching WinForms values, one case per state.
        /// </summary>
        private System.Windows.Forms.FormWindowState Convert(System.Windows.WindowState state)
        {
            switch (state)
            {
                case WindowState.Maximized:
                    return System.Windows.Forms.FormWindowState.Maximized;
                case WindowState.Minimized:
                    return System.Windows.Forms.FormWindowState.Minimized;
                case WindowState.Normal:
                    return System.Windows.Forms.FormWindowState.Normal;
                // Reached only by a value that is not a defined WindowState member.
                default:
                    throw new ArgumentException();
            }
        }

        private System.Windows.WindowState Convert(System.Windows.Forms.FormWindowState state)
        {
            switch (state)
            {
                case System.Windows.Forms.FormWindowState.Maximized:
                    return WindowState.Maximized;
                case System.Windows.Forms.FormWindowState.Normal:
                    return WindowState.Normal;
                case System.Windows.Forms.FormWindowState.Minimized:
                    return WindowState.Minimized;
                default:
                    throw new ArgumentException();
            }
        }

        #endregion

        #region Private Static Methods

        private static System.Windows.Controls.Control CreateEditControl(object component)
        {
            if (component == null)
            {
                // Guards the GetType call below; the constructor passes the component here before
                // anything else uses it.
                throw new ArgumentNullException();
            }

            Type componentType = component.GetType();

            // The editor is chosen by the component's runtime type, not by a declared type.
            System.Windows.Controls.Control editControl = ToolEditorsCache.GetWpfEditor(componentType);
            
            if (editControl == null)
            {
                // Failing here aborts construction, which upholds the rule that _editControl is
                // never null.
                throw new ApplicationException("Unable to get an edit control for " + componentType.Name);
            }

            return editControl;
        }

        #endregion

        #region MultiThreadedComponent Members

        System.Collections.Queue IMultiThreadedComponent.DelegateQueue
        {
            get
            {
                return _mDelegateQueue;
            }
            set
            {
                // Items still pending in the old queue are appended to the new one, so nothing is
                // lost when the queue is replaced; each item must be a DelegateQueueItem for this
                // loop's cast.
                foreach (DelegateQueueItem delegateQueueItem in _mDelegateQueue)
                {
                    value.Enqueue(delegateQueueItem);
                }
                _mDelegateQueue.Clear();
                _mDelegateQueue = value;
                // Only after the swap does the registrar pass the new queue on to the registered
                // editor.
                _registerComponentImpl.PushDelegateQueueToComponents();
            }
        }

        Queue IMultiThreadedComponent.LoopSafeDelegateQueue
        {
            get
            {
                return _mLoopSafeDelegateQueue;
            }
            set
            {
                // Same transfer-then-swap sequence as DelegateQueue, for the loop-safe queue.
                foreach (DelegateQueueItem delegateQueueItem in _mLoopSafeDelegateQueue)
                {
                    value.Enqueue(delegateQueueItem);
                }
                _mLoopSafeDelegateQueue.Clear();
                _mLoopSafeDelegateQueue = value;
                _registerComponentImpl.PushLoopSafeDelegateQueueToComponents();
            }
        }

        InUseFlag IMultiThreadedComponent.SafeFlag
        {
            get
            {
                return _mSafeFlag;
            }
            set
            {
                // No equality check here: assigning the same flag still pushes it to the editor.
                _mSafeFlag = value;
                _registerComponentImpl.PushSafeFlagToComponents();
            }
        }

        bool IMultiThreadedComponent.SubjectInUse
        {
            get
            {
                return _mSubjectInUse;
            }
            set
            {
                // Unchanged values return early so no redundant push reaches the editor.
                if (_mSubjectInUse == value)
                {
                    return;
                }
                _mSubjectInUse = value;
                _registerComponentImpl.PushSubjectInUseToComponents();
            }
        }

        bool IMultiThreadedComponent.EnableDelegateQueuing
        {
            get
            {
                return _mEnableDelegateQueuing;
            }
            set
            {
                if (_mEnableDelegateQueuing == value)
                {
                    return;
                }
                _mEnableDelegateQueuing = value;
                // The null-conditional covers the constructor call, made before
                // _registerComponentImpl exists; at that point InitializaMultiThreadedSettings
                // copies the value instead.
                _registerComponentImpl?.PushEnableDelegateQueuingToComponents();
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the synchronization object of the edit control, or of this window when the edit control has none.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SyncObject ToolSyncObject
        {
            get
            {
                if (_editControl != null)
                {
                    // Retrieve the ToolSyncObject custom property if it exists.
                    var toolSyncObjectPropInfo = _editControl.GetType().GetProperty("ToolSyncObject");

                    // The property must be named ToolSyncObject and typed exactly SyncObject; a
                    // derived or differently typed property falls back to _sync.
                    if (toolSyncObjectPropInfo != null && toolSyncObjectPropInfo.PropertyType == typeof(SyncObject))
                    {
                        return (SyncObject)toolSyncObjectPropInfo.GetValue(_editControl, new object[0]);
                    }
                    else
                    {
                        // Returns whatever was last stored by the setter in the same fallback
                        // case, initially null.
                        return _sync;
                    }
                }
                else
                {
                    // Unreachable after a completed constructor, since the edit control is always
                    // set.
                    return null;
                }
            }
            set
            {
                if (_editControl != null)
                {
                    // Update the ToolSyncObject custom property if it exists.
                    var toolSyncObjectPropInfo = _editControl.GetType().GetProperty("ToolSyncObject");

                    if (toolSyncObjectPropInfo != null && toolSyncObjectPropInfo.PropertyType == typeof(SyncObject))
                    {
                        toolSyncObjectPropInfo.SetValue(_editControl, value, new object[0]);
                    }
                    else
                    {
                        // Mirrors the getter: without a matching editor property, the value lives
                        // in this window.
                        _sync = value;
                    }
                }
            }
        }

        void IComponentEditorHost.Show()
        {
            // Shows the window modelessly through WPF's Show.
            Show();
        }
    }
}
