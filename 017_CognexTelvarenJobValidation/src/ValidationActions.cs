/*
 * Builds the tree of validation steps that a job validation runs: leaf steps point at a referenced
 * test action by path, and folders group them and roll up their children's statuses. A leaf stores
 * its reference as RefPath so it can be saved as XML, and Resolve must run after loading to look
 * up the live RefAction again from that path through TelvarenValidationInfo. Execute on a leaf
 * runs the referenced test and compares its observed result with ExpectedResult. GetResults walks
 * a folder depth-first and flattens the tree into indented TelvarenValidationResult rows. A
 * folder's Add, Insert and Remove set and clear the ParentFolder links.
 */
namespace Cognex.Telvaren.JobValidation
{
    using System.Collections.Generic;

    using Cognex.Telvaren.Services;
    using Cognex.Telvaren.JobValidation.Utilities;

    /// <summary>
    /// Common part of every tree node: its name, optional browse name, custom flag and link to the
    /// containing folder, from which the backslash path is built.
    /// </summary>
    public abstract class TelvarenValidationActionBase
    {
        private string _name;
        private string _browseName;
        private bool _Custom;
        private TelvarenValidationActionFolder _parentFolder;

        /// <summary>
        /// Gets the current status of the action.
        /// </summary>
        /// <value>
        /// The <see cref="TelvarenValidationStatus"/> 
        /// object that represents the current status.
        /// </value>
        public abstract TelvarenValidationStatus Status
        {
            get;
        }

        /// <summary>
        /// Gets the expected result.
        /// </summary>
        /// <param name="valService">
        /// The current instance of the Cognex Validation Service.
        /// </param>
        /// <returns>
        /// A string object that contains the expected result text.
        /// </returns>
        public abstract string GetExpectedText(ITelvarenVisionValidationService valService);

        public abstract TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userInfo);

        public abstract void Resolve(TelvarenValidationInfo info);

        public abstract void ClearResults();

        public TelvarenValidationActionBase()
        {
        }

        public TelvarenValidationActionBase(string name)
        {
            Name = name;
        }

        public TelvarenValidationActionBase(string name, string browseName)
            : this(name)
        {
            BrowseName = browseName;
        }
        
        /// <summary>
        /// Gets or sets the name of the validation action.
        /// </summary>
        /// <value>
        /// A string that contains the name of the
        /// validation action.
        /// </value>
        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        [System.Xml.Serialization.XmlAttribute]
        public string BrowseName
        {
            get
            {
                // Never returns null: an unset browse name reads as empty, which also matches the
                // DefaultValue, so XML serialization leaves it out.
                return _browseName == null ? string.Empty : _browseName;
            }

            set
            {
                _browseName = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Custom
        {
            get
            {
                return _Custom;
            }

            set
            {
                _Custom = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string Path
        {
            // Starts from this node's Name and prefixes the Name of each ancestor folder up to and
            // including the root: action A in folder F under root R gets R\F\A.
            get { return GetPath(Name); }
        }

        /// <summary>
        /// Each call prefixes the parent's name and hands the longer path on to the parent, so the
        /// recursion ends at the folder that has no parent.
        /// </summary>
        private string GetPath(string path)
        {
            if (ParentFolder != null)
            {
                path = string.Format("{0}\\{1}", ParentFolder.Name, path);

                path = ParentFolder.GetPath(path);
            }

            return path;
        }

        /// <summary>
        /// Matches only this node, by exact ordinal equality of the whole path; the folder override
        /// also searches the children.
        /// </summary>
        public virtual TelvarenValidationActionBase FindByPath(string path)
        {
            TelvarenValidationActionBase ret = null;

            if (Path.Equals(path))
            {
                ret = this;
            }

            return ret;
        }

        /// <summary>
        /// Excluded from XML, so after deserialization the link is restored only when the folder's
        /// Actions setter re-adds each child through Add.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public TelvarenValidationActionFolder ParentFolder
        {
            get
            {
                return _parentFolder;
            }

            set
            {
                _parentFolder = value;
            }
        }
    }

    /// <summary>
    /// Leaf step that runs one referenced test action and passes when that action's result equals
    /// ExpectedResult.
    /// </summary>
    public class TelvarenValidationAction : TelvarenValidationActionBase
    {
        private ITelvarenReferencedAction _refAction;
        private string _refPath;
        /// <summary>
        /// Defaults to Pass, so unless told otherwise a step expects its referenced test to pass.
        /// </summary>
        private TelvarenValidationStatus _expectedResult = TelvarenValidationStatus.Pass;
        private object _testValue;
        private object _displayableTestValue;

        /// <summary>
        /// Status and ObservedResult stay Unknown until Execute, FillFromReport or ClearResults
        /// sets them.
        /// </summary>
        private TelvarenValidationStatus _status = TelvarenValidationStatus.Unknown;
        private TelvarenValidationStatus _observedResult = TelvarenValidationStatus.Unknown;

        public TelvarenValidationAction()
            : base()
        {
        }

        /// <summary>
        /// Takes no name directly; the RefAction setter names the step from the last segment of the
        /// referenced action's path.
        /// </summary>
        public TelvarenValidationAction(ITelvarenReferencedAction refAction)
        {
            RefAction = refAction;
        }

        public TelvarenValidationAction(string name, string browseName, ITelvarenReferencedAction refAction)
            : base(name, browseName)
        {
            RefAction = refAction;
        }
        #region Property Accessors

        /// <summary>
        /// Gets or sets the expected result.
        /// </summary>
        /// <value>
        /// A <see cref="TelvarenValidationStatus"/> object that contains the expected result.
        /// </value>
        public TelvarenValidationStatus ExpectedResult
        {
            get
            {
                return _expectedResult;
            }

            set
            {
                _expectedResult = value;
            }
        }

        public string RefPath
        {
            get
            {
                return _refPath;
            }

            // Setting the path also renames the step to its last backslash segment, so
            // Limits\Width gives Width and a path without a backslash becomes the whole name.
            // Split always yields at least one element, and a null path leaves Name unchanged.
            set
            {
                _refPath = value;
                if (_refPath != null)
                {
                    string[] pathSegs = _refPath.Split('\\');
                    if (pathSegs.Length > 0)
                    {
                        this.Name = pathSegs[pathSegs.Length - 1];
                    }
                }
            }
        }

        public override TelvarenValidationStatus Status
        {
            get
            {
                return _status;
            }
        }

        public TelvarenValidationStatus ObservedResult
        {
            get
            {
                return _observedResult;
            }
        }

        public object TestValue
        {
            get
            {
                return _testValue;
            }
        }

        public object DisplayableTestValue
        {
            get
            {
                return _displayableTestValue;
            }
        }

        /// <summary>
        /// Kept out of XML; only RefPath is saved, and Resolve restores the reference. Assigning a
        /// non-null action copies its Path into RefPath, which renames the step, while assigning
        /// null leaves RefPath and Name alone.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ITelvarenReferencedAction RefAction
        {
            get
            {
                return _refAction;
            }

            internal set
            {
                _refAction = value;
                if (_refAction != null)
                {
                    RefPath = _refAction.Path;
                }
            }
        }

        #endregion
        #region functions:

        /// <summary>
        /// Gets the user-friendly description of the current expected result.
        /// </summary>
        /// <param name="valService">
        /// The current instance of the Cognex Validation Service.
        /// </param>
        /// <returns>
        /// A string object that contains the expected result.
        /// </returns>
        public override string GetExpectedText(ITelvarenVisionValidationService valService)
        {
            // Without a resolved reference, the step's own Name is used as the text.
            if (RefAction != null)
            {
                return RefAction.GetTextFor(ExpectedResult, valService);
            }
            else
            {
                return Name;
            }
        }

        public override void ClearResults()
        {
            _status = TelvarenValidationStatus.Unknown;
            _observedResult = TelvarenValidationStatus.Unknown;
            _testValue = null;
            _displayableTestValue = null;
        }

        public override TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userInfo)
        {
            // Status starts as CannotEvaluate and stays there when there is no reference; in that
            // case ObservedResult also keeps its earlier value.
            _status = TelvarenValidationStatus.CannotEvaluate;

            if (_refAction != null)
            {
                _observedResult = _refAction.Execute(valService, userInfo);

                // Test values are captured only from tag-based referenced actions; any other
                // action gives null for both.
                _testValue = (_refAction is ITelvarenReferencedTagAction) ? (_refAction as ITelvarenReferencedTagAction).TestValue : null;
                _displayableTestValue = (_refAction is ITelvarenReferencedTagAction) ? (_refAction as ITelvarenReferencedTagAction).GetDisplayableTestValue(valService) : null;

                // Compares outcomes, not pass or fail, so expecting Fail and observing Fail makes
                // the step Pass. An observed CannotEvaluate that differs from the expected result
                // leaves the step at CannotEvaluate rather than Fail.
                if (_observedResult == ExpectedResult)
                {
                    _status = TelvarenValidationStatus.Pass;
                }
                else if (_observedResult != TelvarenValidationStatus.CannotEvaluate)
                {
                    _status = TelvarenValidationStatus.Fail;
                }
            }

            return _status;
        }

        public override void Resolve(TelvarenValidationInfo info)
        {
            // If FindAction returns null, the reference is cleared but RefPath and Name are kept.
            RefAction = info.FindAction(RefPath);
        }

        /// <summary>
        /// Takes the results a validation report kept for this action.
        /// </summary>
        internal void FillFromReport(TelvarenValidationReportResult result)
        {
            _status = result.Status;
            _observedResult = result.ObservedResult;
            _testValue = result.TestValue;
            _displayableTestValue = result.TestValue;
        }
            
        #endregion
    }

    /// <summary>
    /// Folder node whose status is derived from its children rather than stored, except while it
    /// has none.
    /// </summary>
    public class TelvarenValidationActionFolder : TelvarenValidationActionBase
    {
        private List<TelvarenValidationActionBase> _actions = new List<TelvarenValidationActionBase>();
        /// <summary>
        /// Used only while the folder is empty: it is Unknown until Execute sets Pass, and
        /// ClearResults resets it to Unknown.
        /// </summary>
        private TelvarenValidationStatus _emptyFolderStatus = TelvarenValidationStatus.Unknown;

        public TelvarenValidationActionFolder() : base() { }

        public TelvarenValidationActionFolder(string name) : base(name) { }

        public TelvarenValidationActionFolder(string name, string browseName) : base(name, browseName) { }

        #region Property Accessors

        public int Count
        {
            get
            {
                return _actions.Count;
            }
        }

        /// <summary>
        /// Counts the leaf steps in this folder and all subfolders whose resolved RefAction has an
        /// ActionType sharing a flag with actionTypes; unresolved steps and folders themselves are
        /// not counted.
        /// </summary>
        public int CountActions(TelvarenValidationActionType actionTypes)
        {
            int count = 0;

            foreach (TelvarenValidationActionBase action in _actions)
            {
                if (action is TelvarenValidationActionFolder)
                {
                    count += (action as TelvarenValidationActionFolder).CountActions(actionTypes);
                }
                else if (action is TelvarenValidationAction)
                {
                    ITelvarenReferencedAction refAction = (action as TelvarenValidationAction).RefAction;
                    if ((refAction != null) && ((refAction.ActionType & actionTypes) != 0))
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        public TelvarenValidationActionBase[] Actions
        {
            get
            {
                return _actions.ToArray();
            }

            set
            {
                // Detaches the current children and adds each given one through Add, which skips
                // duplicates and sets ParentFolder; this is how parent links come back after XML
                // loading.
                Clear();

                if (value != null)
                {
                    foreach (TelvarenValidationActionBase vAction in value)
                    {
                        Add(vAction);
                    }
                }
            }
        }

        public override TelvarenValidationStatus Status
        {
            get
            {
                // If we have no children we will be reported as with whatever
                // the state of out EmptyFolderStatus is.
                if (_actions.Count == 0)
                {
                    return _emptyFolderStatus;
                }

                // Starts from Unknown and folds in each child's Status, in list order, through
                // TelvarenValidationStatusUtilities.Downgrade; a subfolder contributes its own
                // recursively derived status.
                TelvarenValidationStatus ret = TelvarenValidationStatus.Unknown;

                foreach (TelvarenValidationActionBase telvarenVA in _actions)
                {
                    ret = TelvarenValidationStatusUtilities.Downgrade(ret, telvarenVA.Status);
                }

                return ret;
            }
        }

        /// <summary>
        /// Backslash path of this folder without the root's name: the root gives an empty string, F
        /// under root R gives F, and G under F under R gives F\G, whereas Path gives R\F\G.
        /// </summary>
        protected string FolderPath
        {
            get
            {
                string folderPath = this.ParentFolder == null ? string.Empty : this.Name;

                TelvarenValidationActionFolder currentFolder = this;
                while ((currentFolder.ParentFolder != null) && (currentFolder.ParentFolder.ParentFolder != null))
                {
                    folderPath = currentFolder.ParentFolder.Name + "\\" + folderPath;
                    currentFolder = currentFolder.ParentFolder;
                }

                return folderPath;
            }
        }

        #endregion

        #region functions:

        /// <summary>
        /// Searches direct children only, using exact, case-sensitive comparison, and returns null
        /// when none matches.
        /// </summary>
        public TelvarenValidationActionBase FindByBrowseName(string name)
        {
            TelvarenValidationActionBase ret = null;

            foreach (TelvarenValidationActionBase action in _actions)
            {
                if (action.BrowseName.Equals(name))
                {
                    ret = action;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Tries this folder's own path, then each child depth-first in list order, and returns the
        /// first match.
        /// </summary>
        public override TelvarenValidationActionBase FindByPath(string path)
        {
            TelvarenValidationActionBase ret = base.FindByPath(path);

            if (ret == null)
            {
                foreach (TelvarenValidationActionBase action in _actions)
                {
                    ret = action.FindByPath(path);
                    if (ret != null)
                    {
                        break;
                    }
                }
            }

            return ret;
        }

        internal static string GetTestsFolderName(string variant)
        {
            return string.Format(Cognex.Telvaren.JobValidation.Properties.String._0Tests, variant);
        }

        /// <summary>
        /// Each Name variant comes from a localized resource, while the browse names use fixed
        /// English text, so browse names stay the same across languages.
        /// </summary>
        internal static string GetTestsFolderBrowseName(string variant)
        {
            return string.Format("{0} Tests", variant);
        }

        internal static string GetSetupFolderName(string variant)
        {
            return string.Format(Cognex.Telvaren.JobValidation.Properties.String.SetupActions, variant);
        }

        internal static string GetSetupFolderBrowseName(string variant)
        {
            return string.Format("{0} Setup", variant);
        }

        internal static string GetLimitTestsFolderName(string variant)
        {
            return string.Format(Cognex.Telvaren.JobValidation.Properties.String.LimitTests, variant);
        }

        internal static string GetLimitTestsFolderBrowseName(string variant)
        {
            return string.Format("{0} Limits", variant);
        }

        internal static string GetImageTestsFolderName(string variant)
        {
            return string.Format(Cognex.Telvaren.JobValidation.Properties.String.Images, variant);
        }

        internal static string GetImageTestsFolderBrowseName(string variant)
        {
            return string.Format("{0} Images", variant);
        }

        /// <summary>
        /// Skips an action already in this folder; it does not remove the action from another
        /// folder it is in, and only repoints its ParentFolder.
        /// </summary>
        public void Add(TelvarenValidationActionBase action)
        {
            if (!_actions.Contains(action))
            {
                _actions.Add(action);
                action.ParentFolder = this;
            }
        }

        /// <summary>
        /// Follows the same rules as Add but inserts at the given position; an index beyond Count
        /// throws from the list.
        /// </summary>
        public void Insert(int index, TelvarenValidationActionBase action)
        {
            if (!_actions.Contains(action))
            {
                _actions.Insert(index, action);
                action.ParentFolder = this;
            }
        }

        public int IndexOf(TelvarenValidationActionBase action)
        {
            return _actions.IndexOf(action);
        }

        public bool Remove(TelvarenValidationActionBase action)
        {
            bool ret = false;

            // Removes and detaches only a direct child; for anything else it returns false.
            if (_actions.Contains(action))
            {
                ret = _actions.Remove(action);
                action.ParentFolder = null;
            }

            return ret;
        }

        public void RemoveAt(int index)
        {
            TelvarenValidationActionBase action = _actions[index];
            if (action != null)
            {
                Remove(action);
            }
        }

        public void Clear()
        {
            // Removes from a copy, because Remove changes _actions and enumerating the live list
            // while it changes would throw.
            List<TelvarenValidationActionBase> actions = new List<TelvarenValidationActionBase>();

            actions.AddRange(_actions.ToArray());

            foreach (TelvarenValidationActionBase action in actions)
            {
                Remove(action);
            }
        }

        public TelvarenValidationActionBase this[int index]
        {
            get
            {
                return _actions[index];
            }
        }

        public override void ClearResults()
        {
            // Resets this folder's empty-folder status, then the results of every descendant.
            _emptyFolderStatus = TelvarenValidationStatus.Unknown;

            foreach (TelvarenValidationActionBase action in _actions)
            {
                action.ClearResults();
            }
        }

        public override string GetExpectedText(ITelvarenVisionValidationService valService)
        {
            // Prefers BrowseName and falls back to Name when it is empty, which the base getter
            // also reports for null.
            if (!string.IsNullOrEmpty(this.BrowseName))
            {
                return this.BrowseName;
            }
            else
            {
                return this.Name;
            }
        }

        public override TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userInfo)
        {
            // Does not run the children; it only marks an empty folder as passed, while a folder
            // with children keeps reporting their combined Status.
            _emptyFolderStatus = TelvarenValidationStatus.Pass;

            return _emptyFolderStatus;
        }

        public override void Resolve(TelvarenValidationInfo info)
        {
            foreach (TelvarenValidationActionBase action in _actions)
            {
                action.Resolve(info);
            }
        }

        /// <summary>
        /// Appends to results, without clearing it, one row per descendant in depth-first
        /// pre-order. A leaf row reads indent, " - " and the expected text. A subfolder row carries
        /// the subfolder's name, Pass as expected result and its Status as both status and observed
        /// result, and its children follow one level deeper. The folder GetResults is called on
        /// gets no row of its own.
        /// </summary>
        public void GetResults(List<TelvarenValidationResult> results, ITelvarenVisionValidationService valService)
        {            
            string indent = string.Empty;

            TelvarenValidationActionFolder rootParent;
            TelvarenValidationActionFolder parentFolder;
            
            // Adds two spaces per ancestor: called on a folder directly under the root, the indent
            // is two spaces, and its subfolders' children get four.
            for (rootParent = this; rootParent.ParentFolder != null; rootParent = rootParent.ParentFolder)
            {
                indent += "  ";
            }

            foreach (TelvarenValidationActionBase action in _actions)
            {
                if (action is TelvarenValidationAction)
                {
                    TelvarenValidationAction cAction = action as TelvarenValidationAction;
                    results.Add(new TelvarenValidationResult(indent + " - " + cAction.GetExpectedText(valService), cAction.Status, cAction.ExpectedResult, cAction.ObservedResult, cAction.TestValue, cAction.DisplayableTestValue, action, cAction.RefAction));
                }
                else if (action is TelvarenValidationActionFolder)
                {
                    parentFolder = action as TelvarenValidationActionFolder;
                    results.Add(new TelvarenValidationResult(indent + parentFolder.Name, parentFolder.Status, TelvarenValidationStatus.Pass, parentFolder.Status, null, null, action, null));
                    (action as TelvarenValidationActionFolder).GetResults(results, valService);
                }
            }
        }

        #endregion
    }

}
