using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// Class that describes how an application will be configured in Application Wizard.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This class contains all necessary information.
    /// </para>
    /// </remarks>
    [Serializable]
    public class CogApplicationWizardSettings : CogDesignerApplicationInfo
    {
        /// <summary>
        /// Each flag must be a distinct bit; SfNextSf is the next free bit so derived classes can
        /// add flags without colliding with this one.
        /// </summary>
        private const long Sf0 = 0x00000002;

        /// <summary>
        /// Flag for RunExecutable
        /// </summary>
        public const long SfRunExecutable = Sf0;

        /// <summary>
        /// Flag to start next class
        /// </summary>
        protected const long SfNextSf = 0x00000004;

        /// <summary>
        /// Defaults to true when created without a source; the copy constructor and deserialization
        /// overwrite it.
        /// </summary>
        private bool _runExecutable = true;

        ///<summary>
        /// Creates a new CogApplicationWizardSettings instance.
        ///</summary>
        public CogApplicationWizardSettings()
        {
        }

        /// <summary>
        /// Creates a new CogApplicationWizardSettings instance with the given initial values.
        /// </summary>
        /// <param name="info">Initial settings</param>
        public CogApplicationWizardSettings(CogApplicationWizardSettings info)
          : base(info)
        {
        }

        /// <summary>
        /// Configure this instance to have the same values as the specified instance
        /// </summary>
        /// <param name="info">Instance to coipy from.</param>
        protected override void CopyFrom(CogDesignerApplicationInfo info)
        {
            // Dispatches on the runtime type so a settings source also copies RunExecutable; any
            // other CogDesignerApplicationInfo copies only the base values.
            if (info is CogApplicationWizardSettings)
            {
                CopyFrom((CogApplicationWizardSettings)info);
            }
            else
            {
                base.CopyFrom(info);
            }
        }

        /// <summary>
        /// Configure this instance to have the same values as the specified instance
        /// </summary>
        /// <param name="info">Instance to copy from.</param>
        protected virtual void CopyFrom(CogApplicationWizardSettings info)
        {
            // Suspending first lets the base copy and the RunExecutable setter each call OnChanged
            // without raising separate events; resuming then raises one combined change.
            SuspendChangedEvent();

            // Copy the values from the base type
            base.CopyFrom(info);

            // Copy the settings specific values.
            RunExecutable = info.RunExecutable;

            ResumeAndRaiseChangedEvent();
        }

        /// <summary>
        /// Initializes a new instance of the CogApplicationWizardSettings class.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        /// <remarks>
        /// <para>
        /// Restores the settings from a SerializationInfo object.
        /// </para>
        /// </remarks>
        public CogApplicationWizardSettings(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            // The key must match the one written in GetObjectData; a stream without it makes
            // GetBoolean throw, so such data cannot be restored.
            _runExecutable = info.GetBoolean("RunExecutable");
        }

        /// <summary>
        /// Implement this method with to populate the serialization info with the information needed to recreate this instance
        /// </summary>
        /// <param name="info">SerializationInfo object.</param>
        /// <param name="context">Contextual information about the source or destination.</param>
        /// <remarks>
        /// <para>
        /// Use a SerializationInfo object to save all important information to restore settings.
        /// </para>
        /// </remarks>
        protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base data is written first and the derived value after, matching the order the
            // deserializing constructor restores them in.
            base.GetObjectData(info, context);
            info.AddValue("RunExecutable", RunExecutable);
        }


        /// <summary>
        /// Gets or sets if executable should run after exiting Application Wizard
        /// </summary>
        public bool RunExecutable
        {
            set
            {
                _runExecutable = value;
                // The change is raised even when the value is unchanged, so listeners see every
                // assignment.
                OnChanged(SfRunExecutable);
            }
            get
            {
                return _runExecutable;
            }
        }

    }
    #region Status queries

    /// <summary>
    /// Return status message for generation of code by wizard
    /// </summary>
    public struct CogWizardStatusMessage
    {
        /// <summary>
        /// Constructer for CogWizardStatusMessage
        /// </summary>
        /// <param name="s">Status Code see CogWizardStatusCode</param>
        /// <param name="m">Message text</param>
        public CogWizardStatusMessage(CogWizardStatusCode s, string m)
        {
            _messageType = s;
            _message = m;
        }

        private CogWizardStatusCode _messageType;
        private string _message;

        /// <summary>
        /// returns the message status code
        /// </summary>
        public CogWizardStatusCode MessageType
        {
            get { return _messageType; }
        }

        /// <summary>
        /// Messgae text
        /// </summary>
        public string Message
        {
            get { return _message; }
        }

        /// <summary>
        /// toString method override
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Gives "Warning: text" for a Warning code with text "text".
            return _messageType.ToString()+": " + _message;
        }
    }

    /// <summary>
    /// Return status code for generation of source by wizard.
    /// </summary>
    public class CogWizardStatus
    {
        private CogWizardStatusCode _overall;
        private CogWizardStatusMessage[] _messages;

        /// <summary>
        /// Constructor
        /// </summary>
        public CogWizardStatus()
        {
            Clear();
        }

        /// <summary>
        /// Overall status (highest type of message)
        /// </summary>
        public CogWizardStatusCode Overall
        {
            get { return _overall; }
        }

        /// <summary>
        /// returns an array of CogWizardStatusMessages
        /// </summary>
        public CogWizardStatusMessage[] Messages
        {
            get { return _messages; }
        }

        /// <summary>
        /// Clears the current wizard status 
        /// </summary>
        public void Clear()
        {
            _overall = CogWizardStatusCode.Success;
            // Messages is never null; a cleared or new status holds an empty array and reports
            // Success.
            _messages = new CogWizardStatusMessage[0];
        }

        /// <summary>
        /// Add new status to end of the wizard status list 
        /// </summary>
        /// <param name="newStatus">new status to add</param>
        /// <param name="newText">text describing the status</param>
        public void AddStatus(CogWizardStatusCode newStatus, string newText)
        {
            // Null or empty text adds no message but still folds the code into the overall status,
            // which is how AddStatus(CogWizardStatus) merges the other overall code.
            if ((newText != null) && (newText != ""))
            {
                // Each call copies the whole array into a new one, so appending n messages costs
                // O(n) and earlier references to Messages keep the old array.
                System.Collections.ArrayList messages = new System.Collections.ArrayList(_messages);
                messages.Add(new CogWizardStatusMessage(newStatus, newText));
                _messages = (CogWizardStatusMessage[])messages.ToArray(typeof(CogWizardStatusMessage));
            }
            // Error always wins and Warning only replaces Success, so the overall status never
            // improves; because the enum values run Error=0, Warning=1, Success=2, it keeps the
            // minimum value seen.
            if (newStatus == CogWizardStatusCode.Error
                 || (newStatus == CogWizardStatusCode.Warning && _overall == CogWizardStatusCode.Success))
            {
                _overall = newStatus;
            }
        }

        /// <summary>
        /// Append a new status to this class
        /// </summary>
        /// <param name="newStatus">object to append to this one</param>
        public void AddStatus(CogWizardStatus newStatus)
        {
            // The other instance's messages are added after this one's, keeping the order in which
            // they were reported.
            if (newStatus._messages.Length > 0)
            {
                System.Collections.ArrayList toBeAddedMessages = new System.Collections.ArrayList(newStatus._messages);
                System.Collections.ArrayList messages = new System.Collections.ArrayList(_messages);
                messages.AddRange(toBeAddedMessages);
                _messages = (CogWizardStatusMessage[])messages.ToArray(typeof(CogWizardStatusMessage));
            }
            // The messages were appended above, so passing null here only merges the other
            // object's overall status without adding a blank entry.
            AddStatus(newStatus._overall, null);
        }

        /// <summary>
        /// toString method override
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string s = "";
            foreach(CogWizardStatusMessage message in _messages)
            {
                // Each message ends with a newline, so a status with no messages gives an empty
                // string.
                s = s + message.ToString() + System.Environment.NewLine;
            }
            return s;
        }

    }

    #endregion Status queries
}
