/*
 * Wraps the native backup service exported by CogPlatform.dll as a single process-wide instance.
 * Init registers three static callbacks with the native side. Each callback forwards to the
 * singleton, which raises a managed event for a backup, a restore or a credential check, then
 * reports the handler's result back through the native operation handle. BackupEventArg carries a
 * backup handler's outcome: ReturnSuccess sets the web path and file list, ReturnError sets the
 * message, and Success decides which native reply is sent. Init must run once before the native
 * side can call back, and a second call throws.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.VisionView.Platform.Internal
{
    /// <summary>
    /// Event arguments for backup operations
    /// </summary>
    internal sealed class BackupEventArg : EventArgs
    {
        #region Outputs

        /// <summary>
        /// Empty until ReturnSuccess sets it.
        /// </summary>
        public string BackupPath
        {
            get { return _backupPath; }
        }

        public System.Collections.Generic.IEnumerable<TransferFile> Files
        {
            get { return _files; }
        }

        /// <summary>
        /// Null until ReturnError is called.
        /// </summary>
        public string ErrorMsg { get; private set; }

        /// <summary>
        /// False until ReturnSuccess runs. A handler that calls neither method makes the backup
        /// fail with an empty message.
        /// </summary>
        public bool Success { get; private set; }

        #endregion

        #region Commands

        /// <summary>
        /// Replaces any earlier file list with new TransferFile entries built from the given ones.
        /// </summary>
        public void ReturnSuccess(string backupPath, System.Collections.Generic.IEnumerable<TransferFile> files)
        {            
            _backupPath = backupPath;
            _files.Clear();
            foreach (TransferFile file in files)
            {
                _files.Add(new TransferFile(file));
            }

            Success = true;
        }

        /// <summary>
        /// Leaves BackupPath and Files unchanged. The backup reply uses only ErrorMsg when Success
        /// is false.
        /// </summary>
        public void ReturnError(string errorMsg)
        {
            Success = false;
            ErrorMsg = errorMsg;
        }

        #endregion

        private string _backupPath = "";
        private readonly System.Collections.Generic.List<TransferFile> _files = new System.Collections.Generic.List<TransferFile>();
    };

    internal sealed class BackupServiceAPI
    {
        public const string BackupManifestName = "backup.xml";

        // singleton implementation
        private static readonly BackupServiceAPI _instance = new BackupServiceAPI();

        public static BackupServiceAPI Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Native service handle returned by CreateDSSPBackupService; Init sets it once.
        /// </summary>
        private IntPtr _service;
        /// <summary>
        /// Prevents Init from running a second time.
        /// </summary>
        private bool _initialized;

        private BackupServiceAPI()
        {
        }

        // delegate callbacks from unmanaged code
        private delegate Int32 BackupCallbackFn(IntPtr service, IntPtr backupOp);
        private delegate Int32 RestoreCallbackFn(IntPtr service, IntPtr restoreOp);
        private delegate Int32 VerifyCallbackFn(IntPtr service, DSSPCredentials password);

        // holders for delegates that are passed to the unmanaged side
        // blocking the garbage collector from releasing these references
        private readonly BackupCallbackFn _backupCallback = BackupCallback;
        private readonly RestoreCallbackFn _restoreCallback = RestoreCallback;
        private readonly VerifyCallbackFn _verifyCallback = VerifyCallback;

        /// <summary>
        /// Event raised when the back up is triggered
        /// </summary>
        public event EventHandler<BackupEventArg> BackupEvent;

        /// <summary>
        /// Event raised when the restore is triggered
        /// </summary>
        public event EventHandler<RestoreEventArg> RestoreEvent;

        /// <summary>
        /// Event raised when the then service does backup/restore needs to do an explicit credential check
        /// </summary>
        public event EventHandler<VerifyUserCredentialsArgs> VerifyUserCredentialsEvent;
        
        /// <summary>
        /// Initialize the backup service
        /// </summary>
        /// <param name="nodeName">Value used for MDNS registration</param>
        /// <param name="systemType">Kind of machine</param>
        /// <param name="model">Model of the system</param>
        /// <param name="deviceId">GUID</param>
        /// <param name="mjrVer"></param>
        /// <param name="mnrVer"></param>
        /// <param name="revVer"></param>
        public void Init(string nodeName,
                        string systemType,
                        string model,
                        string deviceId,
                        int mjrVer,
                        int mnrVer,
                        int revVer)
        {
            if (_initialized)
            {
                throw new System.InvalidOperationException("FeatureUpdateServiceAPI already initialized.");
            }

            // These no-op subscribers make every event non-null. The Do methods can then raise
            // events without a null check, even if no real handler is attached.
            this.BackupEvent += (object o, BackupEventArg e) => { };
            this.RestoreEvent += (object o, RestoreEventArg e) => { };
            this.VerifyUserCredentialsEvent += (object o, VerifyUserCredentialsArgs e) => { };

            // _initialized is set only after the native call returns, so if that call throws, Init
            // can be called again.
            _service = CreateDSSPBackupService(APIUtils.ASCIIToUTF8Bytes(nodeName, nodeName.Length + 1),
                                        APIUtils.ASCIIToUTF8Bytes(systemType, systemType.Length + 1),
                                        APIUtils.ASCIIToUTF8Bytes(model, model.Length + 1),
                                        APIUtils.ASCIIToUTF8Bytes(deviceId, deviceId.Length + 1),
                                        (uint)mjrVer, (uint)mnrVer, (uint)revVer,
                                        _backupCallback, _restoreCallback, _verifyCallback);
            _initialized = true;
        }

        /// <summary>
        /// Reads a fixed 256 bytes from each credential field as ASCII and trims NUL padding at
        /// both ends. Any exception, including one from a shorter array, is logged and returned as
        /// a failed check (0), so it does not pass into native code.
        /// </summary>
        private static int VerifyCallback(IntPtr serv, DSSPCredentials cred)
        {
            try
            {
                string user = System.Text.Encoding.ASCII.GetString(cred.UserName, 0, 256).Trim('\0');
                string pass = System.Text.Encoding.ASCII.GetString(cred.Password, 0, 256).Trim('\0');

                return Instance.DoVerifyUser(serv, user, pass) ? 1 : 0;
            }
            catch (Exception ex)
            {
                TelvarenTrace.LogCriticalException("BackupServiceAPI.VerifyCallback", ex);
                return 0;
            }
        }

        // conduct a back up
        private static int BackupCallback(IntPtr serv, IntPtr operation)
        {
            // Returns 1 for success and 0 for failure or any exception. All three callbacks follow
            // this pattern.
            try
            {
                return Instance.DoBackup(serv, operation) ? 1 : 0;
            }
            catch (Exception caughtException)
            {
                TelvarenTrace.LogCriticalException("BackupServiceAPI.BackupCallback", caughtException);
                return 0;
            }
        }

        // conduct a restore
        private static int RestoreCallback(IntPtr serv, IntPtr process)
        {
            try
            {
                return Instance.DoRestore(serv, process) ? 1 : 0;
            }
            catch (Exception caughtException)
            {
                TelvarenTrace.LogCriticalException("BackupServiceAPI.RestoreCallback", caughtException);
                return 0;
            }
        }

        private bool DoVerifyUser(IntPtr serv, string user, string pass)
        {
            var args = new VerifyUserCredentialsArgs(user, pass);

            // The last handler that sets ValidCredentials decides the result. With only the no-op
            // handler attached, the args' default value is returned.
            VerifyUserCredentialsEvent(this, args);
            return args.ValidCredentials;
        }

        private bool DoBackup(IntPtr serv, IntPtr operation)
        {
            var success = false;
            var args = new BackupEventArg();
            // Handlers run synchronously inside the native callback, so the whole backup finishes
            // before any reply is built.
            BackupEvent(this, args);
            if (args.Success)
            {
                // The web path is set before any file is added, and success is reported only after
                // every file has been added.
                SetBackupWebPath(operation, APIUtils.ASCIIToUTF8Bytes(args.BackupPath, args.BackupPath.Length + 1));
                foreach (TransferFile file in args.Files)
                {
                    AddFileToBackup(operation, APIUtils.ASCIIToUTF8Bytes(file.FilePath, file.FilePath.Length + 1), APIUtils.ASCIIToUTF8Bytes(file.FileCRC, file.FileCRC.Length + 1));
                }
                ReturnBackupSuccess(operation);
                success = true;
            }
            else
            {
                string errorMsg = args.ErrorMsg ?? "";
                ReturnBackupErrorMsg(operation, APIUtils.ASCIIToUTF8Bytes(errorMsg, errorMsg.Length + 1));
            }

            return success;
        }

        private bool DoRestore(IntPtr serv, IntPtr operation)
        {
            var restoreSuccess = false;

            var restoreInfo = new RestoreOperationInfo();
            // The native side fills Location and FullRestore; Location is read as a BSTR.
            GetRestoreInformation(operation, ref restoreInfo);

            string pathToRestore = APIUtils.BSTRToString(restoreInfo.Location);
            // Only a FullRestore value of exactly 1 selects a full restore; any other value means
            // an application-only restore.
            RestoreEventArg.BackupType restoreType = (restoreInfo.FullRestore == 1)
                                                         ? RestoreEventArg.BackupType.RestoreAll
                                                         : RestoreEventArg.BackupType.RestoreApp;
            var args = new RestoreEventArg(pathToRestore, restoreType);
            RestoreEvent(this, args);
            if (args.Success)
            {
                ReturnRestoreSuccess(operation);
                restoreSuccess = true;
            }
            else
            {
                ReturnRestoreErrorMsg(operation, APIUtils.ASCIIToUTF8Bytes(args.ErrorMsg, args.ErrorMsg.Length + 1));
            }
            return restoreSuccess;
        }

        [DllImport("CogPlatform.dll")]
        
        private static extern IntPtr CreateDSSPBackupService(byte[] nodeName,
                                                             byte[] systemType,
                                                             byte[] model,
                                                             byte[] deviceId,
                                                             uint mjrVer, uint mnrVer, uint revVer,
                                                             BackupCallbackFn backupCB,
                                                             RestoreCallbackFn restoreCB,
                                                             VerifyCallbackFn verifyCB);
        [DllImport("CogPlatform.dll")]
        private static extern void SetBackupWebPath(IntPtr srv, byte[] path);

        [DllImport("CogPlatform.dll")]
        private static extern void AddFileToBackup(IntPtr srv, byte[] fileName, byte[] fileCRC);

        [DllImport("CogPlatform.dll")]
        private static extern void ReturnBackupSuccess(IntPtr op);

        [DllImport("CogPlatform.dll")]
        private static extern void ReturnBackupErrorMsg(IntPtr op, byte[] msg);

        [DllImport("CogPlatform.dll")]
        private static extern void GetRestoreInformation(IntPtr op, ref RestoreOperationInfo info);

        [DllImport("CogPlatform.dll")]
        private static extern void ReturnRestoreSuccess(IntPtr op);

        [DllImport("CogPlatform.dll")]
        private static extern void ReturnRestoreErrorMsg(IntPtr op, byte[] msg);


        /// <summary>
        /// Field order and types must match the native structure that GetRestoreInformation fills,
        /// because C# structs use sequential layout by default.
        /// </summary>
        private struct RestoreOperationInfo
        {
            public readonly IntPtr Location;
            public readonly int FullRestore;
        }
    }
}
