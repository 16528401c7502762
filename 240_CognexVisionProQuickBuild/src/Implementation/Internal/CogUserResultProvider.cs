/*
 * Extender component that gives each TextBox two designer properties: a job name and a result
 * name, stored together as an immutable pair in a table keyed by the TextBox. Assigning JobManager
 * moves the UserResultAvailable subscription to the new manager, and Dispose clears it again. When
 * a user result arrives, the handler reads its job name from the "JobName" subrecord. For each
 * subrecord it then writes the content text into every TextBox whose pair matches that job and the
 * subrecord key. Writes are posted to the TextBox's own thread when the event comes from another
 * thread.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro.QuickBuild;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    [ProvideProperty("UserResultJobName", typeof(TextBox))]
    [ProvideProperty("UserResultResultName", typeof(TextBox))]
    public class CogUserResultProvider : Component, IExtenderProvider
    {
        /// <summary>
        /// Assigned only through the JobManager setter, so the event subscription always follows
        /// whichever manager is current.
        /// </summary>
        private CogJobManager _jobManager;
        private Hashtable _userResults; // This maps from the UI control to the desired user result
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// C# runs the chained constructor before this body, so a null container is rejected only
        /// after the instance is fully built; with a null container nothing was added to any
        /// container first.
        /// </summary>
        public CogUserResultProvider(System.ComponentModel.IContainer container) : this(container, null)
        {
            if (container == null) throw new ArgumentNullException("container");
        }
 
        public CogUserResultProvider() : this(null, null)
        {
        }

        /// <summary>
        /// The table is created before JobManager is assigned, so the handler never runs against a
        /// null table once the subscription exists.
        /// </summary>
        public CogUserResultProvider(System.ComponentModel.IContainer container, CogJobManager jobManager) : base()
        {
            if (container != null)
            {
                container.Add(this) ;
            }
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            _userResults = new Hashtable();
            JobManager = jobManager;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
                // Going through the setter detaches the UserResultAvailable handler, so the job
                // manager's event no longer references this component.
                JobManager = null;
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        public CogJobManager JobManager
        {
            get {return _jobManager;}
            set
            {
                // Disconnect the existing Job Manager User Result available event
                if (_jobManager != null)
                {
                    // A fresh delegate over the same target and method compares equal to the one
                    // added, so this removes the earlier subscription.
                    _jobManager.UserResultAvailable -= new CogJobManager.CogUserResultAvailableEventHandler(_jobManager_UserResultAvailable);
                }
                _jobManager = value;
                // Conect the new Job Manager User Result available event
                if (_jobManager != null)
                {
                    _jobManager.UserResultAvailable += new CogJobManager.CogUserResultAvailableEventHandler(_jobManager_UserResultAvailable);
                }
            }
        }


        /// <summary>
        /// Hashtable returns null for a missing key, so an unmapped TextBox reads back as an empty
        /// job name.
        /// </summary>
        public string GetUserResultJobName(TextBox tb)
        {
            UserResultKeyPair keyPair = (UserResultKeyPair)_userResults[tb] ;
            if (keyPair == null)
            {
                return String.Empty ;
            }
            else
            {
                return keyPair.JobName;
            }
        }

        /// <summary>
        /// The result name already stored is kept, e.g. a TextBox mapped to ("A","Count") becomes
        /// ("B","Count") after setting job name "B".
        /// </summary>
        public void SetUserResultJobName(TextBox tb, string jobName)
        {
            string resultName = ""; // Assume result name is currently empty
            if (_userResults.Contains(tb))
            {
                resultName = ((UserResultKeyPair)_userResults[tb]).ResultName; // Update result name if it already exists
            }
            SetUserResult(tb, jobName, resultName);
        }

        public string GetUserResultResultName(TextBox tb)
        {
            UserResultKeyPair keyPair = (UserResultKeyPair)_userResults[tb] ;
            if (keyPair == null)
            {
                return String.Empty ;
            }
            else
            {
                return keyPair.ResultName;
            }
        }

        /// <summary>
        /// Mirrors SetUserResultJobName: the stored job name is kept and only the result name is
        /// replaced.
        /// </summary>
        public void SetUserResultResultName(TextBox tb, string resultName)
        {
            string jobName = ""; // Assume job name is currently empty
            if (_userResults.Contains(tb))
            {
                jobName = ((UserResultKeyPair)_userResults[tb]).JobName; // Update job name if it already exists
            }
            SetUserResult(tb, jobName, resultName);
        }

        /// <summary>
        /// Matches each arriving subrecord against every mapped TextBox, so the work grows with
        /// subrecords times mappings.
        /// </summary>
        private void _jobManager_UserResultAvailable(object sender, Cognex.VisionPro.QuickBuild.CogJobManagerActionEventArgs e)
        {
            // Obtain the user result
            ICogRecord userResultRecord = this._jobManager.UserResult(0, true);

            // First extract the job name
            string jobName = GetJobNameFromUserResultRecord(userResultRecord);

            // One enumerator is shared by all subrecords and rewound with Reset before each pass
            // over the table.
            IDictionaryEnumerator resultIterator = _userResults.GetEnumerator();
            // Iterate through all the results in the user result
            foreach (ICogRecord rec in userResultRecord.SubRecords)
            {
                // Every subrecord is compared by its key, including the one keyed "JobName" that
                // supplied the job name.
                string resultName = rec.RecordKey;
                string resultString = null;

                resultIterator.Reset();
                while (resultIterator.MoveNext())
                {
                    UserResultKeyPair pair = (UserResultKeyPair)resultIterator.Value;
                    if ((pair.JobName == jobName) && (pair.ResultName == resultName))
                    {
                        // The content is turned into a string at most once per subrecord and
                        // shared by every matching TextBox; subrecords with no match are never
                        // converted.
                        if (resultString == null)
                        {
                            resultString = rec.Content.ToString();
                        }
                        if (resultIterator.Key is TextBox)
                        {
                            TextBox tb = (TextBox)resultIterator.Key;
                            SetTextBoxTextFromGuiThread(tb, resultString);
                        }
                    }
                }
            }
        }

        #region Toolblock Result Data extension

        /// <summary>
        /// The designer offers the two extender properties only on TextBox controls.
        /// </summary>
        public bool CanExtend(object extendee)
        {
            return extendee is TextBox;
        }

        #endregion

        /// <summary>
        /// BeginInvoke re-enters this method on the control's thread, where InvokeRequired is false
        /// and the else branch sets the text. It does not wait, so the event handler can return
        /// before the text changes.
        /// </summary>
        private void SetTextBoxTextFromGuiThread(TextBox tb, string value)
        {
            if (tb.InvokeRequired)
            {
                tb.BeginInvoke(new SetTextBoxTextFromGuiThreadDelegate(SetTextBoxTextFromGuiThread), new object[]{tb, value});
            }
            else
            {
                tb.Text = value;
            }
        }
        private delegate void SetTextBoxTextFromGuiThreadDelegate(TextBox tb, string value);

        /// <summary>
        /// Null names are treated as empty. When both are empty the mapping is removed, so getters
        /// return empty and the TextBox is no longer updated; otherwise a new pair replaces any old
        /// one.
        /// </summary>
        private void SetUserResult(TextBox tb, string jobName, string resultName)
        {
            if (jobName == null) jobName = String.Empty;
            if (resultName == null) resultName = String.Empty;
            if ((jobName.Length == 0) && (resultName.Length == 0))
            {
                if (_userResults.Contains(tb))
                {
                    _userResults.Remove(tb);
                }
            }
            else
            {
                _userResults[tb] = new UserResultKeyPair(jobName, resultName);
            }
        }

        /// <summary>
        /// Expects a subrecord keyed "JobName" whose content is a string; any other content type
        /// makes the cast throw InvalidCastException.
        /// </summary>
        private static string GetJobNameFromUserResultRecord(ICogRecord record)
        {
            ICogRecord r = record.SubRecords["JobName"];
            return (string)r.Content;
        }

        /// <summary>
        /// Immutable, so the setters always store a new pair rather than changing one that the
        /// event handler may be reading.
        /// </summary>
        private class UserResultKeyPair
        {
            private readonly string _jobName;
            private readonly string _resultName;

            public UserResultKeyPair(string jobName, string resultName)
            {
                this._jobName = jobName;
                this._resultName = resultName;
            }

            public string JobName
            {
                get {return _jobName;}
            }

            public string ResultName
            {
                get {return _resultName;}
            }
        }
    }
}
