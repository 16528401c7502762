/*
 * Drives a wizard page where the user defines validation tests, keeping a list of tree nodes in
 * the view in step with the actions of a TestActionFolder, matched only by node text. Selecting a
 * node sets CurrentTest, which looks up the action by name, listens to its Changed event and asks
 * TestActionControlHelper for an edit control. Each change runs every action against the vision
 * validation service again, marking nodes pass, fail or unknown. InSight and ValidationInfo must
 * be set before BeginEdit, which runs the hardware setup folder, loads the tests and acquires an
 * image; EndEdit clears the view and the hardware folder.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using Telerik.WinControls.UI;
using Telerik.WinControls.Data;

using Cognex.Telvaren.Net.Ftp;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.Services;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using Cognex.InSight.Validation.TestActions;

using FileDialog = Cognex.InSight.Controls.FileDialog;

namespace Cognex.InSight.Validation.Wizard
{
	public class DefineTestActionsController
	{
		/// <summary>
		/// Indexes into the icon list built in InitTreeIcons, so the order of the Add calls there
		/// must match these values.
		/// </summary>
		private const int UnknownIconIndex = 0;
		private const int GoodIconIndex = 1;
		private const int BadIconIndex = 2;

		/// <summary>
		/// The type list and icons are pushed to the view at once, before any test exists, so the
		/// view must accept them during construction.
		/// </summary>
		public DefineTestActionsController(IDefineTestActionsView view)
		{
			mView = view;
			InitTestActionTypes();
			InitTreeIcons();
		}

		private void InitTreeIcons()
		{
			List<Image> icons = new List<Image>();

			icons.Add(Cognex.Explorer.IconResources.results_LedNone_16);
			icons.Add(Cognex.Explorer.IconResources.results_LedPass_16);
			icons.Add(Cognex.Explorer.IconResources.results_LedFail_16);

			mView.SetTreeIcons(icons);
		}

		public TelvarenValidationInfo ValidationInfo
		{
			get { return mValidationInfo; }
			set { mValidationInfo = value; }
		}

		public SolmetorInSight InSight
		{
			get { return mInSight; }
			set
			{ 
				mInSight = value;
				// The service is looked up again on every assignment; a null InSight leaves the
				// service null.
				VisionValidationService = GetValidationService(mInSight);
			}
		}


		public SolmetorInSightDisplay Display
		{
			get { return mDisplay; }
			set { mDisplay = value; }
		}

		private ITelvarenVisionValidationService VisionValidationService
		{
			get { return mValidationService; }
			set { mValidationService = value; }
		}

		/// <summary>
		/// Returns null when insight is null, or when the provider yields nothing that casts to
		/// ITelvarenVisionValidationService.
		/// </summary>
		internal static ITelvarenVisionValidationService GetValidationService(SolmetorInSight insight)
		{
			ITelvarenVisionValidationService service = null;

			if (insight != null)
			{
				service = insight.GetInternalIsp().GetService(typeof(ITelvarenVisionValidationService))
							 as ITelvarenVisionValidationService;
			}

			return service;
		}

		private void InitTestActionTypes()
		{
			foreach (TestAction action in TestActionControlHelper.AvailableTestActions)
			{
				AddAssertionType(action.TestName, action.GetType());
			}

			mView.SetTestActionTypes(mTestActionTypes);
		}

		/// <summary>
		/// The index is the count before the add, so the text at position i in mTestActionTypes and
		/// both lookup tables agree; for example, the third type added gets index 2. Adding the
		/// same type twice makes Hashtable.Add throw.
		/// </summary>
		private void AddAssertionType(string text, Type type)
		{
			int index = mTestActionTypes.Count;

			mTestActionTypes.Add(text);
			mTestActionTypeLUT.Add(type, index);
			mTestActionIndexLUT.Add(index, type);
		}


		private TestActionFolder TestActionFolder
		{
			get { return mTestActionFolder; }
			// Rebuilds mTests with one node per action, in folder order, and proposes the first
			// node with renaming off; assigning null keeps the old nodes. Nodes find their actions
			// only by name, so names must stay unique.
			set
			{
				mTestActionFolder = value;

				if (mTestActionFolder != null)
				{
					mTests.Clear();

					foreach (TestAction action in mTestActionFolder.Actions)
					{
						RadTreeNode item = new RadTreeNode(action.Name);

						mTests.Add(item);
					}

					mView.SetTests(mTests, mTests.Count > 0 ? mTests[0] : null, false);
				}
			}
		}

		public void SetStartingAction(TelvarenValidationActionBase actionBase)
		{
		}

		public void BeginEdit()
		{
			try
			{
				// The view stays locked during setup, and the finally block unlocks it even if
				// setup throws.
				mView.Lock = true;
					
				TelvarenValidationActionFolder setupFolder = ValidationInfo.GetValidationHardwareSetupActionFolder();
				if (setupFolder != null)
				{
					// The setup folder runs before the tests are loaded, so the acquired image
					// reflects the hardware setup.
					ValidationInfo.Execute(setupFolder, VisionValidationService);
				}

				if (ValidationInfo != null)
				{
					TestActionFolder = ValidationInfo.GetHardwareTestActionFolder();
					OnAcquireImage();
					// The first test is selected after acquiring, so its edit control and the
					// icons use the fresh image.
					CurrentTest = mTests.Count > 0 ? mTests[0] : null;
				}
			}
			finally
			{
				mView.Lock = false;
			}
		}

		public void EndEdit()
		{
			// The view and CurrentTest are cleared first, which also detaches the Changed handler,
			// before the hardware folder is replaced with null.
			mView.SetTests(null, null, false);
			CurrentTest = null;
			ValidationInfo.CreateHardwareFolder(null);
		}

		public void OnAddTest()
		{
			// Tries the base name, then the base name with a two-digit suffix 01 to 99, and takes
			// the first that no node has; with "Test" and "Test01" present, i = 2 gives "Test02".
			// If all 100 names are taken, nothing is added.
			for (int i = 0; i < 100; i++)
			{
				string testName = Resources.Validation.Test;

				if (i > 0)
				{
					testName = string.Format("{0}{1:00}", testName, i);
				}

				bool duplicateName = false;

				foreach (RadTreeNode node in mTests)
				{
					if (node.Text.Equals(testName))
					{
						duplicateName = true;
						break;
					}
				}

				if (!duplicateName)
				{
					RadTreeNode test = new RadTreeNode(testName);
					mTests.Add(test);

					// A new test starts as an IsInRange action with an undefined tag, testing for
					// good parts.
					TestAction action = new IsInRange(testName, Resources.Validation.Undefined, VisionValidationService);
					action.TestsFor = TestUsage.Good;

					TestActionFolder.Add(action);
					// Passes true for the rename flag, as OnRenameTest does when renaming is
					// allowed.
					mView.SetTests(mTests, test, true);
					CurrentTest = test;
					break;
				}
			}	
		}

		public void OnDeleteTest(RadTreeNode test)
		{
			if (test == null) { return; }

			RadTreeNode nextTest = null;
			// Picks the next node unless the deleted one is last, then the previous one; with
			// tests A, B, C, deleting C selects B, and deleting the only test selects nothing.
			if (mTests.Count >= 2)
			{
				int index = mTests.IndexOf(test);

				if (index < mTests.Count - 1)
				{
					nextTest = mTests[index + 1];
				}
				else if (index > 0)
				{
					nextTest = mTests[index - 1];
				}
			}

			mTests.Remove(test);

			// The node's text is still the link to its action, so the lookup works after the node
			// is removed from the list.
			TestAction action = TestActionFolder[test.Text];
			if (action != null)
			{
				TestActionFolder.Remove(action);
			}

			mView.SetTests(mTests, nextTest, false);
			CurrentTest = nextTest;
		}

		string mSelectCellName;

		public void OnSelectCell(string testName)
		{
			if (testName == null) { return; }
			// Keeps a name used later as the default symbolic tag name, with parentheses, dash,
			// colon, space and slash replaced by underscores; "Max (mm)" becomes "Max__mm_".
			mSelectCellName = testName;
			mSelectCellName = mSelectCellName.Replace('(', '_');
			mSelectCellName = mSelectCellName.Replace(')', '_');
			mSelectCellName = mSelectCellName.Replace('-', '_');
			mSelectCellName = mSelectCellName.Replace(':', '_');
			mSelectCellName = mSelectCellName.Replace(' ', '_');
			mSelectCellName = mSelectCellName.Replace('/', '_');

			// Starts an interactive cell pick on the display with one red single-cell range at 0,
			// 0; the result arrives in EditCellReferencesCompleted.
			SolmetorReferenceRange defaultReference = new SolmetorReferenceRange(new SolmetorCellRange(0, 0, 1, 1), 
				Color.Red, false, false, false, false, false);
			Display.EditCellReferences(
				new SolmetorReferenceRange[] { defaultReference }, 
				null, EditCellReferencesCompleted, SolmetorCellRange.Empty);

		}

		private void EditCellReferencesCompleted(object sender, SolmetorEditEventArgs e)
		{
			// Only an accepted edit is handled, and only the first returned range is used.
			if (e.Accept)
			{
				SolmetorCellLocation selectedLocation = SolmetorCellLocation.Invalid;
				SolmetorReferenceRange[] lst = e.Value as SolmetorReferenceRange[];
				if (lst.Length > 0)
					selectedLocation = lst[0].Range.Location;
				if (selectedLocation.IsValid)
				{
					SolmetorCell cell = InSight.Results.Cells[selectedLocation];
					if (cell != null)
					{
						string tagName = cell.SymbolicTag;

						// if tag doesn't exist, create one with the same name as the test's name
						if (string.IsNullOrEmpty(tagName))
						{
							SolmetorSymbolicTagCollection currentList = InSight.GetSymbolicTagCollection();
							// The edit is made on a copy so the undo action holds both the old and
							// the new collection.
							SolmetorSymbolicTagCollection newList = new SolmetorSymbolicTagCollection(currentList);
							for (int nameCount = 0; nameCount < 100; ++nameCount)
							{
								string newTagName = mSelectCellName;
								if (nameCount > 0)
								{
									newTagName = string.Format("{0}{1:00}", newTagName, nameCount);
								}
								if (newList[newTagName] == null)
								{
									SolmetorSymbolicTag tag = new SolmetorSymbolicTag(selectedLocation, newTagName);
									newList.Add(tag);

									IUndoAction undoAction = new UndoOpcTagEditorAction(InSight.GetInternalIsp(), currentList, newList);
									undoAction.Do();
									tagName = tag.Name;
									break;
								}
							}
						}

						if (CurrentTestAction != null)
						{
							if (CurrentTestAction is TestActionWithTag)
							{
								((TestActionWithTag)CurrentTestAction).Tag = tagName;
								// Assigning the property to itself reruns its setter, rebuilding
								// the edit control so it shows the new tag.
								CurrentTestAction = CurrentTestAction;
							}
						}

					}
				}

			}
		}


		public void OnTestSelected(RadTreeNode test)
		{
			CurrentTest = test;
		}


		public void OnTestActionTypeChanged(int typeIndex)
		{
			// Only actions that carry a tag are converted; the new action of the chosen type keeps
			// the old name and tag.
			TestActionWithTag testAction = CurrentTestAction as TestActionWithTag;

			if (testAction != null)
			{
				TestAction newAction = TestActionControlHelper.CreateTestAction((Type)mTestActionIndexLUT[typeIndex], 
					CurrentTestAction.Name, 
					testAction.Tag, 
					VisionValidationService);

				if (newAction != null)
				{
					newAction.TestsFor = TestUsage.Good;
				}

				// Replacing at the same index keeps the folder order in step with the node list.
				int index = TestActionFolder.IndexOf(testAction);

				if (index >= 0)
				{
					TestActionFolder.RemoveAt(index);
					TestActionFolder.Insert(index, newAction);
					// Reruns the CurrentTest setter so the new action gets its Changed handler and
					// edit control.
					CurrentTest = CurrentTest;
				}
			}
		}

		public bool OnTestRenamed(RadTreeNode test, string label)
		{
			// Returns true to cancel: the label is empty or equals any node's text, the renamed
			// node's own current text included.
			bool cancel = string.IsNullOrEmpty(label);

			if (!cancel)
			{
				foreach (RadTreeNode node in mTests)
				{
					if (node.Text.Equals(label))
					{
						cancel = true;
						break;
					}
				}
			}

			if (!cancel)
			{
				test.Text = label;

				TestAction action = CurrentTestAction;
				if (action != null)
				{
					action.Name = label;
				}

				// The field is set directly, not the property, so the current action, its handler
				// and its edit control stay as they are.
				mCurrentTest = test;
				mView.SetTestHelp(string.Format(Resources.Validation.TheTestNamedPassesWhen, mCurrentTest.Text));
			}

			return cancel;
		}

		public void OnAcquireImage()
		{
			if (InSight != null)
			{
				try
				{
					// A failed acquire is ignored; icons and image are then refreshed from
					// whatever Results holds.
					InSight.ManualAcquire(true);
				}
				catch (Exception)
				{
					// Keep stale image if acquire failed
				}

				UpdateIcons();

				mView.SetImage(InSight.Results.Image);
			}
		}

		public void OnLoadImage()
		{
			// Opens the device file dialog in open mode for the sensor's host; the choice is
			// handled when the dialog closes.
			string hostName = InSight.Sensor.HostName;

			FileDialog dialog = new FileDialog(Display.Edit.FileDialogDeviceEnumerator,
											   Display.Edit.FileDialogCurrentDevice,
											   InSight.Sensor.ProcessorConstants.MaxFileNameLength);

			dialog.Filter = Resources.Validation.ImageFileFilter;
			dialog.SetOpenFileMode(hostName);

			dialog.Closing += OpenImageDialog_Closing;

			Display.OpenDialog(dialog, true);
		}

		private void OpenImageDialog_Closing(object sender, CancelEventArgs e)
		{
			FileDialog dialog = (FileDialog)sender;

			// Unsubscribing first means the handler runs once per dialog.
			dialog.Closing -= OpenImageDialog_Closing;

			if (dialog.DialogResult == DialogResult.OK)
			{
				try
				{
					if (dialog.FileName != null)
					{
						Uri uri = new Uri(dialog.FileName);

						if (uri.Scheme.Equals("ftp"))
						{
							TelvarenFtpClient ftpClient = null;

							try
							{
								ftpClient = new TelvarenFtpClient();

								string sUsername = string.Empty;
								string sPassword = string.Empty;

								// Port 21 is the standard FTP port, used unless the sensor
								// settings give a remote port.
								int nPort = 21;
								SolmetorSettings settings = mInSight.Sensor.GetSettings();
								if (settings != null)
								{
									nPort = settings.NetworkSettings.FtpSettings.RemotePort;
								}

								// Credentials come from ValidationInfo only if it implements
								// ITelvarenUserCredentials; otherwise empty strings are sent.
								ITelvarenUserCredentials userInfo = ValidationInfo as ITelvarenUserCredentials;

								if (userInfo != null)
								{
									sUsername = userInfo.UserName;
									sPassword = userInfo.Password;
								}

								ftpClient.Connect(uri.Host, sUsername, sPassword, nPort);

								string sTempFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "jalmebexTempImage.bmp");

								// The download always goes to one fixed temp path, and any earlier
								// copy is deleted first.
								if (System.IO.File.Exists(sTempFileName))
								{
									System.IO.File.Delete(sTempFileName);
								}

								string strCurrentSystemFileName = uri.LocalPath;
								ftpClient.GetFileFromSystem(sTempFileName, strCurrentSystemFileName);

								mView.SetImageFile(sTempFileName);
								// The view shows the local temp copy, while the service receives
								// the dialog's original name.
								VisionValidationService.SendImageToValidate(dialog.FileName, ValidationInfo, true);
							}
							catch
							{
								throw;
							}
							finally
							{
								if (ftpClient != null)
								{
									// Disconnect runs in finally, so the connection closes even
									// when the download throws.
									ftpClient.Disconnect();
								}
							}
						}
						else if (uri.Scheme.Equals("file"))
						{
							mView.SetImageFile(uri.LocalPath);
							VisionValidationService.SendImageToValidate(dialog.FileName, ValidationInfo, true);
						}
					}

					// URIs whose scheme is neither ftp nor file load nothing, but icons are still
					// refreshed.
					UpdateIcons();
				}
				catch (Exception)
				{
					SolmetorMessageBox.Show(Display.FindForm(),
						Resources.Validation.UnableToOpenImage,
						Resources.Validation.Error,
						SolmetorMessageBoxButtons.OK,
						SolmetorMessageBoxIcons.Error);

					// Any failure shows an error box and cancels the close, so the dialog stays
					// open for another choice.
					e.Cancel = true;
				}
			}
		}

		private RadTreeNode mCurrentTest = null;

		public RadTreeNode CurrentTest
		{
			get { return mCurrentTest; }
			set
			{
				// The action is looked up by the node's text; the type, rename and delete controls
				// are enabled only while a node is selected.
				mCurrentTest = value;

				string testName = string.Empty;
				TestAction currentTestAction = null;

				if (mCurrentTest != null)
				{
					testName = mCurrentTest.Text;

					if (!string.IsNullOrEmpty(mCurrentTest.Text))
					{
						currentTestAction = TestActionFolder[mCurrentTest.Text];
					}
				}

				CurrentTestAction = currentTestAction;
				mView.SetTestHelp(string.Format(Resources.Validation.TheTestNamedPassesWhen, testName));
				mView.TestActionTypeEnabled = mCurrentTest != null;
				mView.RenameTestEnabled = mCurrentTest != null;
				mView.DeleteTestEnabled = mCurrentTest != null;
			}
		}


		TestAction mCurrentTestAction = null;

		TestAction CurrentTestAction
		{
			get { return mCurrentTestAction; }
			set
			{
				// The old action is detached before the new one is attached, so only the current
				// action triggers icon updates.
				if (mCurrentTestAction != null)
				{
					mCurrentTestAction.Changed -= mCurrentTestAction_Changed;
				}

				mCurrentTestAction = value;

				Control control = null;
				int testActionTypeIndex = -1;

				if (mCurrentTestAction != null)
				{
					mCurrentTestAction.Changed += mCurrentTestAction_Changed;
					control = TestActionControlHelper.CreateEditControl(mCurrentTestAction, InSight, Display);

					object val = mTestActionTypeLUT[mCurrentTestAction.GetType()];

					if (val != null)
					{
						// The Hashtable indexer gives null for an unregistered type, which leaves
						// the type index at -1.
						testActionTypeIndex = Convert.ToInt32(val);
					}

					SolmetorSymbolicTagCollection tags = InSight.GetSymbolicTagCollection();
					if (control is ISelectTag)
					{
						SolmetorSymbolicTagCollection tagSubset = new SolmetorSymbolicTagCollection();
						foreach (SolmetorSymbolicTag tag in tags)
						{
							SolmetorCell cell = InSight.Results.Cells[tag.Location];
							// Controls that pick a tag are offered only tags whose cells are float
							// or string cells.
							if (cell is SolmetorCellFloat || cell is SolmetorCellString)
							{
								tagSubset.Add(tag);
							}
						}
						(control as ISelectTag).Tags = tagSubset;
					}
				}

				mView.SetTestControl(control);
				mView.SetTestActionType(testActionTypeIndex);
			}
		}

		void mCurrentTestAction_Changed(object sender, EventArgs e)
		{
			UpdateIcons();
		}

		private void UpdateIcons()
		{
			// Each call executes every action again; a node with no matching action, or a status
			// other than Pass or Fail, shows the unknown icon.
			foreach (RadTreeNode item in mTests)
			{
				int imageIndex = UnknownIconIndex;

				TestAction action = TestActionFolder[item.Text];

				if (action != null)
				{
					TelvarenValidationStatus status = action.Execute(VisionValidationService, ValidationInfo);

					if (status == TelvarenValidationStatus.Pass)
					{
						imageIndex = GoodIconIndex;
					}
					else if (status == TelvarenValidationStatus.Fail)
					{
						imageIndex = BadIconIndex;
					}
				}

				item.ImageIndex = imageIndex;
			}
		}

		public void OnRenameTest()
		{
			OnRenameTest(CurrentTest);
		}

		private void OnRenameTest(RadTreeNode test)
		{
			bool renameEnabled = true;
			// A node not in the list, null included, is passed on as no selection with renaming
			// off.
			if (!(mTests.Contains(test)))
			{
				test = null;
				renameEnabled = false;
			}
			mView.SetTests(mTests, test, renameEnabled);
		}


		public bool OnKeyDown(Keys keyCode)
		{
			bool handled = false;

			switch (keyCode)
			{
				case Keys.Delete:
					OnDeleteTest(CurrentTest);
					handled = true;
					break;

				case Keys.F2:
					OnRenameTest(CurrentTest);
					handled = true;
					break;
			}

			// Keys other than Delete and F2 return false so the caller can process them.
			return handled;
		}

		private readonly IDefineTestActionsView mView;
		private readonly List<string> mTestActionTypes = new List<string>();
		/// <summary>
		/// Maps each action Type to its index in mTestActionTypes; mTestActionIndexLUT holds the
		/// reverse mapping.
		/// </summary>
		private readonly Hashtable mTestActionTypeLUT = new Hashtable();
		private readonly Hashtable mTestActionIndexLUT = new Hashtable();
		private readonly List<RadTreeNode> mTests = new List<RadTreeNode>();
		private TelvarenValidationInfo mValidationInfo;
		private SolmetorInSight mInSight;
		private SolmetorInSightDisplay mDisplay;
		private ITelvarenVisionValidationService mValidationService;

		private TestActionFolder mTestActionFolder = null;
	}
}
