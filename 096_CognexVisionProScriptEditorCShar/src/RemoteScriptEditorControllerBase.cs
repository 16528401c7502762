/*
 * Hosts a named-pipe server that exposes this controller to a separate script editor process, and
 * launches or reuses that process. The process, a one-slot semaphore and the current lock owner
 * are all static, so every controller instance in the host shares one editor and only one
 * controller holds it at a time. The usual order is: the constructor starts the server,
 * TryLaunchEditor claims the lock and starts the editor or reattaches to it, and OnConnected opens
 * a client pipe back to the editor. HideEditor, the editor's exit or disposal by the owner frees
 * the lock for the next controller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using EasyPipes;

namespace Cognex.VisionPro.ScriptEditor.CSharp
{
    public abstract class RemoteScriptEditorControllerBase : IRemoteScriptEditorController, IDisposable
    {
        #region Public Properties

        /// <summary>
        ///     Gets the configurations.
        /// </summary>
        public string[] Configurations { get; set; }

        /// <summary>
        ///     Gets the configuration.
        /// </summary>
        public string Configuration { get; set; }

        /// <summary>
        ///     Gets the extra menu items.
        /// </summary>
        public MenuItem[] ExtraMenuItems { get; set; }

        public HelpMenuFallbackInfo HelpMenuFallbackInfo { get; set; }

        public HelpMenuItem[] HelpMenuItems { get; set; }

        /// <summary>
        ///     Gets the references.
        /// </summary>
        public string[] References { get; set; }

        public string ScriptText { get; set; }

        #endregion Public Properties

        #region Internal Properties

        /// <summary>
        /// Static, so all controller instances share one editor process; it is set to null when
        /// that process exits.
        /// </summary>
        protected static Process ScriptEditorProcess { get; private set; }

        #endregion Internal Properties

        #region Private Properties

        /// <summary>
        /// True only when a process exists, the client pipe connected and the proxy reports it is
        /// attached; any exception while querying the proxy yields false instead of propagating.
        /// </summary>
        private bool CanExecuteRemoteMethods
        {
            get
            {
                try
                {
                    return ScriptEditorProcess != null && _isScriptEditorProcessConnected &&
                           _editorAppController != null && _editorAppController.IsAttached;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        #endregion Private Properties

        #region Public Methods

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When the editor cannot be reached nothing happens, so the lock stays held; otherwise
        /// ownership and the semaphore are released so another controller can claim the editor.
        /// </summary>
        public void HideEditor()
        {
            if (CanExecuteRemoteMethods)
            {
                _editorAppController?.DetachScript();
                _editorProcessLockOwner = null;
                ResetEditorProcessLock();
                HideEditorHook();
            }
        }

        /// <summary>
        /// Only public methods are searched and the first name match wins among overloads; it is
        /// invoked with no arguments, so a method that needs parameters fails inside Invoke.
        /// </summary>
        public virtual void InvokeMethod(string methodName)
        {
            var method = GetType().GetMethods().FirstOrDefault(mi => mi.Name == methodName);
            if (method == null)
            {
                throw new InvalidOperationException("Unable to execute " + methodName + " on " + GetType().FullName);
            }

            method.Invoke(this, null);
        }

        /// <summary>
        /// With the default hook returning false, closing is turned into hiding the editor and
        /// false is returned.
        /// </summary>
        public bool OnClosing()
        {
            var canCloseEditor = OnClosingHook();
            if (!canCloseEditor)
            {
                HideEditor();
            }

            return canCloseEditor;
        }

        public void OnConnected()
        {
            // The client pipe name comes from the editor's process id, e.g. id 4242 gives
            // "ScriptEditor_PID_4242"; with no process it becomes "ScriptEditor_PID_".
            var name = $"ScriptEditor_PID_{ScriptEditorProcess?.Id}";
            _client = new Client(name);
            _editorAppController = _client.GetServiceProxy<IRemoteHostAppController>();
            // The result of Connect(false) gates all remote calls through CanExecuteRemoteMethods.
            _isScriptEditorProcessConnected = _client.Connect(false);
        }

        public bool TryLaunchEditor(out Process scriptEditorProcess)
        {
            // The editor executable must sit beside the assembly that defines the interface, with
            // the same base name, e.g. Foo.dll in a folder means Foo.exe in that folder.
            var currentAssembly = new FileInfo(typeof(IRemoteScriptEditorController).Assembly.Location);
            var currentDirectory = currentAssembly.Directory;
            if (currentDirectory == null)
            {
                throw new DirectoryNotFoundException("Unable to determine the directory for the script editor executable.");
            }

            var editorName = Path.GetFileNameWithoutExtension(currentAssembly.Name) + ".exe";
            var path = Path.Combine(currentDirectory.FullName, editorName);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Unable to find script editor executable - " + path);
            }

            // Wait(0) never blocks: if another controller holds the lock, false is returned along
            // with the current shared process, which may be null.
            if (EditorProcessLockSemaphore.Wait(0))
            {
                _editorProcessLockOwner = this;
                // Reusing an already running editor: connect if needed, then hand it this
                // controller's script, references and configuration.
                if (ScriptEditorProcess != null)
                {
                    if (!_isScriptEditorProcessConnected)
                    {
                        OnConnected();
                    }

                    if (_isScriptEditorProcessConnected)
                    {
                        _editorAppController?.ReattachScript(ScriptText, References, Configuration);
                    }

                    scriptEditorProcess = ScriptEditorProcess;
                    return true;
                }

                // The editor is given this controller's pipe name so it can reach the server
                // started in the constructor.
                ScriptEditorProcess = Process.Start(path, "--pipename=" + _pipeName);
                scriptEditorProcess = ScriptEditorProcess;

                // Process.Start can return null, in which case false is returned and no event
                // handlers are attached.
                if (ScriptEditorProcess == null)
                {
                    return false;
                }

                // Exited is only raised when EnableRaisingEvents is true.
                ScriptEditorProcess.EnableRaisingEvents = true;
                ScriptEditorProcess.OutputDataReceived += LastRunProcess_OutputDataReceived;
                ScriptEditorProcess.Exited += LastRunProcess_Exited;
                return true;
            }

            scriptEditorProcess = ScriptEditorProcess;
            return false;
        }

        #endregion Public Methods

        #region Protected Constructors

        /// <summary>
        /// The server is registered and started here, before any editor launch, so it is already
        /// listening when the editor starts; the configuration defaults to Release.
        /// </summary>
        protected RemoteScriptEditorControllerBase(string pipeName, string scriptText, string[] references)
        {
            if (pipeName == null)
            {
                throw new ArgumentNullException(nameof(pipeName));
            }

            if (scriptText == null)
            {
                throw new ArgumentNullException(nameof(scriptText));
            }

            if (references == null)
            {
                throw new ArgumentNullException(nameof(references));
            }

            _pipeName = pipeName;
            _server = new Server(pipeName);
            _server.RegisterService<IRemoteScriptEditorController>(this);
            _server.Start();
            ScriptText = scriptText;
            References = references;
            Configurations = new[] { "Release" };
            Configuration = "Release";
            // Unsubscribed again in Dispose; while subscribed it kills the shared editor when the
            // host process exits.
            AppDomain.CurrentDomain.ProcessExit += CurrentDomain_ProcessExit;
        }

        #endregion Protected Constructors

        #region Protected Methods

        public abstract ScriptCompilationResult[] Compile(string configuration);

        public abstract bool Save(string scriptText, string[] references);

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    AppDomain.CurrentDomain.ProcessExit -= CurrentDomain_ProcessExit;
                    _client?.Disconnect(true);
                    _server.Stop();
                    // Only the owner releases the semaphore, so disposing a non-owning controller
                    // leaves another controller's hold intact.
                    if (_editorProcessLockOwner == this)
                    {
                        _editorProcessLockOwner = null;
                        ResetEditorProcessLock();
                    }
                }
                catch (Exception e)
                {
                    // Errors during disposal are traced rather than rethrown.
                    Trace.WriteLine("Exception while disposing " + GetType().FullName + " - " + e.Message + Environment.NewLine + e.StackTrace);
                }
            }
        }

        protected abstract void HideEditorHook();

        protected abstract void KillEditorHook();

        protected virtual bool OnClosingHook()
        {
            return false;
        }

        #endregion Protected Methods

        #region Private Fields

        /// <summary>
        /// Initial and maximum count of one, so a single controller can hold the editor at once.
        /// </summary>
        private static readonly SemaphoreSlim EditorProcessLockSemaphore = new SemaphoreSlim(1, 1);

        private static RemoteScriptEditorControllerBase _editorProcessLockOwner;

        private readonly string _pipeName;

        private readonly Server _server;

        private Client _client;

        private IRemoteHostAppController _editorAppController;

        private bool _isScriptEditorProcessConnected;

        #endregion Private Fields

        #region Private Methods

        private void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            ScriptEditorProcess?.Kill();
        }

        /// <summary>
        /// Handlers are removed before disposing, and the process field is cleared so the next
        /// TryLaunchEditor starts a new editor; KillEditorHook runs even if disposal throws.
        /// </summary>
        private void LastRunProcess_Exited(object sender, EventArgs e)
        {
            // don't dispose while you are handling input or output
            if (ScriptEditorProcess == null)
            {
                return;
            }

            ScriptEditorProcess.OutputDataReceived -= LastRunProcess_OutputDataReceived;
            ScriptEditorProcess.Exited -= LastRunProcess_Exited;

            try
            {
                ScriptEditorProcess.Dispose();
                ScriptEditorProcess = null;
                _editorProcessLockOwner = null;
                ResetEditorProcessLock();
            }
            finally
            {
                KillEditorHook();
            }
        }

        private void LastRunProcess_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Checking CurrentCount keeps Release from exceeding the maximum of one, so this can be
        /// called safely even when the lock is already free.
        /// </summary>
        private static void ResetEditorProcessLock()
        {
            if (EditorProcessLockSemaphore.CurrentCount == 0)
            {
                EditorProcessLockSemaphore.Release();
            }
        }

        #endregion Private Methods
    }
}
