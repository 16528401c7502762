/*
 * Drives a wizard page for defining defects, where each defect is a named test action and each
 * image records whether each defect is expected. The controller reads paths, stored marks and the
 * defect test folder from the validation info, and pushes tree nodes, image navigation state, edit
 * controls and status icons to the view interface. Image paths index a table of per-image tables,
 * which map defect names to booleans. Call BeginEdit before navigating or editing and EndEdit to
 * finish. EndEdit fills in missing marks by running tests, syncs image pass/fail status from the
 * job pass/fail test, then rebuilds the image tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.ImageActions;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.Services;
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;
using Cognex.InSight.Validation.Resources;
using Cognex.InSight.Validation.TestActions;

using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Wizard
{
    using ImageFolder = Cognex.Telvaren.JobValidation.ImageActions.ImageFolder;
    using Validation = Cognex.InSight.Validation.Resources.Validation;

    /// <summary>
    /// Holds the defect list, the current defect, its test and the current image in fields that its
    /// event handlers change together.
    /// </summary>
    public class DefineDefectController
    {
        /// <summary>
        /// Indices into the icon list built by InitTreeIcons; they must keep its order of none,
        /// pass, fail.
        /// </summary>
        private const int UnknownIconIndex = 0;
        private const int GoodIconIndex = 1;
        private const int BadIconIndex = 2;
        private readonly IDefineDefectView mView;

        /// <summary>
        /// Builds the test type list and the tree icons at once. InSight, Display and
        /// ValidationInfo are assigned later, before BeginEdit.
        /// </summary>
        public DefineDefectController(IDefineDefectView view)
        {
            mView = view;
            InitTestActionTypes();
            InitTreeIcons();
        }

        /// <summary>
        /// The order of Add calls fixes the icon indices used by UpdateIcons.
        /// </summary>
        private void InitTreeIcons()
        {
            List<Image> images = new List<Image>();
            images.Add(IconResources.results_LedNone_16);
            images.Add(IconResources.results_LedPass_16);
            images.Add(IconResources.results_LedFail_16);
            mView.SetTreeIcons(images);
        }

        private TelvarenValidationInfo mValidationInfo;

        public TelvarenValidationInfo ValidationInfo
        {
            get { return mValidationInfo; }
            set { mValidationInfo = value; }
        }
        private SolmetorInSight mInSight;
        /// <summary>
        /// Setting the sensor also looks up its validation service, so the service is null whenever
        /// the sensor is null.
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                mInSight = value;
                VisionValidationService = GetValidationService(mInSight);
            }
        }
        private SolmetorInSightDisplay mDisplay;
        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }
        private ITelvarenVisionValidationService mValidationService;
        private ITelvarenVisionValidationService VisionValidationService
        {
            get { return mValidationService; }
            set { mValidationService = value; }
        }

        /// <summary>
        /// Returns null when no sensor is given, or when the sensor has no service of that
        /// interface, because of the `as` cast.
        /// </summary>
        internal static ITelvarenVisionValidationService GetValidationService(SolmetorInSight insight)
        {
            ITelvarenVisionValidationService validationService = null;

            if (insight != null)
            {
                validationService = insight.GetInternalIsp().GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
            }
            return validationService;
        }

        /// <summary>
        /// Display names of the available test types, in the same order as the indices in both
        /// lookup tables.
        /// </summary>
        private readonly List<string> mTestActionTypes = new List<string>();
        /// <summary>
        /// Maps a test action Type to its list index, so the view can show which type the current
        /// test uses.
        /// </summary>
        private readonly Hashtable mTestActionTypeLUT = new Hashtable();
        /// <summary>
        /// Maps a list index back to a Type, so a selection in the view can create a test of that
        /// type.
        /// </summary>
        private readonly Hashtable mTestActionIndexLUT = new Hashtable();

        private void InitTestActionTypes()
        {
            foreach (TestAction testAction in TestActionControlHelper.AvailableTestActions)
            {
                AddAssertionType(testAction.TestName, testAction.GetType());
            }

            mView.SetTestActionTypes(mTestActionTypes);
        }

        /// <summary>
        /// Each type may appear once only, because Hashtable.Add throws on a duplicate key.
        /// </summary>
        private void AddAssertionType(string text, Type type)
        {
            int index = mTestActionTypes.Count;
            mTestActionTypes.Add(text);
            mTestActionTypeLUT.Add(type, index);
            mTestActionIndexLUT.Add(index, type);
        }

        private TestActionFolder mDefectTestActionFolder;
        /// <summary>
        /// The setter makes sure a job pass/fail test exists when the sensor is connected, then
        /// rebuilds the tree nodes from the folder's actions.
        /// </summary>
        private TestActionFolder DefectTestActionFolder
        {
            get { return mDefectTestActionFolder; }
            set
            {
                mDefectTestActionFolder = value;
                if (mDefectTestActionFolder != null)
                {
                    if (InSight != null)
                    {
                        // This read may query the sensor. An invalid location skips the job test
                        // check entirely.
                        SolmetorCellLocation jobCellLocation = JobPassFailCellLocation;
                        if (jobCellLocation.IsValid)
                        {
                            bool found = false;
                            // Every branch breaks, so only the first tagged action is examined. It
                            // counts as the job test if its tag is the system string or a symbolic
                            // tag placed on the job pass/fail cell.
                            foreach (TestAction testAction in mDefectTestActionFolder.Actions)
                            {
                                TestActionWithTag testActionWithTag = testAction as TestActionWithTag;
                                if (testActionWithTag != null)
                                {
                                    if (testActionWithTag.Tag.Equals("!Sys.Job Pass/Fail"))
                                    {
                                        found = true;
                                        break;
                                    }
                                    else
                                    {
                                        SolmetorSymbolicTag symbolicTag = InSight.GetSymbolicTagCollection()[testActionWithTag.Tag];
                                        if (symbolicTag == null)
                                        {
                                            break;
                                        }
                                        else if (JobPassFailCellLocation.Equals(symbolicTag.Location))
                                        {
                                            found = true;
                                            break;
                                        }
                                        break;
                                    }
                                }
                            }
                            if (!found)
                            {
                                // May return null when the pass/fail settings allow no single
                                // comparison. In that case nothing is inserted.
                                TestAction jobPassFailTest = CreateJobPassFailTest(InSight);
                                if (jobPassFailTest != null)
                                {
                                    // The job test goes first, so it becomes the first tree node
                                    // and the default selection.
                                    mDefectTestActionFolder.Insert(0, jobPassFailTest);
                                    foreach (string path in mImageFiles)
                                    {
                                        ImageAction imageAction = ValidationInfo.FindAction(path) as ImageAction;
                                        if (imageAction != null)
                                        {
                                            Hashtable images = mHashTable[path] as Hashtable;
                                            if (images != null && !images.Contains(jobPassFailTest.Name))
                                            {
                                                // Seeds each image's mark for the new test from the
                                                // image's current status, so that images already
                                                // existing get a value without running the test.
                                                images.Add(jobPassFailTest.Name, imageAction.GetVariantStatus(ValidationInfo.CurrentVariantName) == ImagePassFailStatus.Fail);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Node text is the test name. Defects are matched to tests by this text
                    // everywhere else.
                    mDefects.Clear();
                    foreach (TestAction testAction in mDefectTestActionFolder.Actions)
                    {
                        RadTreeNode node = new RadTreeNode(testAction.Name);
                        mDefects.Add(node);
                    }
                    mView.SetDefects(mDefects, mDefects.Count > 0 ? mDefects[0] : null, false);
                }
            }
        }

        /// <summary>
        /// Remembers the path of the first image action referenced in the given folder, or in the
        /// action's parent folder, so that BeginEdit can open at that image.
        /// </summary>
        public void SetStartingAction(TelvarenValidationActionBase actionBase)
        {
            if (actionBase != null)
            {
                TelvarenValidationActionFolder folder = actionBase as TelvarenValidationActionFolder;
                if (folder == null)
                {
                    folder = actionBase.ParentFolder;
                }

                if (folder != null)
                {
                    foreach (TelvarenValidationActionBase actionBaseInFolder in folder.Actions)
                    {
                        TelvarenValidationAction action = actionBaseInFolder as TelvarenValidationAction;
                        if (action != null && action.RefAction is ImageAction)
                        {
                            ImageAction imageAction = action.RefAction as ImageAction;
                            mInitialImageFile = imageAction.Path;
                            break;
                        }
                    }
                }
            }
            return;
        }

        private string mInitialImageFile;


        /// <summary>
        /// Tree nodes, one per test in the defect folder, in folder order.
        /// </summary>
        private readonly List<RadTreeNode> mDefects = new List<RadTreeNode>();

        /// <summary>
        /// Absolute paths of passing images. mRelativeImageFiles holds the same images at the same
        /// indices, for display.
        /// </summary>
        private List<string> mImageFiles;
        private List<string> mRelativeImageFiles;

        /// <summary>
        /// Image path to a table of defect name to bool (whether the defect is marked on that
        /// image).
        /// </summary>
        private Hashtable mHashTable = new Hashtable();

        public void BeginEdit() // begin edit
        {
            // The view stays locked for the whole setup, so that its events do not reach
            // half-initialized state. The finally block unlocks it even when a step throws.
            try
            {
                mView.Lock = true;

                TelvarenValidationActionFolder setupFolder = ValidationInfo.GetValidationSetupActionFolder(ValidationInfo.CurrentVariantName);

                if (VisionValidationService != null && setupFolder != null)
                {
                    // Runs the variant's setup actions on the sensor before any image is sent or
                    // any test is run.
                    ValidationInfo.Execute(setupFolder, VisionValidationService);
                }

                if (ValidationInfo != null)
                {
                    mImageFiles = ImageFiles.GetPaths(ValidationInfo.ImageFolder, ImageFilterMode.Pass, ValidationInfo.CurrentVariantName);
                    mRelativeImageFiles = ImageFiles.GetRelativePaths(ValidationInfo.ImageFolder, ImageFilterMode.Pass, ValidationInfo.CurrentVariantName);
                    mView.SetImageFiles(mRelativeImageFiles);

                    mHashTable = ValidationInfo.GetDefectsHashTable(ValidationInfo.CurrentVariantName);

                    // Assigning the folder builds mDefects, so selecting the first defect must
                    // come after it.
                    DefectTestActionFolder = ValidationInfo.GetDefectTestsFolder(ValidationInfo.CurrentVariantName);

                    CurrentDefect = (mDefects.Count > 0 ? mDefects[0] : null);

                    // Falls back to the first image when no starting image was given or it is not
                    // among the passing images.
                    int index = 0;
                    if (mInitialImageFile != null)
                    {
                        int found = mImageFiles.IndexOf(mInitialImageFile);
                        if (found >= 0)
                        {
                            index = found;
                        }
                    }
                    ImageFileIndex = index;
                }
            }
            finally
            {
                mView.Lock = false;
            }
        }


        /// <summary>
        /// Expects BeginEdit to have run, since it reads the image list and the marks table.
        /// </summary>
        public void EndEdit()
        {
            mInitialImageFile = null;

            bool needExpectedValues = false;
            // An image whose table has fewer entries than there are defects lacks at least one
            // mark.
            foreach (string path in mImageFiles)
            {
                Hashtable images = mHashTable[path] as Hashtable;
                if (images != null && images.Keys.Count < mDefects.Count)
                {
                    needExpectedValues = true;
                    break;
                }
            }

            // Get expected values from images with a non-conforming number of checkmarks
            if (needExpectedValues)
            {
                PleaseWaitDialog dlg = new PleaseWaitDialog();
                Form parentForm = null;
                try
                {
                    dlg.StartPosition = FormStartPosition.Manual;
                    parentForm = mView.GetForm();
                    parentForm.Enabled = false;
                    dlg.Owner = parentForm;
                    // Centers the dialog on the owner. With the owner at X 100 and 800 wide and
                    // the dialog 300 wide, X is 100 + (800 - 300) / 2 = 350.
                    dlg.Location = new Point(dlg.Owner.Location.X + (dlg.Owner.Width - dlg.Width) / 2,
                        dlg.Owner.Location.Y + (dlg.Owner.Height - dlg.Height) / 2);
                    dlg.TopMost = true;
                    dlg.Message = Validation.DeterminingExpectedResultsPleaseWait;
                    dlg.Show();
                    // Lets the dialog paint before the long loop blocks the UI thread.
                    Application.DoEvents();

                    for (int imageIndex = 0; imageIndex < mImageFiles.Count; imageIndex++)
                    {
                        string path = mImageFiles[imageIndex];
                        Hashtable images = mHashTable[path] as Hashtable;
                        if (images != null)
                        {
                            foreach (RadTreeNode node in mDefects)
                            {
                                // Setting the index sends the image to the sensor and runs
                                // UpdateDefectChecks with learning on, which caches results for
                                // defects without a mark.
                                if (!images.Contains(node.Text))
                                {
                                    ImageFileIndex = imageIndex; // last index will be ours
                                }
                            }
                            // Cancel is checked once per image, so the current image always
                            // finishes before the loop stops.
                            if (dlg.Canceled)
                            {
                                break;
                            }
                        }
                    }
                }
                catch (TelvarenNotConnectedException)
                {
                    throw;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Closes the dialog and re-enables the parent form even when image processing
                    // throws.
                    dlg.Close();
                    if (parentForm != null)
                    {
                        parentForm.Enabled = true;
                    }
                }
            }

            // Clears the selection and the tree before the image statuses are updated.
            CurrentDefect = null;
            mView.SetDefects(null, null, false);

            try
            {
                if (JobPassFailCellLocation.IsValid)
                {
                    TestActionWithTag jobPassFailTest = null;
                    // As in the folder setter, only the first tagged action is examined. It is the
                    // job test only if its symbolic tag sits on the job pass/fail cell.
                    foreach (TestAction testAction in DefectTestActionFolder.Actions)
                    {
                        TestActionWithTag testActionWithTag = testAction as TestActionWithTag;
                        if (testActionWithTag != null)
                        {
                            SolmetorSymbolicTag symbolicTag = InSight.GetSymbolicTagCollection()[testActionWithTag.Tag];
                            if (symbolicTag == null)
                            {
                                break;
                            }
                            else if (!symbolicTag.Location.Equals(JobPassFailCellLocation))
                            {
                                break;
                            }
                            jobPassFailTest = testActionWithTag;
                            break;
                        }
                    }
                    if (jobPassFailTest != null)
                    {
                        foreach (string path in mImageFiles)
                        {
                            ImageAction imageAction = ValidationInfo.ImageFolder.FindByPath(path) as ImageAction;
                            if (imageAction != null)
                            {
                                Hashtable images = mHashTable[path] as Hashtable;
                                if (images != null && images.Contains(jobPassFailTest.Name))
                                {
                                    object jobPassed = images[jobPassFailTest.Name];
                                    if (jobPassed is bool)
                                    {
                                        bool pass = (bool)jobPassed;
                                        bool currentPass = imageAction.GetVariantStatus(ValidationInfo.CurrentVariantName) == ImagePassFailStatus.Pass;
                                        // Writes the image status only when the stored mark
                                        // differs from it, so images already in agreement are left
                                        // untouched.
                                        if (pass != currentPass)
                                        {
                                            imageAction.SetVariantStatus(ValidationInfo.CurrentVariantName, pass ? ImagePassFailStatus.Pass : ImagePassFailStatus.Fail);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (TelvarenNotConnectedException)
            {
            }
            catch (SolmetorNetworkException)
            {
            }

            if (ValidationInfo != null)
            {
                // Rebuilds the per-image tests from the final marks. The predicate lets the job
                // pass/fail test be recognized among the defect tests.
                ValidationInfo.CreateImageTests(ValidationInfo.CurrentVariantName, mHashTable, IsJobFailDefectTest, false);
            }
        }
        private bool IsJobFailDefectTest(TestAction testAction)
        {
            return IsJobPassFailTest(InSight, testAction);
        }

        private SolmetorCellLocation mJobPassFailCellLocation = SolmetorCellLocation.Invalid;
        /// <summary>
        /// Reads the location from the sensor once and caches it after a valid answer. A network
        /// failure leaves it invalid, so the next read asks again.
        /// </summary>
        private SolmetorCellLocation JobPassFailCellLocation
        {
            get
            {
                if (!mJobPassFailCellLocation.IsValid && InSight != null)
                {
                    try
                    {
                        SolmetorPassFailSettings settings = InSight.GetInternalIsp().SendGetPassFail();
                        mJobPassFailCellLocation = settings.Location;
                    }
                    catch (SolmetorNetworkException)
                    { }
                }

                return mJobPassFailCellLocation;
            }
        }
        /// <summary>
        /// Builds a test on the job pass/fail cell whose comparison against 0 matches the sensor's
        /// pass range. Each sign that counts as pass sets one bit: positive 1, zero 2, negative 4.
        /// For example, positive and zero passing gives 1 | 2 = 3, which gives a
        /// greater-than-or-equal-to-0 test. A result of 0 (nothing passes) or 7 (everything passes)
        /// gives no test, and the method returns null.
        /// </summary>
        internal static TestAction CreateJobPassFailTest(SolmetorInSight insight)
        {
            ITelvarenVisionValidationService visionValidationService = GetValidationService(insight);

            TestAction testAction = null;
            string cellReference = "!Sys.Job Pass/Fail";
            SolmetorPassFailSettings settings = insight.GetInternalIsp().SendGetPassFail();
            SolmetorCellLocation passFailCellLocation = settings.Location;
            // No test is made when the cell is unset or empty in the sensor's results.
            if (passFailCellLocation.IsValid && insight.Results.Cells[passFailCellLocation] != null)
            {
                byte status = 0;
                if (settings.StatusPos == SolmetorStatusLevel.Pass)
                {
                    status |= 1;
                }
                if (settings.StatusZero == SolmetorStatusLevel.Pass)
                {
                    status |= 2;
                }
                if (settings.StatusNeg == SolmetorStatusLevel.Pass)
                {
                    status |= 4;
                }
                switch ((int)status)
                {
                    case 1:
                        testAction = new IsGreaterThan(Validation.JobFail, cellReference, 0, visionValidationService);
                        break;
                    case 2:
                        testAction = new IsEqual(Validation.JobFail, cellReference, visionValidationService) { ExpectedTagValue = 0 };
                        break;
                    case 3:
                        testAction = new IsGreaterThanOrEqual(Validation.JobFail, cellReference, 0, visionValidationService);
                        break;
                    case 4:
                        testAction = new IsLessThan(Validation.JobFail, cellReference, 0, visionValidationService);
                        break;
                    case 5:
                        testAction = new IsNotEqual(Validation.JobFail, cellReference, visionValidationService) { ExpectedTagValue = 0 };
                        break;
                    case 6:
                        testAction = new IsLessThanOrEqual(Validation.JobFail, cellReference, 0, visionValidationService);
                        break;
                    case 7: // all pass impossible to create test
                    default: // all fail, no test can pass
                        break;
                }
            }
            if (testAction != null)
            {
                testAction.TestsFor = TestUsage.JobDefect;
            }

            return testAction;
        }

        /// <summary>
        /// Returns true only when the test's tag is the system pass/fail string and its type and 0
        /// limit match what CreateJobPassFailTest would build from the sensor's current settings. A
        /// test made under other settings is therefore not recognized.
        /// </summary>
        internal static bool IsJobPassFailTest(SolmetorInSight insight, TestAction testAction)
        {
            bool peanutButResult = false;
            if (insight != null)
            {
                TestActionWithTag testActionWithTag = testAction as TestActionWithTag;
                if (testActionWithTag != null)
                {
                    if (testActionWithTag.Tag.Equals("!Sys.Job Pass/Fail"))
                    {
                        GetValidationService(insight);

                        SolmetorPassFailSettings settings = insight.GetInternalIsp().SendGetPassFail();
                        SolmetorCellLocation passFailCellLocation = settings.Location;
                        if (passFailCellLocation.IsValid && insight.Results.Cells[passFailCellLocation] != null)
                        {
                            // Same bit encoding as in CreateJobPassFailTest. Each case checks the
                            // matching test type and limit.
                            byte status = 0;
                            if (settings.StatusPos == SolmetorStatusLevel.Pass)
                            {
                                status |= 1;
                            }
                            if (settings.StatusZero == SolmetorStatusLevel.Pass)
                            {
                                status |= 2;
                            }
                            if (settings.StatusNeg == SolmetorStatusLevel.Pass)
                            {
                                status |= 4;
                            }
                            switch ((int)status)
                            {
                                case 1:
                                    {
                                        IsGreaterThan greaterThan = testAction as IsGreaterThan;
                                        if (greaterThan != null)
                                        {
                                            peanutButResult = greaterThan.Limit == 0;
                                        }
                                        break;
                                    }
                                case 2:
                                    {
                                        IsEqual isEqual = testAction as IsEqual;
                                        if (isEqual != null)
                                        {
                                            peanutButResult = isEqual.ExpectedTagValue.Equals(0);
                                        }
                                        break;
                                    }
                                case 3:
                                    {
                                        IsGreaterThanOrEqual greaterThanOrEqual = testAction as IsGreaterThanOrEqual;
                                        if (greaterThanOrEqual != null)
                                        {
                                            peanutButResult = greaterThanOrEqual.Limit == 0;
                                        }
                                        break;
                                    }
                                case 4:
                                    {
                                        IsLessThan isLessThan = testAction as IsLessThan;
                                        if (isLessThan != null)
                                        {
                                            peanutButResult = isLessThan.Limit == 0;
                                        }
                                        break;
                                    }
                                case 5:
                                    {
                                        IsNotEqual isNotEqual = testAction as IsNotEqual;
                                        if (isNotEqual != null)
                                        {
                                            peanutButResult = isNotEqual.ExpectedTagValue.Equals(0);
                                        }
                                        break;
                                    }
                                case 6:
                                    {
                                        IsLessThanOrEqual isLessThanOrEqual = testAction as IsLessThanOrEqual;
                                        if (isLessThanOrEqual != null)
                                        {
                                            peanutButResult = isLessThanOrEqual.Limit == 0;
                                        }
                                        break;
                                    }
                                case 7: // all pass impossible to create test
                                default: // all fail, no test can pass
                                    break;
                            }
                        }
                    }
                }
            }

            return peanutButResult;
        }

        public void OnFirstImage()
        {
            ImageFileIndex = 0;
        }

        public void OnPreviousImage()
        {
            // The ImageFileIndex setter clamps the result, so stepping past either end stays on
            // the first or the last image.
            --ImageFileIndex;
        }

        public void OnNextImage()
        {
            ++ImageFileIndex;
        }

        public void OnLastImage()
        {
            ImageFileIndex = mImageFiles.Count - 1;
        }

        public void OnImageFileSelected(int index)
        {
            ImageFileIndex = index;
        }

        /// <summary>
        /// Tries the base name, then the name followed by 01 to 99 (for example "Defect01"), and
        /// takes the first one not used. If all 100 are taken, no defect is added.
        /// </summary>
        public void OnAddDefect()
        {
            for (int i = 0; i < 100; i++)
            {
                string defectName = Validation.Defect;
                if (i > 0)
                {
                    defectName = string.Format("{0}{1:00}", defectName, i);
                }

                bool found = false;
                foreach (RadTreeNode node in mDefects)
                {
                    if (node.Text.Equals(defectName))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    RadTreeNode node = new RadTreeNode(defectName);
                    mDefects.Add(node);
                    // A new defect starts as an IsTrue test on a placeholder tag, to be set up in
                    // the edit control.
                    TestAction testAction = new IsTrue( defectName, Validation.Undefined, VisionValidationService);
                    testAction.TestsFor = TestUsage.JobDefect;
                    DefectTestActionFolder.Add(testAction);
                    mView.SetDefects(mDefects, node, true);
                    if (ImageFile != null)
                    {
                        Hashtable table = mHashTable[ImageFile] as Hashtable;
                        if (table != null)
                        {
                            // Marks the new defect on the current image, so UpdateDefectChecks
                            // shows it checked without running the test.
                            table[defectName] = true;
                        }
                        UpdateDefectChecks(false);
                    }
                    // Selecting the new node creates its edit control for the test just added to
                    // the folder.
                    CurrentDefect = node;

                    break;
                }
            }
        }

        public void OnRenameDefect()
        {
            OnRenameDefect(CurrentDefect);
        }

        /// <summary>
        /// A node not in the list clears the selection and does not start editing.
        /// </summary>
        private void OnRenameDefect(RadTreeNode defect)
        {
            bool startInEditMode = true;
            if (!mDefects.Contains(defect))
            {
                defect = null;
                startInEditMode = false;
            }
            
            mView.SetDefects(mDefects, defect, startInEditMode);
        }

        public void OnDeleteDefect(RadTreeNode defect)
        {
            // Picks the following node, or the previous one when deleting the last node. With [A,
            // B, C], deleting C selects B. With fewer than two defects nothing stays selected.
            RadTreeNode selectedNode = null;
            if (mDefects.Count >= 2)
            {
                int index = mDefects.IndexOf(defect);
                if (index < mDefects.Count - 1)
                {
                    selectedNode = mDefects[index + 1];
                }
                else if (index > 0)
                {
                    selectedNode = mDefects[index - 1];
                }
            }


            mDefects.Remove(defect);
            // The folder is looked up by name, so the test must still carry the node's text here.
            TestAction testAction = DefectTestActionFolder[defect.Text];
            if (testAction != null)
            {
                DefectTestActionFolder.Remove(testAction);
            }

            // Clean up images
            foreach (string path in mImageFiles)
            {
                Hashtable images = mHashTable[path] as Hashtable;
                if (images != null && images.Contains(defect.Text))
                {
                    images.Remove(defect.Text);
                }
            }

            mView.SetDefects(mDefects, selectedNode, false);
            CurrentDefect = selectedNode;
        }

        /// <summary>
        /// Stores the new check state for the current image. The job pass/fail test also updates
        /// the image status right away.
        /// </summary>
        public void OnDefectChecked(RadTreeNode defect)
        {
            if (ImageFile != null)
            {
                Hashtable images = mHashTable[ImageFile] as Hashtable;
                if (images != null)
                {
                    images[defect.Text] = defect.Checked;
                }
                TestAction testAction = null;

                if (defect!= null && !string.IsNullOrEmpty(defect.Text))
                {
                    testAction = DefectTestActionFolder[defect.Text];
                }

                if (IsJobPassFailTest(InSight, testAction))
                {
                    ImagePassFailStatus status = ImagePassFailStatus.ActionError;
                    ImageAction imageAction = ValidationInfo.ImageFolder.FindByPath(ImageFile) as ImageAction;
                    if (imageAction != null)
                    {
                        // Checked means Pass. An image not found in the folder shows ActionError
                        // in the view and is not written.
                        status = defect.Checked ? ImagePassFailStatus.Pass : ImagePassFailStatus.Fail;

                        imageAction.SetVariantStatus(ValidationInfo.CurrentVariantName, status);
                    }
                    mView.ImageStatus = status;
                }

                UpdateIcons();
            }
        }

        public void OnDefectSelected(RadTreeNode defect)
        {
            CurrentDefect = defect;
        }

        /// <summary>
        /// Replaces the current test with one of the selected type, keeping its name, tag and
        /// position in the folder. Tests without a tag are not changed.
        /// </summary>
        public void OnTestActionTypeChanged(int typeIndex)
        {
            TestActionWithTag testActionWithTag = CurrentTestAction as TestActionWithTag;
            if (testActionWithTag != null)
            {
                TestAction newTestAction = TestActionControlHelper.CreateTestAction((Type)mTestActionIndexLUT[typeIndex], CurrentTestAction.Name, testActionWithTag.Tag, VisionValidationService);
                if (newTestAction != null)
                {
                    newTestAction.TestsFor = TestUsage.JobDefect;
                }
                int index = DefectTestActionFolder.IndexOf(testActionWithTag);
                if (index >= 0)
                {
                    DefectTestActionFolder.RemoveAt(index);
                    DefectTestActionFolder.Insert(index, newTestAction);
                    // Assigning the property to itself runs the setter again, which finds the new
                    // test by name and builds its edit control.
                    CurrentDefect = CurrentDefect;
                }

                UpdateIcons();
            }
        }

        /// <summary>
        /// Returns true when the rename is rejected: the label is empty or already used (this
        /// includes the node's own current name).
        /// </summary>
        public bool OnDefectRenamed(RadTreeNode defect, string label)
        {
            bool canceled = string.IsNullOrEmpty(label);
            if (!canceled)
            {
                foreach (RadTreeNode node in mDefects)
                {
                    if (node.Text.Equals(label))
                    {
                        canceled = true;
                        break;
                    }
                }
            }

            if (!canceled)
            {
                string oldText = defect.Text;
                defect.Text = label;
                TestAction testAction = CurrentTestAction;
                if (testAction != null)
                {
                    // Renames the current test, so the folder lookups by name keep matching the
                    // node.
                    testAction.Name = label;
                }

                // Update images
                foreach (string path in mImageFiles)
                {
                    // Moves each image's mark from the old key to the new one, keeping its value.
                    Hashtable images = mHashTable[path] as Hashtable;
                    if (images != null && images.Contains(oldText))
                    {
                        object status = images[oldText];
                        images.Remove(oldText);
                        images.Add(defect.Text, status);
                    }
                }

                // Sets the field instead of the property, so the edit control and type selection
                // are not rebuilt. Only the help text is refreshed.
                mCurrentDefect = defect;
                SetDefectHelp();
            }
            return canceled;
        }

        private RadTreeNode mCurrentDefect;
        /// <summary>
        /// The setter finds the defect's test by node text, builds its edit control and enables the
        /// defect buttons only while a node is selected.
        /// </summary>
        public RadTreeNode CurrentDefect
        {
            get
            {
                return mCurrentDefect;
            }
            set
            {
                mCurrentDefect = value;
                SetDefectHelp();

                TestAction testAction = null;
                if (mCurrentDefect != null && !string.IsNullOrEmpty(mCurrentDefect.Text))
                {
                    testAction = DefectTestActionFolder[mCurrentDefect.Text];
                }

                CurrentTestAction = testAction;
                mView.TestActionTypeEnabled = mCurrentDefect != null;
                mView.RenameDefectEnabled = mCurrentDefect != null;
                mView.DeleteDefectEnabled = mCurrentDefect != null;
            }
        }
        private void SetDefectHelp()
        {
            mView.SetDefectHelp(string.Format(Validation.TheDefectNamedExistsWhen, CurrentDefect != null ? CurrentDefect.Text : string.Empty));
        }

        private TestAction mCurrentTestAction;
        /// <summary>
        /// The setter moves the Changed subscription from the old test to the new one, so only the
        /// shown test refreshes icons on edits.
        /// </summary>
        private TestAction CurrentTestAction
        {
            get
            {
                return mCurrentTestAction;
            }
            set
            {
                if (mCurrentTestAction != null)
                {
                    mCurrentTestAction.Changed -= mCurrentTestAction_Changed;
                }

                mCurrentTestAction = value;
                Control control = null;
                int typeIndex = -1;

                if (mCurrentTestAction != null)
                {
                    mCurrentTestAction.Changed += mCurrentTestAction_Changed;
                    // If building the control or filtering tags throws, the view still gets a call
                    // below, with whatever control and index were reached.
                    try
                    {
                        if (InSight != null && Display != null)
                        {
                            control = TestActionControlHelper.CreateEditControl(mCurrentTestAction, InSight, Display);
                        }
                        object index = mTestActionTypeLUT[mCurrentTestAction.GetType()];
                        if (index != null)
                        {
                            typeIndex = (int)index;
                        }

                        if (InSight != null)
                        {
                            SolmetorSymbolicTagCollection tags = InSight.GetSymbolicTagCollection();
                            ISelectTag selectTagControl = control as ISelectTag;
                            if (selectTagControl != null)
                            {
                                // Offers only tags whose cells are not edit cells, so a test can
                                // only refer to cells the job computes.
                                SolmetorSymbolicTagCollection filteredTags = new SolmetorSymbolicTagCollection();
                                foreach (SolmetorSymbolicTag tag in tags)
                                {
                                    if (!InSight.Results.Cells[tag.Location].IsEditCell)
                                    {
                                        filteredTags.Add(tag);
                                    }
                                }
                                selectTagControl.Tags = filteredTags;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                mView.SetTestControl(control);
                mView.SetTestActionType(typeIndex);
            }
        }

        private void mCurrentTestAction_Changed(object sender, EventArgs e)
        {
            UpdateIcons();
        }

        /// <summary>
        /// Runs each defect's test on the current image. The icon is good when the result agrees
        /// with the check: Pass and checked, or Fail and unchecked. It is bad when they disagree.
        /// Any other status, a missing test or a missing service gives the unknown icon.
        /// </summary>
        private void UpdateIcons()
        {
            foreach (RadTreeNode node in mDefects)
            {
                // Stops at the first disposed node, so later nodes keep their old icons.
                if (ControlExtensions.IsDisposed(node))
                {
                    break;
                }
                int icon = UnknownIconIndex;
                TestAction testAction = DefectTestActionFolder[node.Text];
                if (VisionValidationService != null && testAction != null)
                {
                    TelvarenValidationStatus status = testAction.Execute(VisionValidationService, ValidationInfo);
                    switch (status)
                    {
                        case TelvarenValidationStatus.Pass:
                            icon = node.Checked ? GoodIconIndex : BadIconIndex;
                            break;
                        case TelvarenValidationStatus.Fail:
                            icon = node.Checked ? BadIconIndex : GoodIconIndex;
                            break;
                        default:
                            break;
                    }
                }
                node.ImageIndex = icon;
            }
        }

        private int mImageFileIndex=0;

        /// <summary>
        /// The setter clamps the value, updates navigation buttons, shows the image's comment and
        /// status, sends the image to the sensor and refreshes the checks. With 5 images, 7 becomes
        /// 4 and -1 becomes 0.
        /// </summary>
        public int ImageFileIndex
        {
            get
            {
                return mImageFileIndex;
            }
            set
            {
                mImageFileIndex = SolmetorMath.Clamp(value, 0, mImageFiles.Count - 1);
                mView.FirstImageEnabled = mImageFileIndex > 0;
                mView.PreviousImageEnabled = mImageFileIndex > 0;
                mView.NextImageEnabled = mImageFileIndex < mImageFiles.Count - 1;
                mView.LastImageEnabled = mImageFileIndex < mImageFiles.Count - 1;
                mView.CurrentImageFile = RelativeImageFile;
                string comment = string.Empty;
                ImagePassFailStatus status = ImagePassFailStatus.Skip;
                if (ImageFile != null)
                {
                    ImageAction image = ValidationInfo.ImageFolder.FindByPath(ImageFile) as ImageAction;
                    if (image != null)
                    {
                        comment = image.Comment;
                        status = image.GetVariantStatus(ValidationInfo.CurrentVariantName);
                    }
                    mView.ImageFileToolTip = comment;
                    mView.ImageStatus = status;
                    mView.LocalImageFile = ImageFiles.GetImageFromAction(image, ValidationInfo);
                    try
                    {
                        // If the sensor is not connected, the setter returns here and the checks
                        // and icons are not refreshed for this image.
                        ImageFiles.SendImageToSensor(image, VisionValidationService, ValidationInfo);
                    }
                    catch (TelvarenNotConnectedException)
                    {
                        return;
                    }
                    // Learning is on, so defects without a stored mark are filled from a test run
                    // on the image just sent.
                    UpdateDefectChecks(true);
                }
                else
                {
                    mView.LocalImageFile = null;
                    mView.ImageFileToolTip = comment;
                    mView.ImageStatus = status;
                }
            }
        }

        /// <summary>
        /// Null when the index is outside the image list.
        /// </summary>
        private string ImageFile
        {
            get
            {
                string path = null;

                if ((ImageFileIndex >= 0) && (ImageFileIndex < mImageFiles.Count))
                {
                    path = mImageFiles[ImageFileIndex];
                }
                return path;
            }
        }
        private string RelativeImageFile
        {
            get
            {
                string path = null;

                if ((ImageFileIndex >= 0) && (ImageFileIndex < mRelativeImageFiles.Count))
                {
                    path = mRelativeImageFiles[ImageFileIndex];
                }
                return path;
            }
        }

        /// <summary>
        /// Applies stored marks to the nodes. With learn on, it runs the test for each unmarked
        /// defect, and caches the result only when it is Pass or Fail. Other results leave the node
        /// unchecked and are not stored, so the next visit tries again.
        /// </summary>
        private void UpdateDefectChecks(bool learn)
        {
            if (ImageFile != null)
            {
                // When the image has no table, a temporary one is used, so learned values are not
                // kept for that image.
                Hashtable images = (mHashTable[ImageFile] as Hashtable) ?? new Hashtable();
                foreach (RadTreeNode node in mDefects)
                {
                    if (images.Contains(node.Text) && images[node.Text] is bool)
                    {
                        bool value = (bool)images[node.Text];
                        node.Checked = value;
                    }
                    else if (learn && VisionValidationService != null)
                    {
                        bool value = false;
                        foreach (TestAction testAction in DefectTestActionFolder.Actions)
                        {
                            if (node.Text.Equals(testAction.Name))
                            {
                                // Run once and cache
                                TelvarenValidationStatus status = testAction.Execute(VisionValidationService, ValidationInfo);
                                value = status == TelvarenValidationStatus.Pass;
                                if (status == TelvarenValidationStatus.Pass || status == TelvarenValidationStatus.Fail)
                                {
                                    images[node.Text] = value;
                                    break;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        node.Checked = value;
                    }
                }
            }
            UpdateIcons();
        }

        /// <summary>
        /// Delete removes the current defect and F2 starts renaming it. Returns true only when a
        /// defect was selected, so other keys go on to the caller.
        /// </summary>
        public bool OnKeyDown(Keys keyCode)
        {
            bool handled = false;
            switch (keyCode)
            {
                case Keys.Delete:
                    if (CurrentDefect != null)
                    {
                        OnDeleteDefect(CurrentDefect);
                        handled = true;
                    }
                    break;
                case Keys.F2:
                    if (CurrentDefect != null)
                    {
                        OnRenameDefect(CurrentDefect);
                        handled = true;
                    }
                    break;
                default:
                    break;
            }
            return handled;
        }
    }
}
