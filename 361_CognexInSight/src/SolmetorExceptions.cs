using System;
using System.Runtime.Serialization;

using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight
{
    //--------------------------------------------------------------------------
    // SolmetorLogin exceptions
    //--------------------------------------------------------------------------

    /// <summary>
    /// Represents a failure to log into the FENVAVEL framework.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorFenvavelLoginException
        : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorFenvavelLoginException with hresult pertaining to
        /// a failed login into the communications framework
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFenvavelLoginException(SolmetorAuthenticationResult authResult)
            : base(SolmetorUserAccessFactory.LocalUserMode ? Resources.InSight.FENVAVELLocalUserLoginFailedException : Resources.InSight.FENVAVELLoginFailedException)
        {
            // The literal 0x8004000D is larger than int.MaxValue, so it needs an unchecked cast to
            // fit the int HResult property. The bits stay the same and read back as a negative
            // number: 0x8004000D becomes -2147221491. Every constructor of this type must set this
            // same code, or callers that switch on HResult will see two different values for one
            // failure.
            HResult = unchecked((int) 0x8004000D);
            AuthenticationResult = authResult;
        }

        /// <summary>
        /// Constructs a SolmetorFenvavelLoginException with a specified message
        /// that addresses a login issue in the communications framework
        /// and hresult pertaining to a failed login into the communications framework 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFenvavelLoginException(string message, SolmetorAuthenticationResult authResult)
            : base(message)
        {
            // The same code as the other constructors. Only the message source differs: the caller
            // supplies it, instead of LocalUserMode choosing between two resources.
            HResult = unchecked((int) 0x8004000D); 
            AuthenticationResult = authResult;
        }

        /// <summary>
        /// Constructs a SolmetorFenvavelLoginException with a specified message
        /// that addresses a login issue in the communications framework,
        /// dedicated innerException and hresult pertaining to a failed login into the communications framework 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFenvavelLoginException(string message, Exception innerException, SolmetorAuthenticationResult authResult)
            : base(message, innerException)
        {
            // The inner exception is kept by the base. The code and the authentication result are
            // set the same way as in the other constructors.
            HResult = unchecked((int) 0x8004000D); 
            AuthenticationResult = authResult;
        }

        /// <summary>
        /// Constructs a SolmetorFenvavelLoginException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorFenvavelLoginException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The base serialization constructor runs first and restores the base state. The code
            // is then set again here, so a deserialized instance always carries 0x8004000D
            // whatever the stream held.
            HResult = unchecked((int) 0x8004000D);
            // The key has to match the one written in GetObjectData. GetValue throws when the key
            // is absent. The "as" cast turns a value of any other type into null, and a null that
            // was stored stays null.
            AuthenticationResult = info.GetValue("AuthenticationResult", typeof(SolmetorAuthenticationResult)) as SolmetorAuthenticationResult;
        }

        /// <summary>
        /// Serializes the exception object
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // This writes under the same key the deserialization constructor reads. The value may
            // be null, because AuthenticationResult is not required by any constructor. The stored
            // object is serialized along with the exception, so its type must be serializable too.
            info.AddValue("AuthenticationResult", AuthenticationResult, typeof(SolmetorAuthenticationResult));
        }

        /// <summary>
        /// Returns a failure reason if an exception has been caused due to unsuccessful login
        /// </summary>
        /// <value>
        /// Failure reason
        /// </value>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.DefaultValue(null)]
        public SolmetorAuthenticationResult AuthenticationResult { get; private set; }
    }


    //--------------------------------------------------------------------------
    // SolmetorFenvavel exceptions
    //--------------------------------------------------------------------------

    /// <summary>
    /// Represents a failure find a FENVAVEL server to connect to.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorFenvavelServerNotFoundException
        : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorFenvavelServerNotFoundException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFenvavelServerNotFoundException()
        {
            // This constructor passes no message, so the code 0x80040010 is what marks the failure
            // as "server not found".
            HResult = unchecked((int) 0x80040010);
        }

        /// <summary>
        /// Constructs a SolmetorFenvavelServerNotFoundException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorFenvavelServerNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The code is reapplied after the base restores its state, so every instance of this
            // type reports 0x80040010.
            HResult = unchecked((int) 0x80040010);
        }

        /// <summary>
        /// Serializes the exception object
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // This type adds no fields of its own, so only the base exception state is written.
            base.GetObjectData(info, context);
        }
    }
    

    /// <summary>
    /// Represents a failure to utilize fault tolerance in a FENVAVEL context.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorFenvavelFaultToleranceCacheException : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorFenvavelFaultToleranceCacheException 
        /// </summary>
        public SolmetorFenvavelFaultToleranceCacheException(string message)
            : base(message)
        {
            // This constructor is not hidden from the editor, unlike the other constructors here,
            // so it is meant to be callable from outside. The code is 0x80040012 in every
            // constructor.
            HResult = unchecked((int) 0x80040012);
        }

        /// <summary>
        /// Constructs a SolmetorFenvavelFaultToleranceCacheException 
        /// </summary>
        public SolmetorFenvavelFaultToleranceCacheException(string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = unchecked((int) 0x80040012);
        }

        /// <summary>
        /// Constructs a SolmetorFenvavelFaultToleranceCacheException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorFenvavelFaultToleranceCacheException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int) 0x80040012);
        }
    }


    /// <summary>
    /// Represents a failure to find or access a necessary security certificate in the FENVAVEL context.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorFenvavelCertificateException : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorFenvavelCertificateException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFenvavelCertificateException()
        {
            // There is no message, so 0x8004000F is the sole marker of a certificate failure.
            HResult = unchecked((int) 0x8004000F);
        }

        /// <summary>
        /// Constructs a SolmetorFenvavelCertificateException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorFenvavelCertificateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int) 0x8004000F);
        }

        /// <summary>
        /// Serializes the exception object
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // There is no extra state, so the base data is all that is stored.
            base.GetObjectData(info, context);
        }
    }


    /// <summary>
    /// Represents a failure to require and validate a new FENVAVEL custom privilege indicated in a FENVAVEL configuration file read in at FENVAVEL application start up
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorFenvavelCustomPrivilegeException : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorFenvavelCustomPrivilegeException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFenvavelCustomPrivilegeException(string message)
            : base(message)
        {
            // The code 0x80040013 must match the other three constructors of this type.
            HResult = unchecked((int) 0x80040013);
        }

        /// <summary>
        /// Constructs a SolmetorFenvavelCustomPrivilegeException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFenvavelCustomPrivilegeException(string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = unchecked((int) 0x80040013);
        }

        /// <summary>
        /// Constructs a SolmetorFenvavelCustomPrivilegeException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorFenvavelCustomPrivilegeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int) 0x80040013);
        }

        /// <summary>
        /// Serializes the exception object
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the base exception state is stored. This type has no fields of its own.
            base.GetObjectData(info, context);
        }
    }



    //--------------------------------------------------------------------------
    // Connection exceptions
    //--------------------------------------------------------------------------

    /// <summary>
    /// Represents the error that occurs when connet to already connected sensor
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorSensorAlreadyConnectedException : SolmetorException
    {
        /// <summary>
        /// The field initializers run before any constructor body. The constructors that take no
        /// isMaxGuiConnection argument therefore leave this false.
        /// </summary>
        private readonly bool mIsMaxGuiConnection = false;
        /// <summary>
        /// This default of true is overwritten by every constructor shown, so it only matters if a
        /// new constructor forgets to assign the field.
        /// </summary>
        private readonly bool mIsRemoteConnection = true;

        /// <summary>
        /// Each constructor replaces this empty default with its argument, which can be null.
        /// </summary>
        private readonly string mUsername = "";

        private readonly string mMachine = "";

        /// <summary>
        /// Constructs a SolmetorSensorAlreadyConnectedException
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorSensorAlreadyConnectedException(bool isRemoteConnection, string username, string machine)
            : base(ConstructMessage(isRemoteConnection, username, machine))
        {
            // ConstructMessage has already run by this point, because it is an argument to the
            // base constructor. The fields below are assigned only after the message is fixed.
            HResult = unchecked((int) 0x80040002);
            
            mIsRemoteConnection = isRemoteConnection;
            mUsername = username;
            mMachine = machine;
        }

        /// <summary>
        /// Contruct appropriate message
        /// </summary>
        private static string ConstructMessage(bool isRemoteConnection, string username, string machine)
        {
            // A remote connection formats the resource with both username and machine. A local
            // connection uses only the username, so the machine argument is dropped from the
            // message. string.Format renders a null argument as an empty string.
            if (isRemoteConnection)
            {
                return string.Format(Resources.InSight.SensorAlreadyConnectedException, username, machine);
            }

            return string.Format(Resources.InSight.LocalConnection, username);
        }


        /// <summary>
        /// Constructs a SolmetorSensorAlreadyConnectedException with a specified message
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorSensorAlreadyConnectedException(string message, bool isRemoteConnection, string username, string machine)
            : base(message)
        {
            HResult = unchecked((int) 0x80040002);
            
            mIsRemoteConnection = isRemoteConnection;
            mUsername = username;
            mMachine = machine;
        }

        /// <summary>
        /// Constructs a SolmetorSensorAlreadyConnectedException with a specified message and inner exception
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorSensorAlreadyConnectedException(string message, Exception innerException, bool isRemoteConnection, string username, string machine)
            : base(message, innerException)
        {
            HResult = unchecked((int) 0x80040002);
            
            mIsRemoteConnection = isRemoteConnection;
            mUsername = username;
            mMachine = machine;
        }

        /// <summary>
        /// Constructs a SolmetorSensorAlreadyConnectedException with a specified message
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorSensorAlreadyConnectedException(string message, bool isRemoteConnection, bool isMaxGuiConnection, string username, string machine)
            : base(message)
        {
            HResult = unchecked((int) 0x80040002);
            
            // This is the only constructor that sets mIsMaxGuiConnection. It has no
            // default-message overload, so the caller must supply the text.
            mIsRemoteConnection = isRemoteConnection;
            mIsMaxGuiConnection = isMaxGuiConnection;
            mUsername = username;
            mMachine = machine;
        }

        /// <summary>
        /// Constructs a SolmetorSensorAlreadyConnectedException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorSensorAlreadyConnectedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int) 0x80040002);
            // Each Get call throws when its key is missing, so these names must stay in step with
            // the AddValue calls in GetObjectData. The constructors fill mUsername and mMachine
            // from their arguments. Either one can therefore be null if a caller passed null.
            mIsRemoteConnection = info.GetBoolean("mIsRemoteConnection");
            mIsMaxGuiConnection = info.GetBoolean("mIsMaxGuiConnection");
            mUsername = info.GetString("mUsername");
            mMachine = info.GetString("mMachine");
        }

        /// <summary>
        /// Serializes the exception object
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The key strings are the contract with the deserialization constructor. Renaming one
            // on either side stops existing streams from loading.
            info.AddValue("mIsRemoteConnection", mIsRemoteConnection, typeof(bool));
            info.AddValue("mIsMaxGuiConnection", mIsMaxGuiConnection, typeof(bool));
            info.AddValue("mUsername", mUsername, typeof(string));
            info.AddValue("mMachine", mMachine, typeof(string));
        }

        /// <summary>
        /// Indicate that connection has been made from remote connection i.e. FENVAVEL
        /// </summary>
        public bool IsRemoteConnection
        {
            get { return mIsRemoteConnection; }
        }

        /// <summary>
        /// Indicate that connection has been made from Max
        /// </summary>
        public bool IsMaxGuiConnection
        {
            // This is true only when the exception was built with the constructor that takes
            // isMaxGuiConnection. All other constructors leave it at its false default.
            get { return mIsMaxGuiConnection; }
        }


        /// <summary>
        /// Gets username
        /// </summary>
        public string Username
        {
            get { return mUsername; }
        }


        /// <summary>
        /// Gets machine name
        /// </summary>
        public string Machine
        {
            get { return mMachine; }
        }
    }


    //--------------------------------------------------------------------------

    /// <summary>
    /// Represents a communications connection issue of the unique type whereby
    /// an attempt was made to connect to a sensor that is in the middle of a boot-up procedure
    /// from the initial switching on of power
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorInSightLockedException : SolmetorCommunicationException
    {
        /// <summary>
        /// Constructs a SolmetorInSightLockedException
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInSightLockedException()
            : base(Resources.InSight.InSightLockedException)
        {
            // This type derives from SolmetorCommunicationException rather than SolmetorException directly.
            // A handler catching SolmetorCommunicationException therefore receives it along with
            // SolmetorNotConnectedException.
            HResult = unchecked((int) 0x80040003);
        }

        /// <summary>
        /// Constructs a SolmetorInSightLockedException
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInSightLockedException(string message)
            : base(message)
        {
            HResult = unchecked((int) 0x80040003);
        }

        /// <summary>
        /// Constructs a SolmetorInSightLockedException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInSightLockedException(string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = unchecked((int) 0x80040003);
        }

        /// <summary>
        /// Constructs a SolmetorInSightLockedException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorInSightLockedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int) 0x80040003);
        }
    }


    //--------------------------------------------------------------------------

    /// <summary>
    /// Represents a FENVAVEL communications issue of the type requested functionality being blocked due to lack of authorization.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorFenvavelNotAuthorizedException : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorFenvavelNotAuthorizedException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFenvavelNotAuthorizedException()
            : base(Resources.InSight.NotAuthorized)
        {
            // The default text comes from the NotAuthorized resource. The other constructors take
            // the caller's message but keep code 0x80040011.
            HResult = unchecked((int) 0x80040011);
        }

        /// <summary>
        /// Constructs a SolmetorFenvavelNotAuthorizedException with a specified message
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFenvavelNotAuthorizedException(string message)
            : base(message)
        {
            HResult = unchecked((int) 0x80040011);
        }

        /// <summary>
        /// Constructs a SolmetorFenvavelNotAuthorizedException with a specified message
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFenvavelNotAuthorizedException(string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = unchecked((int) 0x80040011);
        }

        /// <summary>
        /// Constructs a SolmetorFenvavelNotAuthorizedException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorFenvavelNotAuthorizedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The code is reapplied after base deserialization, so it stays 0x80040011.
            HResult = unchecked((int) 0x80040011);
        }
    }


    /// <summary>
    /// Represents a communications issue of the type file not being found
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorFileNotFoundException : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorFileNotFoundException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileNotFoundException()
            : base(Resources.InSight.FileNotFound)
        {
            // The default text is the plain FileNotFound resource, without a file name. The
            // filename overloads use the FileNotFoundException format instead.
            HResult = unchecked((int) 0x80040006);
        }

        /// <summary>
        /// Constructs a SolmetorFileNotFoundException for a specified file
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileNotFoundException(string filename)
            : base(ConstructMessage(filename))
        {
            HResult = unchecked((int) 0x80040006);
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileNotFoundException(string filename, string networkErrorMessage)
            : base(ConstructMessage(filename) + " (" + networkErrorMessage + ")")
        {
            HResult = unchecked((int) 0x80040006);
        }

        /// <summary>
        /// This must be static because it is called from constructor initializers, before the
        /// instance exists. The filename is inserted through string.Format, and a null name becomes
        /// an empty string.
        /// </summary>
        private static string ConstructMessage(string filename)
        {
            return string.Format(Resources.InSight.FileNotFoundException, filename);
        }

        /// <summary>
        /// Constructs a SolmetorFileNotFoundException for a specified file with an inner exception
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileNotFoundException(string filename, Exception innerException)
            : base(ConstructMessage(filename), innerException)
        {
            // The inner exception is kept with the formatted file message. The code is 0x80040006
            // in every constructor of this type.
            HResult = unchecked((int) 0x80040006);
        }

        /// <summary>
        /// Constructs a SolmetorFileNotFoundException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorFileNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int) 0x80040006);
        }
    }


    /// <summary>
    /// Represents a communications issue of the type failing to perform a file operation
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorFileOperationFailedException : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorFileOperationFailedException
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileOperationFailedException()
            : base(Resources.InSight.FileOperationFailedException)
        {
            // The no-argument and inner-exception constructors share the
            // FileOperationFailedException resource as their message. All of them set 0x80040007.
            HResult = unchecked((int) 0x80040007);
        }

        /// <summary>
        /// Constructs a SolmetorFileOperationFailedException
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileOperationFailedException(string message)
            : base(message)
        {
            HResult = unchecked((int) 0x80040007);
        }

        /// <summary>
        /// Constructs a SolmetorFileOperationFailedException
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileOperationFailedException(Exception innerException)
            : base(Resources.InSight.FileOperationFailedException, innerException)
        {
            HResult = unchecked((int) 0x80040007);
        }

        /// <summary>
        /// Constructs a SolmetorFileOperationFailedException
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorFileOperationFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = unchecked((int) 0x80040007);
        }

        /// <summary>
        /// Constructs a SolmetorFileOperationFailedException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorFileOperationFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int) 0x80040007);
        }
    }

    /// <summary>
    /// Represents a communications issue of the type failing because the sensor is not connected.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorNotConnectedException : SolmetorCommunicationException
    {
        /// <summary>
        /// Constructs a SolmetorNotConnectedException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotConnectedException()
            : base(Resources.InSight.NotConnectedException)
        {
            // This is one of the two types here that derive from SolmetorCommunicationException.
            // Handlers for that base type catch it, while the SolmetorException-only types pass them
            // by.
            HResult = unchecked((int) 0x80040008);
        }

        /// <summary>
        /// Constructs a SolmetorNotConnectedException with message
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotConnectedException(string message)
            : base(message)
        {
            HResult = unchecked((int) 0x80040008);
        }


        /// <summary>
        /// Constructs a SolmetorNotConnectedException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotConnectedException(string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = unchecked((int) 0x80040008);
        }

        /// <summary>
        /// Constructs a SolmetorNotConnectedException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorNotConnectedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int) 0x80040008);
        }
    }


    /// <summary>
    /// Represents a communications issue of the type failing because the sensor is not offline.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorNotOfflineException
        : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorNotOfflineException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotOfflineException()
            : base(Resources.InSight.NotOfflineException)
        {
            // A "not offline" failure derives from SolmetorException, not from
            // SolmetorCommunicationException. A handler catching SolmetorCommunicationException will not
            // receive it.
            HResult = unchecked((int) 0x80040009);
        }

        /// <summary>
        /// Constructs a SolmetorNotOfflineException with message
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotOfflineException(string message)
            : base(message)
        {
            HResult = unchecked((int) 0x80040009);
        }


        /// <summary>
        /// Constructs a SolmetorNotOfflineException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotOfflineException(string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = unchecked((int) 0x80040009);
        }

        /// <summary>
        /// Constructs a SolmetorNotOfflineException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorNotOfflineException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int) 0x80040009);
        }
    }


    /// <summary>
    /// Represents a communications issue of the type failing to acquire
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorLiveAcquisitionException
        : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorLiveAcquisitionException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorLiveAcquisitionException()
            : base(Resources.InSight.LiveAcquisitionException)
        {
            // Code 0x8004000A is shared by all four constructors, including deserialization.
            HResult = unchecked((int) 0x8004000A);
        }

        /// <summary>
        /// Constructs a SolmetorLiveAcquisitionException with message
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorLiveAcquisitionException(string message)
            : base(message)
        {
            HResult = unchecked((int) 0x8004000A);
        }


        /// <summary>
        /// Constructs a SolmetorLiveAcquisitionException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorLiveAcquisitionException(string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = unchecked((int) 0x8004000A);
        }

        /// <summary>
        /// Constructs a SolmetorLiveAcquisitionException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorLiveAcquisitionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int) 0x8004000A);
        }
    }

    //--------------------------------------------------------------------------
    // SolmetorApp exceptions
    //--------------------------------------------------------------------------

    /// <summary>
    /// Represents a FENVAVEL communications issue where an expression is invalid.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorExpressionException
        : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorExpressionException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorExpressionException()
            : base(Resources.InSight.ExpressionException)
        {
            // An expression failure is reported as 0x8004000B, whichever constructor is used.
            HResult = unchecked((int) 0x8004000B);
        }

        /// <summary>
        /// Constructs a SolmetorExpressionException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorExpressionException(string message)
            : base(message)
        {
            HResult = unchecked((int) 0x8004000B);
        }


        /// <summary>
        /// Constructs a SolmetorExpressionException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorExpressionException(string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = unchecked((int) 0x8004000B);
        }


        /// <summary>
        /// Constructs a SolmetorExpressionException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private SolmetorExpressionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int) 0x8004000B);
        }
    }

    /// <summary>
    /// SolmetorNotLicensedException
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorNotLicensedException : SolmetorException, ISerializable
    {
        /// <summary>
        /// One constant is shared by all four constructors so the code cannot drift between them.
        /// 0x80041000 reinterpreted as an int is -2147217408. It sits outside the 0x800400xx range
        /// used by the other types in this file.
        /// </summary>
        const int NotLicensedException = unchecked((int)0x80041000);


        /// <summary>
        /// Constructs a SolmetorNotLicensedException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotLicensedException()
        {
            // There is no message argument, so the text comes from whatever the base parameterless
            // constructor supplies. The code alone identifies a licensing failure.
            HResult = NotLicensedException;
        }

        /// <summary>
        /// Constructs a SolmetorNotLicensedException with a message 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotLicensedException(string message) : base(message)
        {
            HResult = NotLicensedException;
        }


        /// <summary>
        /// Constructs a SolmetorNotLicensedException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotLicensedException(string message, Exception innerException)
            : base(message, innerException)
        {
            HResult = NotLicensedException;
        }


        /// <summary>
        /// Constructs a SolmetorNotLicensedException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorNotLicensedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // This serialization constructor is public, unlike the private ones on most sibling
            // types. Callers outside the class can therefore invoke it.
            HResult = NotLicensedException;
        }
    }

    /// <summary>
    /// Represents a failure to clear a cell location indicated by a SolmetorCellLocation before attempting to perform an insert at that location.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorCellProtectionException : SolmetorException, ISerializable
    {
        /// <summary>
        /// This stays SolmetorCellLocation.Invalid when no location is given; CellLocation then
        /// returns Invalid, and Invalid is also what gets serialized.
        /// </summary>
        private readonly SolmetorCellLocation mCellLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// Constructs a SolmetorCellProtectionException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorCellProtectionException(SolmetorCellLocation cellLocation)
        {
            // There is no message argument, so the text comes from the base parameterless
            // constructor. The location is the only detail carried.
            HResult = unchecked((int) 0x8004000C);
            mCellLocation = cellLocation;
        }

        /// <summary>
        /// Constructs a SolmetorCellProtectionException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorCellProtectionException(string message, SolmetorCellLocation cellLocation)
            : base(message)
        {
            // The code 0x8004000C is the same in all four constructors, so a catch by HResult
            // needs only this one value.
            HResult = unchecked((int) 0x8004000C);
            mCellLocation = cellLocation;
        }

        /// <summary>
        /// Constructs a SolmetorCellProtectionException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorCellProtectionException(string message, Exception innerException, SolmetorCellLocation cellLocation)
            : base(message, innerException)
        {
            HResult = unchecked((int) 0x8004000C);
            mCellLocation = cellLocation;
        }

        /// <summary>
        /// Constructs a SolmetorCellProtectionException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorCellProtectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            HResult = unchecked((int) 0x8004000C);
            // The base constructor restores the message and inner exception first. The key must
            // match the one written at the AddValue call below. A stored null, or any value that is
            // not a SolmetorCellLocation, gives SolmetorCellLocation.Invalid.
            mCellLocation = info.GetValue("mCellLocation", typeof(SolmetorCellLocation)) as SolmetorCellLocation? ?? SolmetorCellLocation.Invalid;
        }

        /// <summary>
        /// Serializes the exception object
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // This is written under the same key the deserialization constructor reads.
            // SolmetorCellLocation must be serializable for the exception to serialize.
            info.AddValue("mCellLocation", mCellLocation, typeof(SolmetorCellLocation));
        }

        /// <summary>
        /// Provides the cell location that an insert attempt was made to. 
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get { return mCellLocation; }
        }
    }


    /// <summary>
    /// Represents the error that occurs when a non-allowable insert is attempted.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorInvalidInsertException : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorInvalidInsertException to be thrown when a non-allowable insert is attempted.
        /// </summary>
        /// <param name="cellLocation">The cell address where an error has occurred</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInvalidInsertException(SolmetorCellLocation cellLocation)
        {
            // Zero is the code for this type and for SolmetorIncompleteImageException alike. The two
            // cannot be told apart by HResult, and a handler must test the type instead.
            HResult = 0;
            // The setter is private, so the location is fixed at construction. It is null if the
            // caller passed null.
            CellLocation = cellLocation;
        }

        /// <summary>
        /// Constructs a SolmetorInvalidInsertException to be thrown when a non-allowable insert is attempted.
        /// </summary>
        /// <param name="message">Message information</param>
        /// <param name="cellLocation">The cell address where an error has occurred</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInvalidInsertException(string message, SolmetorCellLocation cellLocation)
            : base(message)
        {
            HResult = 0;
            CellLocation = cellLocation;
        }


        /// <summary>
        /// Constructs a SolmetorInvalidInsertException to be thrown when a non-allowable insert is attempted.
        /// </summary>
        /// <param name="message">Message information</param>
        /// <param name="innerException">The exception to be wrapped</param>
        /// <param name="cellLocation">The cell address where an error has occurred</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInvalidInsertException(string message, Exception innerException, SolmetorCellLocation cellLocation)
            : base(message, innerException)
        {
            HResult = 0;
            CellLocation = cellLocation;
        }

        /// <summary>
        /// Gets the <see cref="SolmetorCellLocation" /> encapsulating the 
        /// cell location where an error has occurred.
        /// </summary>
        public SolmetorCellLocation CellLocation { get; private set; }
    }

    /// <summary>
    /// Represents a communications issue of the type failing because the sensor has timed out.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorTimeoutException : SolmetorNetworkException
    {
        /// <summary>
        /// Constructs a SolmetorTimeoutException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorTimeoutException()
            : base()
        {
        }

        /// <summary>
        /// Constructs a SolmetorTimeoutException
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorTimeoutException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs a SolmetorTimeoutException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorTimeoutException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

    }


    /// <summary>
    /// Represents a communications issue of the type remote image download is incomplete.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorIncompleteImageException : SolmetorException
    {
        /// <summary>
        /// Constructs a SolmetorIncompleteImageException 
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorIncompleteImageException()
        {
            // This shares code 0 with SolmetorInvalidInsertException, so only the type distinguishes
            // the two failures.
            HResult = 0;
        }

        /// <summary>
        /// Constructs a SolmetorIncompleteImageException with a specified message
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorIncompleteImageException(string message)
            : base(message)
        {
            HResult = 0;
        }

        /// <summary>
        /// Constructs a SolmetorIncompleteImageException from a specified serialization and streaming context
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorIncompleteImageException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The base constructor restores the message. The code is forced back to 0 even if the
            // stream carried another value.
            HResult = 0;
        }
    }
}
