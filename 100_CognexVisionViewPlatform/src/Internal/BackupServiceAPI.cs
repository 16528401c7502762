/*
 * Bridges the native backup service in CogPlatform.dll and the managed handlers through one
 * process-wide instance. Init creates the native service once, passing the device identity and
 * three callback delegates. The native code calls the static callbacks, which forward to instance
 * methods; these raise an event synchronously, read the handler's result from the event args and
 * report it back through the native Return functions. The callbacks return 1 on success and 0 on
 * failure, and any exception is logged and turned into 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.VisionView.Platform.Internal
{
    internal sealed class BackupServiceAPI
    {
        private static readonly BackupServiceAPI _instance = new BackupServiceAPI();

        /// <summary>
        /// The delegates are held in readonly fields of the static singleton, so they stay
        /// referenced for the life of the process. Native code holds function pointers to them,
        /// which depend on the delegates not being garbage collected.
        /// </summary>
        private readonly BackupCallbackFn _backupCallback = BackupCallback;
        private readonly RestoreCallbackFn _restoreCallback = RestoreCallback;
        private readonly VerifyCallbackFn _verifyCallback = VerifyCallback;

        private BackupServiceAPI() {}

        public static BackupServiceAPI Instance
        {
            get { return _instance; }
        }

        public event EventHandler<BackupEventArg> BackupEvent;
        public event EventHandler<RestoreEventArg> RestoreEvent;
        public event EventHandler<VerifyUserCredentialsArgs> VerifyUserCredentialsEvent;
        
        /// <summary>
        /// A second call throws. Each string is converted with a size of Length+1, one more than
        /// its character count, for example 5 for "cam1".
        /// </summary>
        public void Init(
            string nodeName,
            string systemType,
            string model,
            string deviceId,
            int mjrVer,
            int mnrVer,
            int revVer)
        {
            if (_initialized)
            {
                throw new InvalidOperationException("FeatureUpdateServiceAPI already initialized.");
            }

            // make sure we won't have an empty handler when calling back
            BackupEvent += (o, e) => {};
            RestoreEvent += (o, e) => {};
            VerifyUserCredentialsEvent += (o, e) => {};

            _service = CreateDSSPBackupService(
                APIUtils.ASCIIToUTF8Bytes(nodeName, nodeName.Length+1),
                APIUtils.ASCIIToUTF8Bytes(systemType, systemType.Length+1),
                APIUtils.ASCIIToUTF8Bytes(model, model.Length+1),
                APIUtils.ASCIIToUTF8Bytes(deviceId, deviceId.Length+1),
                (uint)mjrVer,
                (uint)mnrVer,
                (uint)revVer,
                _backupCallback,
                _restoreCallback,
                _verifyCallback);

            // The flag is set only after the native service is created, so an exception from
            // CreateDSSPBackupService leaves Init callable again.
            _initialized = true;
        }

        [DllImport("CogPlatform.dll", EntryPoint = "CreateDSSPBackupService")]
        private static extern IntPtr CreateDSSPBackupService(
            byte[] nodeName,
            byte[] systemType,
            byte[] model,
            byte[] deviceId,
            uint mjrVer,
            uint mnrVer,
            uint revVer,
            BackupCallbackFn backupCB,
            RestoreCallbackFn restoreCB,
            VerifyCallbackFn verifyCB);

        [DllImport("CogPlatform.dll", EntryPoint = "SetBackupWebPath")]
        private static extern void SetBackupWebPath(IntPtr srv, byte[] path);

        [DllImport("CogPlatform.dll", EntryPoint = "AddFileToBackup")]
        private static extern void AddFileToBackup(IntPtr srv, byte[] fileName, byte[] fileCRC);

        [DllImport("CogPlatform.dll", EntryPoint = "ReturnBackupSuccess")]
        private static extern void ReturnBackupSuccess(IntPtr op);

        [DllImport("CogPlatform.dll", EntryPoint = "ReturnBackupErrorMsg")]
        private static extern void ReturnBackupErrorMsg(IntPtr op, byte[] msg);

        /// <summary>
        /// Fills the struct passed by reference with the restore location pointer and the
        /// full-restore flag.
        /// </summary>
        [DllImport("CogPlatform.dll", EntryPoint = "GetRestoreInformation")]
        private static extern void GetRestoreInformation(IntPtr op,
                                                                     ref RestoreOperationInfo info);

        [DllImport("CogPlatform.dll", EntryPoint = "ReturnRestoreSuccess")]
        private static extern void ReturnRestoreSuccess(IntPtr op);

        [DllImport("CogPlatform.dll", EntryPoint = "ReturnRestoreErrorMsg")]
        private static extern void ReturnRestoreErrorMsg(IntPtr op, byte[] msg);

        /// <summary>
        /// Reads 256 bytes each from the user name and password buffers as ASCII and trims the NUL
        /// padding, so "admin" followed by zeros becomes "admin". Any exception counts as a failed
        /// verification.
        /// </summary>
        private static int VerifyCallback(IntPtr serv, DSSPCredentials cred)
        {
            try
            {
                var user = System.Text.Encoding.ASCII.GetString(cred.UserName, 0, 256).Trim('\0');
                var pass = Encoding.ASCII.GetString(cred.Password, 0, 256).Trim('\0');

                return Instance.DoVerifyUser(serv, user, pass) ? 1 : 0;
            }
            catch (Exception ex)
            {
                Telvaren.Diagnostics.TelvarenTrace.LogCriticalException("BackupServiceAPI.VerifyCallback", ex);
                return 0;
            }
        }

        /// <summary>
        /// Returns 1 only when DoBackup reports success; an exception is logged and treated as
        /// failure.
        /// </summary>
        private static int BackupCallback(IntPtr serv,
                                          IntPtr backupOp)
        {
            try
            {
                return Instance.DoBackup(serv, backupOp) ? 1 : 0;
            }
            catch (Exception ex)
            {
                Telvaren.Diagnostics.TelvarenTrace.LogCriticalException("BackupServiceAPI.BackupCallback", ex);
                return 0;
            }
        }

        private static int RestoreCallback(IntPtr serv, IntPtr process)
        {
            try
            {
                return Instance.DoRestore(serv, process) ? 1 : 0;
            }
            catch (Exception ex)
            {
                Telvaren.Diagnostics.TelvarenTrace.LogCriticalException("BackupServiceAPI.RestoreCallback", ex);
                return 0;
            }
        }

        /// <summary>
        /// The handler sets ValidCredentials on the args during this synchronous event call, and
        /// that value is returned directly.
        /// </summary>
        private bool DoVerifyUser(IntPtr serv, string user, string pass)
        {
            var args = new VerifyUserCredentialsArgs(user, pass);
            VerifyUserCredentialsEvent(this, args);
            return args.ValidCredentials;
        }

        /// <summary>
        /// On success it sends the web path first, then each file with its CRC, and finally the
        /// success signal. On failure a null error message is sent as an empty string.
        /// </summary>
        private bool DoBackup(IntPtr serv, IntPtr operation)
        {
            var result = false;

            //this following call should not return until the event handler returns, 
            //meaning we can retrieve information from the args as soon as the function 
            //returns
            var args = new BackupEventArg();
            BackupEvent(this, args);

            //retrieve the backup url
            //start building response
            if (args.Success)
            {
                SetBackupWebPath(operation,
                    APIUtils.ASCIIToUTF8Bytes(args.BackupPath, args.BackupPath.Length + 1));

                foreach (var transferFile in args.Files)
                {
                    AddFileToBackup(operation,
                        APIUtils.ASCIIToUTF8Bytes(transferFile.FilePath, transferFile.FilePath.Length + 1),
                        APIUtils.ASCIIToUTF8Bytes(transferFile.FileCRC, transferFile.FileCRC.Length + 1));
                }

                ReturnBackupSuccess(operation);
                result = true;
            }
            else
            {
                string errorMsg = args.ErrorMsg ?? "";
                ReturnBackupErrorMsg(operation, APIUtils.ASCIIToUTF8Bytes(errorMsg, errorMsg.Length + 1));
            }
            return result;
        }

        /// <summary>
        /// Reads the location from the native BSTR and maps FullRestore: 1 means RestoreAll, and
        /// any other value means RestoreWithoutNetwork. The event is raised synchronously, and its
        /// result decides which Return function is called.
        /// </summary>
        private bool DoRestore(IntPtr serv, IntPtr operation)
        {
            var result = false;

            var info = new RestoreOperationInfo();
            GetRestoreInformation(operation, ref info);

            //retrieve the restore url
            var location = APIUtils.BSTRToString(info.Location);

            //retrieve the restore type
            var type = (info.FullRestore == 1) ?
                RestoreEventArg.BackupType.RestoreAll :
                RestoreEventArg.BackupType.RestoreWithoutNetwork;

            var args = new RestoreEventArg(location, type);
            RestoreEvent(this, args);

            //start building response
            if (args.Success)
            {
                ReturnRestoreSuccess(operation);
                result = true;
            }
            else
            {
                ReturnRestoreErrorMsg(operation, APIUtils.ASCIIToUTF8Bytes(args.ErrorMsg, args.ErrorMsg.Length + 1));
            }

            return result;
        }

        //delegate declarations
        private delegate int BackupCallbackFn(IntPtr service, IntPtr backupOp);
        /// <summary>
        /// The signatures must match the native callback types the DLL calls through. Each callback
        /// returns 1 for success and 0 for failure.
        /// </summary>
        private delegate int RestoreCallbackFn(IntPtr service, IntPtr restoreOp);
        private delegate int VerifyCallbackFn(IntPtr service, DSSPCredentials password);

        private bool _initialized;

        /// <summary>
        /// Holds a dsspService object.
        /// </summary>
        private IntPtr _service;

        /// <summary>
        /// Sequential layout keeps the fields in the native order of a location pointer followed by
        /// an int flag, which GetRestoreInformation fills in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RestoreOperationInfo
        {
            public readonly IntPtr Location;
            public readonly int FullRestore;
        }
    }
}
