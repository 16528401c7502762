/*
 * Bridges a native feature-update service in CogPlatform.dll to managed event handlers. Init
 * creates the native service once and hands it three static callbacks. UpdateState then pushes the
 * complete feature list between StartFeatureStateChange and EndFeatureStateChange. When native
 * code calls back, the callbacks marshal the credentials or the operation data and pass them
 * through the singleton's Do methods. Those methods raise VerifyUserCredentialsEvent, UpsertEvent
 * or DeleteEvent and, for upsert and delete, report the handlers' outcome back through
 * ReturnFeatureOp. UpdateState throws unless Init has already run.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.VisionView.Platform.Internal
{
    // This is a known singleton.
    // This is done to allow the two dlls (CogPlatform.dll and Vision View) to talk to one another.
    internal sealed class FeatureUpdateServiceAPI
    {
        /// <summary>
        /// Created during type initialization. The private constructor makes Instance the only way
        /// to reach it, and the static callbacks route every native call through this one object.
        /// </summary>
        static readonly FeatureUpdateServiceAPI _instance = new FeatureUpdateServiceAPI();

        // These structures cannot be changed without also changing C++ dll
        // C functions must be called with the same packing scheme and alignment in both programs
        // C# will default to padding out to the next byte boundry, which may inadvertantly creat data fields
        // that C++ does not expect to exist.
        [StructLayout(LayoutKind.Sequential, Pack=4)]
        private struct FeatureOperationInfo
        {
            /// <summary>
            /// Each IntPtr member is a string pointer that DoUpsert reads with
            /// APIUtils.BSTRToString. ZipPath may be zero, in which case no file is attached to the
            /// feature.
            /// </summary>
            public readonly IntPtr Location;	//!< Change in IPAddress
            public readonly IntPtr Name;		//!< Name of the operatin ... Server and Tools
            public readonly IntPtr ID;		//!< The Feature application unique ID 
            public readonly IntPtr Version;	//!< The Applications Version
            public readonly IntPtr ZipPath;	//!< The File Path containing the zip archive to add/remove
            public readonly IntPtr ZipCRC;	//!< The Calculated CRC
            /// <summary>
            /// DoUpsert uses this count to fetch requirements by index 0 to count-1 through
            /// GetFeatureSupportRequirement.
            /// </summary>
            public readonly int SupportRequirementsCount;	//!< How many environment requirements the change has
        }
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct SupportRequirement
        {
            /// <summary>
            /// Filled one entry at a time by GetFeatureSupportRequirement, then both pointers are
            /// read as BSTRs.
            /// </summary>
            public readonly IntPtr Name; //!< The caller defined Variable
            public readonly IntPtr Value; //!< The caller defined Value
        }

        #region Internal Structures
        // Some forward defined delegates
        private delegate int FeatureUpsertCallback(IntPtr service, IntPtr changeOp);
        /// <summary>
        /// Delete passes the feature ID as its own BSTR pointer, so DeleteCallback never reads the
        /// operation structure.
        /// </summary>
        private delegate int FeatureDeleteCallback(IntPtr service, IntPtr changeOp, IntPtr bstrID);
        /// <summary>
        /// DSSPCredentials is marshalled by value. VerifyCallback reads 256 bytes from each of its
        /// byte arrays.
        /// </summary>
        private delegate int VerifyCallbackFn(IntPtr service, DSSPCredentials password);
        #endregion Internal Structures

        #region (DLLIMPORT) External Dll Declarations.
        /// <summary>
        /// Returns the service handle that Init stores in _service, which every later native call
        /// takes as its first argument.
        /// </summary>
        [DllImport("CogPlatform.dll")]
        private static extern IntPtr CreateDSSPFeatureUpdateService(Byte[] nodeName, FeatureUpsertCallback upsertOp, FeatureDeleteCallback deleteOp, VerifyCallbackFn verifyCB);

        [DllImport("CogPlatform.dll")]
        private static extern void StartFeatureStateChange(IntPtr srv);

        /// <summary>
        /// Returns a per-feature handle that AddSupportRequirementToFeature uses to attach
        /// requirements to that feature. The flags are passed as 1 or 0.
        /// </summary>
        [DllImport("CogPlatform.dll")]
        private static extern IntPtr AddFeatureToState(IntPtr srv, Byte[] name, Byte[] id, Byte[] version, Byte[] filePath, Byte[] fileCRC, int restartReq, int removed, int failure, Byte[] failureMsg);

        [DllImport("CogPlatform.dll")]
        private static extern void AddSupportRequirementToFeature(IntPtr f, Byte[] key, Byte[] value);

        [DllImport("CogPlatform.dll")]
        private static extern void AddDeviceId(IntPtr srv, Byte[] id);

        [DllImport("CogPlatform.dll")]
        private static extern void AddSupportRequirement(IntPtr srv, Byte[] key, Byte[] value);

        [DllImport("CogPlatform.dll")]
        private static extern void ClearFeatures(IntPtr srv);

        [DllImport("CogPlatform.dll")]
        private static extern void EndFeatureStateChange(IntPtr srv);

        [DllImport("CogPlatform.dll")]
        private static extern void GetFeatureOperationInfo(IntPtr op, ref FeatureOperationInfo info);

        [DllImport("CogPlatform.dll")]
        private static extern IntPtr GetFeatureUploadedLocation(IntPtr op);

        [DllImport("CogPlatform.dll")]
        private static extern void GetFeatureSupportRequirement(IntPtr op, int index, ref SupportRequirement info);

        /// <summary>
        /// Reports the outcome of one upsert or delete back to native code: success 1 with a null
        /// message, or success 0 with a nospace flag and an error text.
        /// </summary>
        [DllImport("CogPlatform.dll")]
        private static extern void ReturnFeatureOp(IntPtr op, int success, int nospace, Byte[] errmsg);
        #endregion (DLLIMPORT) External Dll Declarations.

        #region Constructors and Instance

        public static FeatureUpdateServiceAPI Instance
        {
            get { return _instance; }
        }
        private FeatureUpdateServiceAPI()
        {
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Holding the delegates in fields of the static singleton keeps them reachable while
        /// native code may still call them; a delegate passed only as a temporary argument could be
        /// collected.
        /// </summary>
        private readonly FeatureUpsertCallback _upsertCallback = UpsertCallback;
        private readonly FeatureDeleteCallback _deleteCallback = DeleteCallback;
        private readonly VerifyCallbackFn _verifyCallback = VerifyCallback;

        public event EventHandler<FeatureChangeEventArg> UpsertEvent;

        public event EventHandler<FeatureChangeEventArg> DeleteEvent;

        public event EventHandler<VerifyUserCredentialsArgs> VerifyUserCredentialsEvent;
        #endregion
        #region Public Service Methods
        IntPtr _service;
        bool _initialized = false;

        public void Init(string nodeName)
        {
            if(_initialized)
            {
                throw new InvalidOperationException("FeatureUpdateServiceAPI already initialized.");
            }
            // The no-op handlers make the events non-null, because the Do methods raise them
            // without a null check.
            UpsertEvent += new EventHandler<FeatureChangeEventArg>((o, e) => { return; } );
            DeleteEvent += new EventHandler<FeatureChangeEventArg>((o, e) => { return; } );
            VerifyUserCredentialsEvent += new EventHandler<VerifyUserCredentialsArgs>((o, a) => { return; } );

            // A null nodeName throws here on Length. The requested size is one more than the
            // character count, for example 5 bytes for a 4-character name.
            _service = CreateDSSPFeatureUpdateService(APIUtils.ASCIIToUTF8Bytes(nodeName, nodeName.Length+1), _upsertCallback, _deleteCallback, _verifyCallback);
            _initialized = true;
        }
        /// <summary>
        /// Set after the first successful pass, so the device ID and the global requirements are
        /// sent only once.
        /// </summary>
        bool _firstUpdateComplete = false;
        public void UpdateState(FeatureState state)
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("FeatureUpdateServiceAPI is not initialized.");
            }
            // EndFeatureStateChange runs after the catch, so the bracket is closed even when
            // building the list throws. The exception is only logged, so a partial list can be
            // sent and the caller sees no error.
            StartFeatureStateChange(_service);
            try
            {
                // Each call clears and re-adds every feature, replacing the native list rather
                // than merging into it.
                ClearFeatures(_service);
                foreach (Feature f in state.Features)
                {
                    IntPtr handle = AddFeatureToState( _service,
                                                APIUtils.UNICODEToUTF8Bytes(f.Name),
                                                APIUtils.ASCIIToUTF8Bytes(f.ID),
                                                APIUtils.ASCIIToUTF8Bytes(f.Version),
                                                APIUtils.ASCIIToUTF8Bytes(f.File.FilePath),
                                                APIUtils.ASCIIToUTF8Bytes(f.File.FileCRC),
                                                f.RestartRequired ? 1 : 0,
                                                f.RemoveOnNextRestart ? 1 : 0,
                                                f.Failure ? 1 : 0,
                                                APIUtils.ASCIIToUTF8Bytes(f.FailureMessage)
                                                );

                    foreach (FeatureRequirement req in f.SupportRequirements)
                    {
                        AddSupportRequirementToFeature(handle, 
                                                APIUtils.ASCIIToUTF8Bytes(req.FeatureName, req.FeatureName.Length + 1),
                                                APIUtils.ASCIIToUTF8Bytes(req.FeatureValue, req.FeatureValue.Length + 1));
                    }                                          
                }
                // If an exception happens before the flag is set, the next UpdateState sends the
                // device ID and the requirements again.
                if (!_firstUpdateComplete)
                { 
                    // Update first sets some immutable/one time parameters to the DSSP change notify
                    AddDeviceId(_service, APIUtils.ASCIIToUTF8Bytes(state.DeviceId, state.DeviceId.Length + 1));
                    foreach (FeatureRequirement req in state.SupportRequirements)
                    {
                        AddSupportRequirement(_service, 
                            APIUtils.ASCIIToUTF8Bytes(req.FeatureName, req.FeatureName.Length + 1), 
                            APIUtils.ASCIIToUTF8Bytes(req.FeatureValue, req.FeatureValue.Length + 1));
                    }
                    _firstUpdateComplete = true;
                }
            }
            catch (System.Exception e)
            {
                TelvarenTrace.LogCriticalException("UpdateState", e);
            }
            EndFeatureStateChange(_service);
        }
        #endregion Public Service Methods

        #region Callback Calls from C++
        /// <summary>
        /// Returns 1 when a handler accepted the credentials. It returns 0 for rejection or any
        /// exception, including arrays shorter than 256 bytes.
        /// </summary>
        static int VerifyCallback(IntPtr serv, DSSPCredentials cred)
        {
            int rcode;
            try
            {
                //Strip Useless Character from ends of Credentials                    
                string user = Encoding.ASCII.GetString(cred.UserName, 0, 256).Trim('\0');
                // Both fields are decoded over exactly 256 bytes and the NUL padding is trimmed,
                // so "admin" followed by 251 zero bytes becomes "admin".
                string pass = Encoding.ASCII.GetString(cred.Password, 0, 256).Trim('\0');

                rcode = Instance.DoVerifyUser(serv,user, pass) ? (int)1 : (int)0;
            }
            catch (Exception e)
            {
                TelvarenTrace.LogCriticalException("FeatureUpdateServiceAPI.VerifyCallback", e);
                rcode = 0;
            }
            return rcode;
        }

        /// <summary>
        /// An exception inside DoUpsert yields 0, and in that case ReturnFeatureOp may not have
        /// been called for the operation.
        /// </summary>
        static int UpsertCallback(IntPtr serv, IntPtr operation)
        {
            try
            {
                return Instance.DoUpsert(serv, operation) ? (int)1 : (int)0;
            }
            catch (Exception e)
            {
                TelvarenTrace.LogCriticalException("FeatureUpdateServiceAPI.UpsertCallback", e);
            }
            return 0;
        }

        static int DeleteCallback(IntPtr serv, IntPtr operation, IntPtr idBstr)
        {
            try
            {
                // Note, because a Deleted Feature comes here with an empty structure 
                // we only Marshal the needed data
                string id = APIUtils.BSTRToString(idBstr);
                // Returns 1 only when a DeleteEvent handler set Success. Exceptions are logged and
                // yield 0.
                return Instance.DoDelete(serv, operation, id) ? (int)1 : (int)0;
            }
            catch (Exception e)
            {
                TelvarenTrace.LogCriticalException("FeatureUpdateServiceAPI.DeleteCallback", e);
            }
            return 0;
        }
        #endregion Callback Calls form C++

        #region DLL to EventHandler Middleman methods

        /// <summary>
        /// ValidCredentials stays false unless a handler sets it. All handlers share one args
        /// object, so the last one to write the flag decides the result.
        /// </summary>
        bool DoVerifyUser(IntPtr serv, string user, string pass)
        {
            VerifyUserCredentialsArgs args = new VerifyUserCredentialsArgs(user, pass);
            VerifyUserCredentialsEvent(this, args);
            return args.ValidCredentials;
        }

        bool DoUpsert(IntPtr serv, IntPtr operation)
        {
            bool rcode = false;
            Feature f = new Feature();
            FeatureOperationInfo info = new FeatureOperationInfo();

            // The native side fills the struct; its string pointers are converted one by one
            // below.
            GetFeatureOperationInfo(operation, ref info);
            f.ID= APIUtils.BSTRToString(info.ID);
            f.Name = APIUtils.BSTRToString(info.Name);
            f.Location = APIUtils.BSTRToString(info.Location);
            f.Version = APIUtils.BSTRToString(info.Version);
            // A file is attached only when ZipPath is non-zero. The CRC text is parsed as a
            // decimal int, for example "12345" becomes 12345, and non-numeric text throws, which
            // UpsertCallback turns into 0.
            if (info.ZipPath != IntPtr.Zero)
            {
                string s = APIUtils.BSTRToString(info.ZipCRC);
                f.File = new TransferFile(APIUtils.BSTRToString(info.ZipPath), Convert.ToInt32(s));
            }
            // The uploaded location travels in the event args as the path, separately from the
            // feature's own Location.
            IntPtr uploadedLocation = GetFeatureUploadedLocation(operation);
            string path = APIUtils.BSTRToString(uploadedLocation);
            for (int i = 0; i < info.SupportRequirementsCount; i++)
            {
                SupportRequirement req = new SupportRequirement();
                GetFeatureSupportRequirement(operation, i, ref req);
                f.SupportRequirements.Add(new FeatureRequirement(APIUtils.BSTRToString(req.Name), APIUtils.BSTRToString(req.Value)));
            }
            // Invoke the Event Handlers
            FeatureChangeEventArg args = new FeatureChangeEventArg(f, path);
            UpsertEvent(this, args);
            // A failing handler must leave ErrorMsg non-null, because its Length is read to build
            // the native message. ResourceError maps to the nospace flag.
            if (args.Success)
            {
                ReturnFeatureOp(operation, 1, 0, null);
                rcode = true;
            }
            else
            {
                ReturnFeatureOp(operation, 0, args.ResourceError ? 1 : 0, APIUtils.ASCIIToUTF8Bytes(args.ErrorMsg, args.ErrorMsg.Length + 1));
            }
            return rcode;
        }
        bool DoDelete(IntPtr serv, IntPtr operation, string id)
        {
            bool rcode = false;
            // Even though the feature is empty, it can still provide feedback that the operation succeeded or failed.
            Feature f = new Feature() { ID = id };
            // A delete carries only the ID and a null path.
            FeatureChangeEventArg args = new FeatureChangeEventArg(f, null);
            DeleteEvent(this, args);
            if (args.Success)
            {
                ReturnFeatureOp(operation, 1, 0, null);
                rcode = true;
            }
            else
            {
               ReturnFeatureOp(operation, 0, args.ResourceError ? 1 : 0, APIUtils.ASCIIToUTF8Bytes(args.ErrorMsg, args.ErrorMsg.Length + 1));
            }
            return rcode;
        }

        #endregion 

    }
}
