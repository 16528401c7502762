/*
 * Edits a 3D shape's selected space name, through an editable combo box or, in read-only mode, a
 * read-only text box. The combo box lists names from the 3D coordinate space tree of the vision
 * data, plus the one-character special names ".", "#", "@" and "*". Each special name is shown
 * with a localized suffix and converted back to its short form before it is written. SetupControl
 * rebuilds the tooltips, label, text box, combo box and enablement, and runs when the subject,
 * vision data, tree or ReadOnly changes. While the subject is in use, writes go through the
 * property provider's delegate queues instead of running at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro3D.Controls.Resources;

namespace Cognex.VisionPro3D.Implementation.Internal
{
	/// <summary>
	/// Edits the SelectedSpaceName3D property of a 3D shape.
	/// </summary>
	[ToolboxBitmap(typeof(Cog3DPatMaxSSN3DEditV2), "Bitmaps.CogSelectedSpaceName.bmp")]
	[ToolboxItem(true)]
	public partial class Cog3DPatMaxSSN3DEditV2 : CogEditControlBaseV2
	{
		#region Fields

		/// <summary>
		/// Changing this through VisionData moves the tree subscriptions and rebuilds the control;
		/// mTree is the tree taken from it and is the only tree whose events are subscribed.
		/// </summary>
		private IPellaRioData mVisionData;
		private Cog3DCoordinateSpaceTree mTree;
		private bool mReadOnly;
		/// <summary>
		/// Held while SetupControl runs, so the SelectedIndexChanged events raised by refilling the
		/// combo box do not write back to the subject.
		/// </summary>
		private CogInUseFlag mControlFlag;
		/// <summary>
		/// The not-in-tree, duplicate and special-name texts begin with a space so they can be
		/// appended directly: "@" + mUseRootSpace gives "@", a space, then the localized text.
		/// </summary>
		private string mLabelNormal;
		private string mLabelNotInTree;
		private string mLabelDuplicate;
		private string mUseInputImageSpace;
		private string mUsePixelSpace;
		private string mUseRootSpace;
		private string mUseScreenSpace;
		private string mTipNoSubject;
		private string mTipCurrentSSN3D;

		#endregion

		#region Constructor

		/// <summary>
		/// Instantiates a non-data bound version.
		/// </summary>
		public Cog3DPatMaxSSN3DEditV2()
			: this(false, false)
		{
		}
		/// <summary>
		/// Instantiates a non-data bound version.
		/// </summary>
		/// <param name="subjectInUse">To initialize the SubjectInUse property.</param>
		/// <param name="enableDelegateQueuing">To initialize the EnableDelegateQueuing property.</param>
		public Cog3DPatMaxSSN3DEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			// Must run first, because the rest of the constructor sets tooltips, text and colors
			// on the controls it creates.
			InitializeComponent();

			mVisionData = null;
			mTree = null;
			mReadOnly = false;
			mControlFlag = new CogInUseFlag();

			mLabelNormal = GetLocalText("RkAlignEditSSN3DNormal");
			mLabelNotInTree = " " + CogLocalizer.GetString
				(typeof(CogControlsResourceKeys),
				"RkSSNLabelNotInTree");
			mLabelDuplicate = " " + CogLocalizer.GetString
				(typeof(CogControlsResourceKeys),
				"RkSSNLabelDuplicate");
			mUseInputImageSpace = " " + CogLocalizer.GetString
				(typeof(CogControlsResourceKeys),
				"RkSSNUseInputImageSpace");
			mUsePixelSpace = " " + CogLocalizer.GetString
				(typeof(CogControlsResourceKeys),
				"RkSSNUsePixelSpace");
			mUseRootSpace = " " + CogLocalizer.GetString
				(typeof(CogControlsResourceKeys),
				"RkSSNUseRootSpace");
			mUseScreenSpace = " " + CogLocalizer.GetString
				(typeof(CogControlsResourceKeys),
				"RkSSNUseScreenSpace");
			mTipNoSubject = CogLocalizer.GetString
				(typeof(CogControlsResourceKeys),
				"RkSSNTipNoSubject");
			mTipCurrentSSN3D = GetLocalText("RkAlignEditSSN3DTipCurrentSSN3D") + " ";
			// Until a subject is set, both editors show the no-subject tip; SetupTipText replaces
			// it later.
			mToolTips.SetToolTip(mComboBox, mTipNoSubject);
			mToolTips.SetToolTip(mTextBox, mTipNoSubject);

			mLabel.Text = mLabelNormal;
			mTextBox.BackColor = Control.DefaultBackColor;
			mComboBox.BackColor = Control.DefaultBackColor;

			// Picking an item writes at once, typing marks the box as changed and Enter commits
			// it, and leaving the box commits any typing not yet written.
			mComboBox.SelectedIndexChanged += new System.EventHandler(this.mComboBox_SelectedIndexChanged);
			mComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mComboBox_KeyDown);
			mComboBox.Leave += new System.EventHandler(this.mComboBox_Leave);

			// The base is built with false, and the requested value is applied only after the
			// controls and strings exist.
			SubjectInUse = subjectInUse;
		}

		private string GetLocalText(string sKeyString)
		{
			return CogLocalizer.GetString(typeof(Cog3DResourceKeys), sKeyString);
		}
		#endregion

		#region Utilities

		/// <summary>
		/// Reverses LongFromShortName by exact match on the whole display string, so "#" plus the
		/// pixel-space text gives "#". Any other text, including typed names, is returned
		/// unchanged.
		/// </summary>
		private string ShortFromLongName(string sLongName)
		{
			string sRet;
			string sLong1 = "." + mUseInputImageSpace;
			string sLong2 = "#" + mUsePixelSpace;
			string sLong3 = "@" + mUseRootSpace;
			string sLong4 = "*" + mUseScreenSpace;
			if (sLongName == sLong1) { sRet = "."; }
			else if (sLongName == sLong2) { sRet = "#"; }
			else if (sLongName == sLong3) { sRet = "@"; }
			else if (sLongName == sLong4) { sRet = "*"; }
			else { sRet = sLongName; }
			return sRet;
		}

		/// <summary>
		/// Appends the localized suffix to the four special names only; every other name, including
		/// an empty one, passes through unchanged.
		/// </summary>
		private string LongFromShortName(string sShortName)
		{
			string sRet;
			if (sShortName == ".") { sRet = sShortName + mUseInputImageSpace; }
			else if (sShortName == "#") { sRet = sShortName + mUsePixelSpace; }
			else if (sShortName == "@") { sRet = sShortName + mUseRootSpace; }
			else if (sShortName == "*") { sRet = sShortName + mUseScreenSpace; }
			else { sRet = sShortName; }
			return sRet;
		}

		/// <summary>
		/// Used for rejected user input and for name errors found during SetupControl; in read-only
		/// mode it neither colors the box nor shows a message.
		/// </summary>
		private void ReactToInvalidName(string sMsg)
		{
			if (mReadOnly)
				return;

			// change combo box back color to red
			mComboBox.BackColor = CogToolPropertyProvider.ErrorBackColor;

			// tell user about problem:
			MessageBox.Show(sMsg, "Selected Space Name",
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		#endregion

		#region Subject

		/// <summary>
		/// Gets or sets the shape whose SelectedSpaceName3D property is being edited.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public ICog3DShape Subject
		{
			// Null when no subject is set or when the base subject is not an ICog3DShape.
			get { return GetSubject() as ICog3DShape; }
			set { SetSubject(value); }
		}

		#endregion

		#region Main Property: SetSelectedSpaceName3D[Safely]

		private delegate void SetSelectedSpaceName3DDelegate(string sShortName);
		/// <summary>
		/// An exception from the shape's setter means the name was rejected; it is reported to the
		/// user instead of being thrown.
		/// </summary>
		private void SetSelectedSpaceName3D(string sShortName)
		{
			if (Subject == null)
				return;

			try
			{
				Subject.SelectedSpaceName3D = sShortName;
			}
			catch (Exception e)
			{
				ReactToInvalidName(e.Message);
			}
		}

		/// <summary>
		/// While the subject is in use, the write is queued on DelegateQueue to run later;
		/// otherwise it runs directly.
		/// </summary>
		private void SetSelectedSpaceName3DSafely(string sShortName)
		{
			if (SubjectInUse)
			{
				mPropertyProvider.DelegateQueue.Enqueue(
					new DelegateQueueItem(
					new SetSelectedSpaceName3DDelegate(SetSelectedSpaceName3D),
				// --- parameters ---
					sShortName));
			}
			else
			{
				SetSelectedSpaceName3D(sShortName);
			}
		}

		#endregion

		#region Control Event Handlers: mComboBox

		/// <summary>
		/// With no item selected (index below zero), the typed text is used; otherwise the selected
		/// item's display string is used. Either is then converted to short form: typed "Foo" stays
		/// "Foo", while a selected "@ ..." item yields "@".
		/// </summary>
		private string GetSelectedSpaceName3DFromComboBox()
		{
			string sLongName = (mComboBox.SelectedIndex < 0) ? mComboBox.Text :
				mComboBox.SelectedItem.ToString();
			string sShortName = ShortFromLongName(sLongName);
			return sShortName;
		}

		private void mComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skips the write while SetupControl is refilling the list.
			if (mControlFlag.InUse)
				return;

			string sShortName = GetSelectedSpaceName3DFromComboBox();
			SetSelectedSpaceName3DSafely(sShortName);

			// After the write, runs the electric delegate only when the electric provider is
			// active and a delegate is set.
			if (mPropertyProvider.ElectricProvider.Active)
				if (mPropertyProvider.ExecuteElectricDelegate != null)
					mPropertyProvider.ExecuteElectricDelegate();
		}

		/// <summary>
		/// Checks the name's syntax before writing. It returns whether the name was accepted, so
		/// callers run the electric delegate only on success.
		/// </summary>
		private bool ProcessComboBoxInput()
		{
			// determine shortened name from input
			string sShortName = GetSelectedSpaceName3DFromComboBox();

			// check name syntax
			string sErrMsg = "";
			bool bOK = CogMisc.CheckSpaceNameSyntax(sShortName, true, out sErrMsg);
			if (bOK)
			{
				// change combo box back color to white
				mComboBox.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
				SetSelectedSpaceName3DSafely(sShortName);
			}
			else
			{
				ReactToInvalidName(sErrMsg);
			}

			return bOK;
		}

		private void mComboBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Any key other than Return marks the box as changed but not written (yellow);
			// mComboBox_Leave uses that color as its signal.
			if (e.KeyCode != Keys.Return)
			{
				// change combo box back color to yellow
				mComboBox.BackColor = CogToolPropertyProvider.UserChangeNotWrittenBackColor;
				return;
			}

			// enter was pressed
			// process input
			bool bOK = ProcessComboBoxInput();

			// execute acquire if electric and ok
			if (bOK)
				if (mPropertyProvider.ElectricProvider.Active)
					mPropertyProvider.ExecuteElectricDelegate();
		}

		private void mComboBox_Leave(object sender, EventArgs e)
		{
			// The back color holds the pending state: input is committed on leave only if keys
			// were typed since the last commit or rebuild.
			if (mComboBox.BackColor == CogToolPropertyProvider.UserChangeNotWrittenBackColor)
			{
				// process input
				bool bOK = ProcessComboBoxInput();

				// execute acquire if electric and ok
				if (bOK)
					if (mPropertyProvider.ElectricProvider.Active)
						mPropertyProvider.ExecuteElectricDelegate();
			}
		}

		#endregion

		#region VisionData: event handling

		/// <summary>
		/// Removal with new delegate instances works because delegates compare by target and
		/// method. It must run before mTree is replaced, or the handlers stay attached to the old
		/// tree; Dispose also calls it.
		/// </summary>
		private void UnsubscribeFromTreeEvents()
		{
			if (mTree == null)
				return;
			mTree.NameChanged -= new CogNameChangedEventHandler(mTree_NameChanged);
			mTree.SpaceAdded -= new CogSpaceAddedEventHandler(mTree_SpaceAdded);
			mTree.SubtreeDeleted -= new CogSubtreeDeletedEventHandler(mTree_SubtreeDeleted);
			mTree.SubtreeMoved -= new CogSubtreeMovedEventHandler(mTree_SubtreeMoved);
			mTree.TreeAdded -= new CogTreeAddedEventHandler(mTree_TreeAdded);
		}

		private void SubscribeToTreeEvents()
		{
			if (mTree == null)
				return;
			mTree.NameChanged += new CogNameChangedEventHandler(mTree_NameChanged);
			mTree.SpaceAdded += new CogSpaceAddedEventHandler(mTree_SpaceAdded);
			mTree.SubtreeDeleted += new CogSubtreeDeletedEventHandler(mTree_SubtreeDeleted);
			mTree.SubtreeMoved += new CogSubtreeMovedEventHandler(mTree_SubtreeMoved);
			mTree.TreeAdded += new CogTreeAddedEventHandler(mTree_TreeAdded);
		}

		#endregion

		#region VisionData: main properties

		/// <summary>
		/// Runs at once even when the finish step is queued, so the old subscriptions stop and the
		/// VisionData getter returns the new object right away.
		/// </summary>
		private void SetVisionDataStart(IPellaRioData aVisionData)
		{
			// start everything going
			// unsubscribe from old
			UnsubscribeFromTreeEvents();
			UnsubscribeFromVisionDataChangedEvent();

			mVisionData = aVisionData;
		}
		/// <summary>
		/// Reads the tree from the new data, subscribes to it and to the vision data, then rebuilds
		/// the control from that tree.
		/// </summary>
		private void SetVisionDataFinish(IPellaRioData aVisionData)
		{
			// finish job
			mTree = Cog3DVisionDataUtils.GetCoordinateSpaceTree3D(aVisionData);

			// subscribe to new
			SubscribeToTreeEvents();
			SubscribeToVisionDataChangedEvent();

			SetupControl();
		}
		/// <summary>
		/// Only the finish step is deferred, onto LoopSafeDelegateQueue, when the subject is in
		/// use.
		/// </summary>
		private void SetVisionDataSafely(IPellaRioData aVisionData)
		{
			SetVisionDataStart(aVisionData);

			if (SubjectInUse)
			{
				mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
					new DelegateQueueItem(
					new SetVisionDataFinishDelegate(SetVisionDataFinish),
				// --- parameters ---
					aVisionData));
			}
			else
			{
				SetVisionDataFinish(aVisionData);
			}
		}

		/// <summary>
		/// Gets or sets the vision data whose 3D coordinate space tree
		/// supplies the space names offered by this control.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public IPellaRioData VisionData
		{
			get
			{
				return mVisionData;
			}
			set
			{
				// Setting the same reference again is a no-op, which avoids a needless resubscribe
				// and rebuild.
				if (mVisionData == value)
					return;
				SetVisionDataSafely(value);
			}
		}
		#endregion

		#region VisionData: event handling

		private delegate void SetVisionDataFinishDelegate(IPellaRioData aVisionData);

		/// <summary>
		/// Moves to the UI thread with a blocking Invoke before touching controls. Changes without
		/// the 2 bit in the state flags are ignored; otherwise the tree is reread and resubscribed,
		/// and the control is rebuilt.
		/// </summary>
		private void mVisionData_Changed(object sender, CogChangedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new CogChangedEventHandler(mVisionData_Changed), new object[] { sender, e });
				return;
			}

			// only react to input vision data changes
			if ((e.StateFlags & 2L) == 0)
				return;

			// unsubscribe from old tree
			UnsubscribeFromTreeEvents();

			// obtain new tree
			mTree = Cog3DVisionDataUtils.GetCoordinateSpaceTree3D(mVisionData);

			// subscribe to new
			SubscribeToTreeEvents();

			// change labels and controls
			SetupControl();
		}

		// Tree has changed
		private void TreeChangeReact()
		{
			// All five tree events arrive here and are moved to the UI thread, and each one
			// rebuilds the whole control.
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(this.TreeChangeReact));
				return;
			}

			SetupControl();
		}

		// Tree event handlers
		private void mTree_TreeAdded(object sender, CogTreeAddedEventArgs e)
		{
			TreeChangeReact();
		}
		private void mTree_SubtreeMoved(object sender, CogSubtreeMovedEventArgs e)
		{
			TreeChangeReact();
		}
		private void mTree_SubtreeDeleted(object sender, CogSubtreeDeletedEventArgs e)
		{
			TreeChangeReact();
		}
		private void mTree_SpaceAdded(object sender, CogSpaceAddedEventArgs e)
		{
			TreeChangeReact();
		}
		private void mTree_NameChanged(object sender, CogNameChangedEventArgs e)
		{
			TreeChangeReact();
		}

		#endregion

		// ReadOnly
		/// <summary>
		/// Puts the edit control into read-only mode. Read-only mode
		/// uses a TextBox instead of a ComboBox and relabels the
		/// tool tip to not mention typing in an entry. Read-only
		/// mode does not alter the behavior of the other properties.
		/// </summary>
		public bool ReadOnly
		{
			set
			{
				// Only a real change reruns setup, which swaps which editor is visible.
				if (mReadOnly == value)
					return;
				mReadOnly = value;
				SetupControlSafely();
			}
			get
			{
				return mReadOnly;
			}
		}

		#region Subject: event handling

		/// <summary>
		/// Rebuilds after the base has taken up the new subject.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			SetupControl();
		}

		/// <summary>
		/// Rebuilds only when the state flags include the 1024 bit; other subject changes leave the
		/// display as it is.
		/// </summary>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);

			// react to property change
			if ((e.StateFlags & 1024L) != 0)
				SetupControl();
		}

		#endregion

		#region Other control events

		/// <summary>
		/// Enablement depends on both EnableDelegateQueuing and SubjectInUse, so changes to either
		/// one recompute it.
		/// </summary>
		protected override void EnableDelegateQueuingChanged()
		{
			base.EnableDelegateQueuingChanged();
			SetupEnablement();
		}

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			SetupEnablement();
		}

		#endregion

		#region Setup sub-functions

		/// <summary>
		/// Both editors are enabled only when a subject exists, VisionData passes
		/// Is3DInputVisionData, and the subject is not in use without queuing allowed. Both get the
		/// same state whichever is visible.
		/// </summary>
		private void SetupEnablement()
		{
			bool bEnable = true;

			// do not enable if no subject:
			if (Subject == null)
				bEnable = false;

			// do not enable if not 3D input image
			else if (!Cog3DVisionDataUtils.Is3DInputVisionData(VisionData))
				bEnable = false;

			// do not enable if in use, but not allowed to queue
			else if (SubjectInUse && (!EnableDelegateQueuing))
				bEnable = false;

			// enable or disable the controls
			mTextBox.Enabled = bEnable;
			mComboBox.Enabled = bEnable;
		}

		private void SetupTipText()
		{
			// Shows the current name in long form, for example "*" followed by the screen-space
			// text.
			string sText = (Subject == null) ? mTipNoSubject :
				mTipCurrentSSN3D + LongFromShortName(Subject.SelectedSpaceName3D);
			mToolTips.SetToolTip(mLabel, sText);
			mToolTips.SetToolTip(mTextBox, sText);
			mToolTips.SetToolTip(mComboBox, sText);
		}

		/// <summary>
		/// Resolves the current name against the root and counts the matching names: more than one
		/// adds the duplicate suffix, and none adds the not-in-tree suffix except for "#". On an
		/// exception it adds the not-in-tree suffix and passes the error out through the ref
		/// parameters. Not-in-tree takes precedence over duplicate, and with no subject or no tree
		/// the label stays plain.
		/// </summary>
		private void SetupLabel(ref bool bInvalidName, ref string sErrMsg)
		{
			if (ReadOnly)
			{
				mLabel.Text = mLabelNormal;
				return;
			}

			bool bNotInTreeWarning = false;
			bool bTooManyMatchingNames = false;
			if ((Subject != null) && (mTree != null))
			{
				string sShortName = Subject.SelectedSpaceName3D;
				try
				{
					int nMatchingNames = mTree.FindNames(
						mTree.ResolvePartialName(mTree.RootName, sShortName)).Count;
					if (nMatchingNames > 1)
					{
						bTooManyMatchingNames = true;
					}
					else if (nMatchingNames == 0)
					{
						if (sShortName != "#")
						{
							// ok:  non-exactness is allowed in all cases except "#"
							bNotInTreeWarning = true;
						}
					}
				}
				catch (Exception e)
				{
					bNotInTreeWarning = true;
					bInvalidName = true;
					sErrMsg = e.Message;
				}
			}

			if (bNotInTreeWarning)
				mLabel.Text = mLabelNormal + mLabelNotInTree;
			else if (bTooManyMatchingNames)
				mLabel.Text = mLabelNormal + mLabelDuplicate;
			else
				mLabel.Text = mLabelNormal;
		}

		private void SetupTextBox()
		{
			// Only the visibility of the text box is set here; SetupComboBox sets the combo box's
			// visibility to the opposite.
			mTextBox.Visible = ReadOnly;
			if (!ReadOnly)
				return;

			string sTemp = (Subject == null) ? "" :
				LongFromShortName(Subject.SelectedSpaceName3D);
			mTextBox.Text = sTemp;
		}

		/// <summary>
		/// Selects the item just added; it does nothing on an empty list. The SelectedIndex change
		/// raises SelectedIndexChanged, which mControlFlag suppresses during setup.
		/// </summary>
		private void SelectLastItemInComboBox()
		{
			int nItemsInCombo = mComboBox.Items.Count;
			if (nItemsInCombo < 1)
				return;

			mComboBox.SelectedIndex = nItemsInCombo - 1;

			// the above SelectedIndex assignment messes with the Text member, so:
			mComboBox.SelectedItem = mComboBox.Items[mComboBox.SelectedIndex];
		}

		/// <summary>
		/// Refills the list. With no subject, the list is left empty with the default color; with
		/// no tree, it holds only the current name. Otherwise the current name comes first when it
		/// is neither in the tree nor special, then ".", "#" and "@", then "*" only if it is
		/// current, then the tree names. For example, current "Foo" outside the tree gives "Foo",
		/// the special items and then the tree names, with "Foo" selected.
		/// </summary>
		private void SetupComboBox(ref bool bInvalidName, ref string sErrMsg)
		{
			mComboBox.Visible = !ReadOnly;
			if (ReadOnly)
				return;

			mComboBox.Items.Clear();
			mComboBox.Text = "";
			mComboBox.SelectedIndex = -1;
			mComboBox.BackColor = (Subject == null) ? Control.DefaultBackColor :
				CogToolPropertyProvider.ValueWrittenBackColor;
			if (Subject == null)
				return;

			string sLongName;

			// deal with first item
			string sCurrentName = Subject.SelectedSpaceName3D;
			if (mTree == null)
			{
				sLongName = LongFromShortName(sCurrentName);
				mComboBox.Items.Add(sLongName);
				SelectLastItemInComboBox();
				return;
			}

			// setup list
			List<string> listNames = mTree.AllChildNames(mTree.RootName,
				CogSpaceTreePathnameConstants.StartingFromRoot, false);
			int nListCount = listNames.Count;
			string sCurrentResolvedName = "";
			int nIndex;
			try
			{
				sCurrentResolvedName = mTree.ResolvePartialName(mTree.RootName, sCurrentName);
			}
			catch (Exception e)
			{
				bInvalidName = true;
				sErrMsg = e.Message;
			}
			// nIndex is a position in listNames, not in the combo box. It stays -1 when SetupLabel
			// or the resolve above flagged the name as invalid, so no tree entry gets selected.
			nIndex = (bInvalidName) ? -1 : listNames.IndexOf(sCurrentResolvedName);
			bool bCurrentNameInList = ((!bInvalidName) && (nIndex >= 0));
			bool bSpecialName1 = (sCurrentName == "@");
			bool bSpecialName2 = (sCurrentName == ".");
			bool bSpecialName3 = (sCurrentName == "#");
			bool bSpecialName4 = (sCurrentName == "*");
			bool bIsSpecialName = bSpecialName1 || bSpecialName2 || bSpecialName3 || bSpecialName4;
			// Adds the unknown name so the box still shows what the subject holds.
			if ((!bCurrentNameInList) && (!bIsSpecialName))
			{
				sLongName = LongFromShortName(sCurrentName);
				mComboBox.Items.Add(sLongName);
				SelectLastItemInComboBox();
			}

			// setup all the special names
			mComboBox.Items.Add(LongFromShortName(("."))); if (bSpecialName2) SelectLastItemInComboBox();
			mComboBox.Items.Add(LongFromShortName(("#"))); if (bSpecialName3) SelectLastItemInComboBox();
			mComboBox.Items.Add(LongFromShortName(("@"))); if (bSpecialName1) SelectLastItemInComboBox();
			// "*" is offered only when it is already the current name.
			if (bSpecialName4)
			{
				mComboBox.Items.Add(LongFromShortName(("*")));
				SelectLastItemInComboBox();
			}

			// setup all the normal names
			for (int i = 0; i < nListCount; i++)
			{
				// Explicitly exclude the global space because it is never
				// a valid choice for this property.
				string sShortName = listNames[i];
				// The tree's own "@" entry is dropped here; the special "@" item added above is
				// the only "@" item in the list.
				if (sShortName == "@")
					continue;

				// we got a good name:  setup it up
				sLongName = LongFromShortName(sShortName);
				mComboBox.Items.Add(sLongName);
				// i counts every listNames entry, including the skipped ones, so it lines up with
				// the IndexOf result.
				if (i == nIndex)
					SelectLastItemInComboBox();
			}
		}

		/// <summary>
		/// Both SetupLabel and SetupComboBox may set the shared error flag, and an error found by
		/// SetupLabel also stops SetupComboBox from selecting a tree entry. The error is reported
		/// once, at the end, after enablement is set, and the using block releases the flag even if
		/// a step throws.
		/// </summary>
		private void SetupControl()
		{
			using (mControlFlag.StartUsing())
			{
				bool bInvalidName = false;
				string sErrMsg = "";

				// start assuming a normal (input image) name
				SetupTipText();
				SetupLabel(ref bInvalidName, ref sErrMsg);

				// set up the realer stuff
				SetupTextBox();
				SetupComboBox(ref bInvalidName, ref sErrMsg);

				// deal with enablement
				SetupEnablement();

				// react to invalid name issue
				if (bInvalidName)
				{
					ReactToInvalidName(sErrMsg);
				}
			}
		}

		/// <summary>
		/// While the subject is in use, the rebuild is queued on LoopSafeDelegateQueue; otherwise
		/// it runs directly.
		/// </summary>
		private void SetupControlSafely()
		{
			if (SubjectInUse)
			{
				mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
					new DelegateQueueItem(
					new MethodInvoker(this.SetupControl)));
			}
			else
			{
				SetupControl();
			}
		}
		#endregion
	}
}
