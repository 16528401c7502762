/*
 * Stores the per-image record of a validation run: a tree of setup task folders and assertion
 * result folders that mirrors the configured setup actions and assertions by name. Each instance
 * owns a WinForms TreeNode whose Tag points back to it. The property setters keep that node
 * attached to the parent folder's node and to the child folders' nodes. The overall Pass state
 * comes from ExpectedResults, and its PassChanged event refreshes the node icon. Execute does not
 * change this object: it builds a new ImageResults for the same file, runs the setup tasks, loads
 * the image on the device and then runs the assertions into it.
 */
using System;
using System.Xml.Serialization;

namespace Cognex.InSight.Validation
{
    /// <summary>
    /// Results for one image.  Contains the setup tasks and expected results to run.
    /// </summary>
    public class ImageResults : IValidationNode
    {
        /// <summary>
        /// Indices into the tree view's image list used for the node icon.
        /// </summary>
        private const int NoResultIconIndex = 0;
        private const int PassIconIndex = 1;
        private const int FailIconIndex = 2;

        private string mFileName;
        private ImageFolder mParent;
        private SetupTaskFolder mSetupTask;
        private AssertionResultFolder mExpectedResults;

        private bool mEnabled = true;
        private System.Windows.Forms.TreeNode mNode = new System.Windows.Forms.TreeNode();

        public ImageResults()
        {
            // The Tag back reference is what GetImageResults reads. Assigning Enabled through the
            // property also sets the node's checkbox, which the field initializer alone does not
            // do.
            Node.Tag = this;
            Enabled = true;
        }

        void UpdateIconIndex()
        {
            // Pass is true when there are no expected results, so such an image shows the pass
            // icon.
            Node.ImageIndex = Pass ? PassIconIndex : FailIconIndex;
            // The selected icon is set to match so selecting the node does not change its icon.
            Node.SelectedImageIndex = Node.ImageIndex;
        }


        internal ImageResults(string fileName) : this()
        {
            FileName = fileName;
        }


        /// <summary>
        /// Chaining to this(fileName) first sets the node text. Only the names of the configured
        /// setups and tests are copied here, giving an unrun tree with the same nesting.
        /// </summary>
        internal ImageResults(string fileName, Cognex.InSight.Validation.SetupActions.SetupActionFolder setups, Cognex.InSight.Validation.Assertions.AssertionFolder tests) : this(fileName)
        {
            SetupTaskFolder tasks = new SetupTaskFolder(setups.Name);
            CreateTasks(tasks, setups);
            SetupTask = tasks;

            AssertionResultFolder results = new AssertionResultFolder(tests.Name);
            CreateResults(results, tests);
            ExpectedResults = results;
        }


        /// <summary>
        /// Recurses through the setup actions. A nested SetupActionFolder becomes a SetupTaskFolder
        /// that is added and then filled, and any other action becomes a SetupTask with the same
        /// name, so the depth and order match the source.
        /// </summary>
        private void CreateTasks(SetupTaskFolder tasks, Cognex.InSight.Validation.SetupActions.SetupActionFolder setups)
        {
            foreach (Cognex.InSight.Validation.SetupActions.SetupAction action in setups.SetupActions)
            {
                Cognex.InSight.Validation.SetupActions.SetupActionFolder folder = action as Cognex.InSight.Validation.SetupActions.SetupActionFolder;
                if (folder != null)
                {
                    SetupTaskFolder newFolder = new SetupTaskFolder(folder.Name);
                    tasks.Tasks.Add(newFolder);
                    this.CreateTasks(newFolder, folder);
                }
                else
                {
                    SetupTask task = new SetupTask(action.Name);
                    tasks.Tasks.Add(task);
                }
            }

        }

        /// <summary>
        /// Same recursion as CreateTasks, but for assertions: nested AssertionFolders become
        /// AssertionResultFolders and leaf assertions become AssertionResults.
        /// </summary>
        private void CreateResults(AssertionResultFolder results, Cognex.InSight.Validation.Assertions.AssertionFolder folder)
        {
            foreach (Cognex.InSight.Validation.Assertions.Assertion assertion in folder.Assertions)
            {
                Cognex.InSight.Validation.Assertions.AssertionFolder f2 = assertion as Cognex.InSight.Validation.Assertions.AssertionFolder;
                if (f2 != null)
                {
                    AssertionResultFolder newFolder = new AssertionResultFolder(f2.Name);
                    results.Results.Add(newFolder);
                    this.CreateResults(newFolder, f2);
                }
                else
                {
                    AssertionResult result = new AssertionResult(assertion.Name);
                    results.Results.Add(result);
                }
            }

        }


        public static ImageResults GetImageResults(System.Windows.Forms.TreeNode node)
        {
            ImageResults ret = null;
            if (node != null)
            {
                // Returns null when the node is null or its Tag is not an ImageResults.
                ret = node.Tag as ImageResults;
            }

            return ret;
        }


        #region IValidationNode Members

        public string FileName
        {
            get { return mFileName; }
            set 
            { 
                mFileName = value;
                // The node label shows only the file name, for example "C:\imgs\a.bmp" is shown as
                // "a.bmp".
                mNode.Text = this.SimpleName;
            }
        }

        public string SimpleName
        {
            get
            {
                string ret = System.IO.Path.GetFileName(this.FileName);
                return ret;
            }
        }

        public bool Enabled
        {
            get { return mEnabled; }
            set
            {
                mEnabled = value;
                mNode.Checked = mEnabled;
            }
        }

        /// <summary>
        /// Excluded from XML serialization, so a loaded object gets no parent from XML.
        /// </summary>
        [XmlIgnore]
        public ImageFolder Parent
        {
            get { return mParent; }
            set 
            {
                if (mParent != null)
                {
                    // The node is detached from the old parent first, because a WinForms TreeNode
                    // cannot sit in two node collections at once.
                    mParent.Node.Nodes.Remove(this.Node);
                }

                mParent = value;

                if (mParent != null)
                {
                    mParent.Node.Nodes.Add(this.Node);
                }
            }
        }



        public SetupTaskFolder SetupTask
        {
            get { return this.mSetupTask; }
            set
            {
                if (mSetupTask != null)
                {
                    Node.Nodes.Remove(mSetupTask.Node);
                }

                mSetupTask = value;

                if (mSetupTask != null)
                {
                    Node.Nodes.Add(mSetupTask.Node);
                }
            }
        }



        public AssertionResultFolder ExpectedResults
        {
            get { return mExpectedResults; }
            set 
            {
                if (mExpectedResults != null)
                {
                    Node.Nodes.Remove(mExpectedResults.Node);
                    // Unsubscribing stops the replaced folder from updating this node's icon.
                    mExpectedResults.PassChanged -= new EventHandler(mExpectedResults_PassChanged);
                }

                mExpectedResults = value;
                // The icon is recomputed from the new value before subscribing, so it is right
                // even if no PassChanged event follows.
                UpdateIconIndex();
                if (mExpectedResults != null)
                {
                    Node.Nodes.Add(mExpectedResults.Node);
                    mExpectedResults.PassChanged += new EventHandler(mExpectedResults_PassChanged);
                }
            }
        }

        void mExpectedResults_PassChanged(object sender, EventArgs e)
        {
            UpdateIconIndex();
        }

        #endregion

        public System.Windows.Forms.TreeNode Node
        {
            get { return mNode; }
        }

        public bool Pass
        {
            get
            {
                bool ret = true;
                if (ExpectedResults != null)
                {
                    ret = ExpectedResults.Pass;
                }

                return ret;
            }
        }

        /// <summary>
        /// SetupTask and ExpectedResults are dereferenced without a null check, so both must be set
        /// before calling.
        /// </summary>
        public ImageResults Execute(SolmetorInSight insight, Cognex.InSight.Validation.SetupActions.SetupActionFolder actions, Cognex.InSight.Validation.Assertions.AssertionFolder assertions)
        {
            ImageResults newResults = new ImageResults(this.FileName);
            // When setup is disabled, newResults keeps a null SetupTask.
            if (this.SetupTask.Enabled)
            {
                SetupTaskFolder setupTask = this.SetupTask.Execute(insight, actions) as SetupTaskFolder;
                newResults.SetupTask = setupTask;
            }

            // The status and new-result requests are sent around SendLoadBuf, which loads this
            // image file on the device. They are repeated twice more, with DoEvents pumping the UI
            // message loop between rounds, before any assertion reads values.
            insight.GetInternalIsp().SendGetProcStatus(true);
            insight.GetInternalIsp().MakeNewResult(true);
            insight.GetInternalIsp().SendLoadBuf(this.FileName);

            System.Windows.Forms.Application.DoEvents();
            insight.GetInternalIsp().SendGetProcStatus(true);
            insight.GetInternalIsp().MakeNewResult(true);
            
            System.Windows.Forms.Application.DoEvents();
            insight.GetInternalIsp().SendGetProcStatus(true);
            insight.GetInternalIsp().MakeNewResult(true);

            // When assertions are disabled, newResults has no ExpectedResults, so its Pass reports
            // true.
            if (this.ExpectedResults.Enabled)
            {
                // The as cast yields null if Execute returns some other node type.
                AssertionResultFolder expectedResult = this.ExpectedResults.Execute(insight, assertions) as AssertionResultFolder;
                newResults.ExpectedResults = expectedResult;
            }

            return newResults;
        }
    }
}
