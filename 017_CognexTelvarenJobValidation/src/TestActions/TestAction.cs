using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>
    /// This class is the base class for validation tests.  It is an abstract
    /// base class that provides just the framework for validation tests
    /// without specifying the details of how any test is performed.
    /// </summary>
    public abstract class TestAction : ITelvarenValidationName, ITelvarenReferencedAction
    {
        /// <summary>
        /// The validation test name.
        /// </summary>
        private string _name;

        /// <summary>
        /// Test parent.
        /// </summary>
        private TestActionFolder _parent;

        /// <summary>
        /// The usage for this test.
        /// </summary>
        private TestUsage _testsFor = new TestUsage();

        /// <summary>
        /// Comment field.
        /// </summary>
        private string _comment;

        /// <summary>
        /// Full path name to test action.
        /// </summary>
        private string _browseName;

        /// <summary>
        /// Pointer to the event delegate.
        /// </summary>
        private EventHandler _changed;

        /// <summary>
        /// The name of the test.
        /// </summary>
        public abstract string TestName { get; }

        /// <summary>
        /// The action to perform when this test is executed.
        /// </summary>
        /// <param name="valService">The service to use for I/O.</param>
        /// <param name="userInfo">The credentials of the user.</param>
        public abstract TelvarenValidationStatus Execute(Services.ITelvarenVisionValidationService valService, Services.ITelvarenUserCredentials userInfo);

        /// <summary>
        /// The text that brief summaries of this test display to the user.
        /// </summary>
        /// <param name="valService">The service to use for I/O.</param>
        public abstract string GetActionText(Services.ITelvarenVisionValidationService valService);

        /// <summary>
        /// The text that brief summaries of this test display to the user when
        /// the test fails.
        /// </summary>
        public abstract string GetActionNotText(Services.ITelvarenVisionValidationService valService);

        /// <summary>
        /// Default constructor for the Test class.
        /// </summary>
        public TestAction() : base() { }

        /// <summary>
        /// Creates a test with the specified name.
        /// </summary>
        /// <param name="name">The name of the test.</param>
        public TestAction(string name) : this()
        {
            Name = name;
        }

        /// <summary>
        /// Creates a test with the specified name and browse name.
        /// </summary>
        /// <param name="name">The name of the test.</param>
        /// <param name="browseName">The browse name of the test.</param>
        public TestAction(string name, string browseName) : this(name)
        {
            BrowseName = browseName;
        }

        /// <summary>
        /// Returns a newly created test object based on the information in the
        /// supplied Test.
        /// </summary>
        /// <param name="original">The original test being copied.</param>
        public TestAction(TestAction original)
        {
            Name = original.Name;
            BrowseName = original.BrowseName;
            // TestsFor is shared with the original, not copied. Comment is not copied at all.
            TestsFor = original.TestsFor;
        }

        /// <summary>
        /// Adds or removes delegates that are called when the test changes.
        /// </summary>
        public event EventHandler Changed
        {
            add { _changed += value; }
            remove { _changed -= value; }
        }

        /// <summary>
        /// Gets the name of the result.
        /// </summary>
        [XmlAttribute]
        public virtual string Name
        {
            get { return _name; }

            set 
            {
                // A new name is ignored without notice if the parent already has a child with that
                // name. Before the test has a parent, any name is accepted.
                if (Parent == null || Parent[value] == null)
                {
                    _name = value;
                }
            }
        }

        /// <summary>
        /// The full path of the test action for browsing the action tree 
        /// Must be unique in full tree.
        /// </summary>
        [XmlAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string BrowseName
        {
            get 
            {   
                // Return an empty string when no browse name has been set.
                return (_browseName == null)? string.Empty : _browseName;

            }
            set { _browseName = value; }
        }
    
        /// <summary>
        /// The usage for this test.
        /// </summary>
        /// This determines whether the test is evaluated as a value check or a
        /// defect test.
        [XmlAttribute]
        public TestUsage TestsFor
        {
            get { return _testsFor; }
            set { _testsFor = value; }
        }

        /// <summary>
        /// Gets or sets the parent of this test.
        /// </summary>
        [XmlIgnore]
        public TestActionFolder Parent
        {
            get { return _parent; }
            set
            {
                // The reference check stops Add and Remove from calling back into this setter in
                // an endless loop.
                if (!ReferenceEquals(value, _parent))
                {
                    if (_parent != null)
                    {
                        // Detaches from the old folder before the field changes, so the test is
                        // never listed in two folders.
                        _parent.Remove(this);
                    }
                    _parent = value;
                    if (_parent != null)
                    {
                        // Add is called after _parent is set. When Add sets Parent again, the
                        // reference check makes that call do nothing.
                        _parent.Add(this);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a reference to the test for a specific file path.
        /// </summary>
        /// <param name="path">The path.</param>
        public virtual TestAction FindByPath(string path)
        {
            TestAction setupAction = null;

            // Path is built from Name values. Renaming this test or a folder above it changes the
            // path that matches here.
            if (this.Path.Equals(path))
            {
                setupAction = this;
            }

            return setupAction;
        }

        /// <summary>
        /// Frees up any objects held within the test on load from
        /// a verification file.
        /// </summary>
        public virtual void CleanupAfterLoad() { ; }

        /// <summary>
        /// This method is protected and is used to fire an event when the test
        /// has been changed.
        /// </summary>
        protected void FireChangedEvent()
        {
            if (_changed != null)
            {
                _changed(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Do not change this.  because Name is visible in treeview editing,
        /// and thus could be changed, do not assume this is the unique path.
        /// This must remain the original name.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string GetPath(string path)
        {
            if (Parent != null)
            {
                // Each level puts its parent's name in front with a backslash. For example, "Lens"
                // in folder "Cam" inside "Root" becomes "Root\Cam\Lens".
                path = string.Format("{0}\\{1}", Parent.Name, path);
                path = Parent.GetPath(path);
            }
           
            return path;
        }

        #region ITelvarenValidationReferencedAction Members

        TelvarenValidationActionType ITelvarenReferencedAction.ActionType
        {
            get
            {
                return TelvarenValidationActionType.Test;
            }
        }

        /// <summary>
        /// Gets the full path to the test.
        /// </summary>
        public string Path
        {
            get { return GetPath(this.Name); }
        }

        #endregion

        /// <summary>
        /// The main comment field for this test.
        /// </summary>
        /// This comment appears in verification files in their setup section
        /// above the setup's declaration.
        public string Comment
        { 
            get { return _comment; }
            set { _comment = value; }
        }

        public virtual string GetTextFor( TelvarenValidationStatus status, Cognex.Telvaren.Services.ITelvarenVisionValidationService valService )
        {
            return GetActionText(valService);
        }   
    }
}
