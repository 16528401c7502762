/*
 * Edits a shape's selected space name. In editable mode a combo box lists the special names and
 * every full name in the coordinate space tree of the assigned Image. In read-only mode a text box
 * shows the current name. Short names such as "#" are shown as longer localized strings and mapped
 * back when the user commits input. Writes go to the subject directly, or through the property
 * provider's delegate queue while the subject is in use. Image and tree events all lead to
 * SetupControl, which rebuilds the whole display while mControlFlag is held, so that repopulating
 * the list does not write back to the subject.
 */
#region Using directives

using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Diagnostics.CodeAnalysis;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

#endregion

namespace Cognex.VisionPro
{
    /// <summary>
    /// This is the control used to specify a shape's selected space name.
    /// </summary>
	[ToolboxBitmap(typeof(CogSelectedSpaceNameEditV2), "Bitmaps.CogSelectedSpaceName.bmp")]
	[ToolboxItem(true)]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public class CogSelectedSpaceNameEditV2 : CogEditControlBaseV2
    {
		#region Constructors

		/// <summary>
		/// Default constructor for CogSelectedSpaceNameEditV2.
		/// </summary>
		public CogSelectedSpaceNameEditV2()
            : this(false, false) { }

        /// <summary>
        /// Constructor allowing InUse to be specified
        /// </summary>
        public CogSelectedSpaceNameEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            mImage = null;
            mTree = null;
            mReadOnly = false;
            // Held only while SetupControl runs; mComboBox_SelectedIndexChanged checks it to
            // ignore selections made by the rebuild itself.
            mControlFlag = new CogInUseFlag();
            mLabelNormal = GetLocalText("RkSSNLabelNormal");
            // Suffixes start with a space because they are appended to mLabelNormal or to a
            // one-character short name, e.g. "#" followed by " " and the pixel-space text.
            mLabelNotInTree = " " + GetLocalText("RkSSNLabelNotInTree");
            mLabelDuplicate = " " + GetLocalText("RkSSNLabelDuplicate");
            mUseInputImageSpace = " " + GetLocalText("RkSSNUseInputImageSpace");
            mUsePixelSpace = " " + GetLocalText("RkSSNUsePixelSpace");
            mUseRootSpace = " " + GetLocalText("RkSSNUseRootSpace");
            mUseScreenSpace = " " + GetLocalText("RkSSNUseScreenSpace");
            mTipNoSubject = GetLocalText("RkSSNTipNoSubject");
            // The trailing space separates the tip prefix from the long name appended in
            // SetupTipText.
            mTipCurrentSSN = GetLocalText("RkSSNTipCurrentSSN") + " ";

            mToolTips.SetToolTip(mComboBox, mTipNoSubject);
            mToolTips.SetToolTip(mTextBox, mTipNoSubject);
            mLabel.Text = mLabelNormal;

            mTextBox.BackColor = SystemColors.Control;
            mComboBox.BackColor = SystemColors.Control;
            mComboBox.SelectedIndexChanged += new EventHandler(mComboBox_SelectedIndexChanged);
            mComboBox.KeyDown += new KeyEventHandler(mComboBox_KeyDown);
            mComboBox.Leave += new EventHandler(mComboBox_Leave);

            SubjectInUse = subjectInUse;
        }
		#endregion

        #region Private data

        /// <summary>
        /// Bit in an image Changed event's StateFlags that signals a new coordinate space tree.
        /// </summary>
        private const long ImageStateTreeFlag = 2L;
        /// <summary>
        /// Bit in the subject's Changed StateFlags that triggers a redisplay.
        /// </summary>
        private const long ShapeStateValuesFlag = 1L;

        private ICogImage mImage;
        private CogCoordinateSpaceTree mTree;
        private bool mReadOnly;
        private CogInUseFlag mControlFlag;
        private string mLabelNormal;
        private string mLabelNotInTree;
        private string mLabelDuplicate;
        private string mUseInputImageSpace;
        private string mUsePixelSpace;
        private string mUseRootSpace;
        private string mUseScreenSpace;
        private string mTipNoSubject;
        private string mTipCurrentSSN;

        #endregion

        #region Private methods

        private string GetLocalText(string sKeyString)
        {
            return CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogControlsResourceKeys), sKeyString);
        }

        /// <summary>
        /// Inverse of LongFromShortName. Only an exact match to one of the four special long
        /// strings maps back, e.g. "@" plus the root text gives "@". Typed full names pass through
        /// unchanged.
        /// </summary>
        private string ShortFromLongName(string sLongName)
        {
            string result;
            string sLongInputImage = "." + mUseInputImageSpace;
            string sLongPixel = "#" + mUsePixelSpace;
            string sLongRoot = "@" + mUseRootSpace;
            string sLongScreen = "*" + mUseScreenSpace;
            if (sLongName == sLongInputImage)
            {
                result = ".";
            }
            else if (sLongName == sLongPixel)
            {
                result = "#";
            }
            else if (sLongName == sLongRoot)
            {
                result = "@";
            }
            else if (sLongName == sLongScreen)
            {
                result = "*";
            }
            else
            {
                result = sLongName;
            }
            return result;
        }

        /// <summary>
        /// The four special names get their localized suffix; any tree name is returned as is.
        /// </summary>
        private string LongFromShortName(string sShortName)
        {
            string result;
            if (sShortName == ".")
            {
                result = sShortName + mUseInputImageSpace;
            }
            else if (sShortName == "#")
            {
                result = sShortName + mUsePixelSpace;
            }
            else if (sShortName == "@")
            {
                result = sShortName + mUseRootSpace;
            }
            else if (sShortName == "*")
            {
                result = sShortName + mUseScreenSpace;
            }
            else
            {
                result = sShortName;
            }
            return result;
        }

        /// <summary>
        /// In read-only mode invalid names are ignored silently. Otherwise the combo box is colored
        /// as an error and a modal message box is shown.
        /// </summary>
        void ReactToInvalidName(string sMsg)
		{
			if (mReadOnly)
			{
				return;
			}
			mComboBox.BackColor = CogToolPropertyProvider.ErrorBackColor;
			MessageBox.Show(sMsg, "Selected Space Name", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

        #region Control to Subject

        // This function must be thread-safe!
        private void SetSelectedSpaceName(string sShortName)
		{
			if (Subject == null)
			{
				return;
			}
			// The subject may reject the name by throwing; the exception's message is shown to the
			// user instead of propagating.
			try
			{
				Subject.SelectedSpaceName = sShortName;
			}
			catch (Exception e)
			{
				ReactToInvalidName(e.Message);
			}
		}

        // This function must be thread-safe!
        delegate void SetSelectedSpaceNameDelegate(String sShortName);
		private void SetSelectedSpaceNameSafely(string sShortName)
		{
			// While the subject is in use the write is queued with its argument, not performed
			// immediately.
			if (SubjectInUse)
			{
				mPropertyProvider.DelegateQueue.Enqueue(
					new DelegateQueueItem(
					new SetSelectedSpaceNameDelegate(SetSelectedSpaceName),
					sShortName));
			}
			else
			{
				SetSelectedSpaceName(sShortName);
			}
		}

        #endregion

        #region Control input

		/// <summary>
		/// Get the short selected space name from the text of the control.
		/// </summary>
		private string GetSelectedSpaceNameFromComboBox()
		{
			// A negative SelectedIndex means the text was typed, so Text is used; otherwise the
			// chosen list item's string is used.
			string sLongName = mComboBox.SelectedIndex < 0 ? mComboBox.Text : mComboBox.SelectedItem.ToString();
			string sShortName = ShortFromLongName(sLongName);
			return sShortName;
		}

		private void mComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Returns early for selection changes caused by SetupControl repopulating the list.
			if (mControlFlag.InUse)
			{
				return;
			}
			string sShortName = GetSelectedSpaceNameFromComboBox();
			SetSelectedSpaceNameSafely(sShortName);
			if (mPropertyProvider.ElectricProvider.Active && (mPropertyProvider.ExecuteElectricDelegate != null))
			{
				mPropertyProvider.ExecuteElectricDelegate();
			}
		}

		private bool ProcessComboBoxInput()
		{
			string sShortName = GetSelectedSpaceNameFromComboBox();
            string sErrMsg;
            // On success the box is colored as written and the name is sent. On failure the error
            // is shown. The result tells callers whether to run the electric delegate.
            bool bOK = CogMisc.CheckSpaceNameSyntax(sShortName, true, out sErrMsg);
            if (bOK)
			{
				mComboBox.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
				SetSelectedSpaceNameSafely(sShortName);
			}
			else
			{
				ReactToInvalidName(sErrMsg);
			}
			return bOK;
		}

		private void mComboBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Any key other than Return only marks the box as changed-but-not-written;
			// mComboBox_Leave reads that color as its dirty flag.
			if (e.KeyCode != Keys.Return)
			{
				mComboBox.BackColor = CogToolPropertyProvider.UserChangeNotWrittenBackColor;
				return;
			}
			bool bOK = ProcessComboBoxInput();
			if (bOK && mPropertyProvider.ElectricProvider.Active && (mPropertyProvider.ExecuteElectricDelegate != null))
			{
				mPropertyProvider.ExecuteElectricDelegate();
			}
		}

		private void mComboBox_Leave(object sender, EventArgs e)
		{
			// Only text edited since the last commit is processed on leaving, so tabbing through
			// an unchanged box writes nothing.
			bool bModified = (mComboBox.BackColor == CogToolPropertyProvider.UserChangeNotWrittenBackColor);
			if (bModified)
			{
				bool bOK = ProcessComboBoxInput();
				if (bOK && mPropertyProvider.ElectricProvider.Active && (mPropertyProvider.ExecuteElectricDelegate != null))
				{
					mPropertyProvider.ExecuteElectricDelegate();
				}
			}
		}
		#endregion

		#endregion

		#region Public properties

		/// <summary>
		/// Get or set the Subject of this property control (an ICogShape).
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ICogShape Subject
        {
            get { return GetSubject() as ICogShape; }
            set { SetSubject(value); }
        }

        /// <summary>
        /// Handlers must be removed from the current mTree before it is replaced, or the old tree
        /// keeps driving rebuilds.
        /// </summary>
        private void UnsubscribeFromTreeEvents()
        {
            if (mTree == null)
            {
                return;
            }
            mTree.NameChanged -= new CogNameChangedEventHandler(mTree_NameChanged);
            mTree.SpaceAdded -= new CogSpaceAddedEventHandler(mTree_SpaceAdded);
            mTree.SubtreeDeleted -= new CogSubtreeDeletedEventHandler(mTree_SubtreeDeleted);
            mTree.SubtreeMoved -= new CogSubtreeMovedEventHandler(mTree_SubtreeMoved);
            mTree.TreeAdded -= new CogTreeAddedEventHandler(mTree_TreeAdded);
        }

        private void SubscribeToTreeEvents()
        {
            if (mTree == null)
            {
                return;
            }
            mTree.NameChanged += new CogNameChangedEventHandler(mTree_NameChanged);
            mTree.SpaceAdded += new CogSpaceAddedEventHandler(mTree_SpaceAdded);
            mTree.SubtreeDeleted += new CogSubtreeDeletedEventHandler(mTree_SubtreeDeleted);
            mTree.SubtreeMoved += new CogSubtreeMovedEventHandler(mTree_SubtreeMoved);
            mTree.TreeAdded += new CogTreeAddedEventHandler(mTree_TreeAdded);
        }

        // This function must be thread-safe!
        delegate void SetImageFinishDelegate(ICogImage aImg);
        /// <summary>
        /// Runs at once: detaches from the old image and tree and stores the new image, so the
        /// Image getter reflects the change immediately.
        /// </summary>
        private void SetImageStart(ICogImage aImg)
		{
			UnsubscribeFromTreeEvents();
			if (mImage != null)
			{
				mImage.Changed -= new CogChangedEventHandler(mImage_Changed);
			}
			mImage = aImg;
		}

		private void SetImageFinish(ICogImage aImg)
		{
			UnsubscribeFromTreeEvents();
			// Reads mImage rather than aImg, so a queued call uses whatever image is current when
			// it finally runs.
			mTree = (mImage == null) ? null : mImage.CoordinateSpaceTree;
			SubscribeToTreeEvents();
			if (mImage != null)
			{
				// Removing before adding keeps exactly one subscription even if this runs more
				// than once for the same image.
				mImage.Changed -= new CogChangedEventHandler(mImage_Changed);
				mImage.Changed += new CogChangedEventHandler(mImage_Changed);
			}
			SetupControl();
		}

		/// <summary>
		/// Only the finish step, which reads the tree and rebuilds, goes through the loop-safe
		/// queue while the subject is in use.
		/// </summary>
		private void SetImageSafely(ICogImage aImg)
		{
			SetImageStart(aImg);
			if (SubjectInUse)
			{
				mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
                        new DelegateQueueItem(new SetImageFinishDelegate(SetImageFinish), aImg));
			}
			else
			{
				SetImageFinish(aImg);
			}
		}

		/// <summary>
		/// Get or set the Image, which defines the Coordinate space Tree.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ICogImage Image 
		{
			get
			{
				return mImage;
			}
			set
			{
				// Reference comparison: assigning the same image again does nothing.
				if(mImage == value)
				{
					return;
				}
				SetImageSafely(value);
			}
		}

		private void mImage_Changed(object sender, CogChangedEventArgs e)
		{
			// Image events may arrive on another thread; they are marshalled to the UI thread with
			// a blocking Invoke.
			if (this.InvokeRequired)
			{
				this.Invoke(new CogChangedEventHandler(mImage_Changed), new object[] { sender, e });
				return;
			}
			// Image changes that do not replace the tree are ignored.
			if ((e.StateFlags & ImageStateTreeFlag) == 0)
			{
				return;
			}
			UnsubscribeFromTreeEvents();
			mTree = mImage.CoordinateSpaceTree;
			SubscribeToTreeEvents();
			SetupControl();
		}

		/// <summary>
		/// All five tree events share this path: any structural or name change rebuilds the full
		/// list.
		/// </summary>
		private void TreeChangeReact()
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(TreeChangeReact), null);
				return;
			}
			SetupControl();
		}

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

        public bool ReadOnly
        {
            get
            {
                return mReadOnly;
            }
            set
            {
                if (value == mReadOnly)
                {
                    return;
                }
                mReadOnly = value;
                // While the subject is in use the rebuild is queued rather than run now.
                SetupControlSafely();
            }
        }

        #endregion

        #region Subject interaction

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            SetupControl();
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
            // Only the values bit triggers a rebuild; other subject changes are handled by the
            // base alone.
            if ((e.StateFlags & ShapeStateValuesFlag) != 0)
            {
                SetupControl();
            }
        }

        #endregion

        #region Delegate queue interaction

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

		#region Setup methods

		/// <summary>
		/// Both boxes are disabled with no subject, with no Image, or when the subject is in use
		/// and delegate queuing is off.
		/// </summary>
		private void SetupEnablement()
        {
            bool bEnable = true;
            if (Subject == null)
            {
                bEnable = false;
            }
            else if (Image == null)
            {
                bEnable = false;
            }
            else if (SubjectInUse && !EnableDelegateQueuing)
            {
                bEnable = false;
            }
            mTextBox.Enabled = bEnable;
            mComboBox.Enabled = bEnable;
		}

		private void SetupTipText()
		{
			// Shows the long form of the current name, e.g. the current-name prefix followed by
			// "#" and the pixel-space text.
			string sTip = (Subject == null) ? mTipNoSubject : (mTipCurrentSSN + LongFromShortName(Subject.SelectedSpaceName));
			mToolTips.SetToolTip(mLabel, sTip);
			mToolTips.SetToolTip(mTextBox, sTip);
			mToolTips.SetToolTip(mComboBox, sTip);
		}

		/// <summary>
		/// Read-only mode always shows the plain label. Otherwise the name is resolved from the
		/// tree root and matching full names are counted. More than one match gives the duplicate
		/// suffix. None gives the not-in-tree suffix, except for "#". A resolve error is reported
		/// back through the ref parameters.
		/// </summary>
		private void SetupLabelParameters(ref bool bInvalidName, ref string sErrMsg)
		{
			if (ReadOnly)
			{
				mLabel.Text = mLabelNormal;
				return;
			}
			bool bNotInTree = false;
			bool bDuplicated = false;
			// With no subject or no tree, both flags stay false and the plain label is used.
			if ((Subject != null) && (mTree != null))
			{
				string ssn = Subject.SelectedSpaceName;
				try
				{
					CogStringCollection cogStringCollection = mTree.FindNames(mTree.ResolvePartialName(mTree.RootName, ssn));
					int matchCount = cogStringCollection.Count;
					if (matchCount > 1)
					{
						bDuplicated = true;
					}
					else if ((matchCount == 0) && (ssn != "#"))
					{
						bNotInTree = true;
					}
				}
				catch (Exception e)
				{
					bNotInTree = true;
					bInvalidName = true;
					sErrMsg = e.Message;
				}
			}
			if (bNotInTree)
			{
				mLabel.Text = mLabelNormal + mLabelNotInTree;
				return;
			}
			if (bDuplicated)
			{
				mLabel.Text = mLabelNormal + mLabelDuplicate;
				return;
			}
			mLabel.Text = mLabelNormal;
		}

		private void SetupTextBox()
		{
			// The text box is shown only in read-only mode, the combo box only otherwise; both
			// occupy the same place.
			mTextBox.Visible = mReadOnly;
			if (!mReadOnly)
			{
				return;
			}
			string sName = (Subject == null) ? "" : (LongFromShortName(Subject.SelectedSpaceName));
			mTextBox.Text = sName;
		}

		/// <summary>
		/// Each populate step adds an item and calls this to make the just-added item current.
		/// </summary>
		private void SelectLastItemInComboBox()
		{
			int itemCount = mComboBox.Items.Count;
			if (itemCount < 1)
			{
				return;
			}
			mComboBox.SelectedIndex = itemCount - 1;
			mComboBox.SelectedItem = mComboBox.Items[mComboBox.SelectedIndex];
		}

		private void SetupComboBox(ref bool bInvalidName, ref string sErrMsg)
		{
			mComboBox.Visible = !mReadOnly;
			if (mReadOnly)
			{
				return;
			}
			// Cleared and reset so that no earlier text or selection survives the rebuild.
			mComboBox.Items.Clear();
			mComboBox.Text = "";
			mComboBox.SelectedIndex = -1;
			mComboBox.BackColor = ((Subject == null) ? SystemColors.Control : CogToolPropertyProvider.ValueWrittenBackColor);
			if (Subject == null)
			{
				return;
			}
			string sLongName;
			string ssn = Subject.SelectedSpaceName;
			// Without a tree, only the current name is listed and selected.
			if (mTree == null)
			{
				sLongName = LongFromShortName(ssn);
				mComboBox.Items.Add(sLongName);
				SelectLastItemInComboBox();
				return;
			}
			// Full names of every space under the root. The root itself is skipped below because
			// it is already listed as the "@" entry.
			CogStringCollection allNames = mTree.AllChildNames(mTree.RootName, CogSpaceTreePathnameConstants.Full, false);
            int countAll = allNames.Count;
            string rssn = "";
			try
			{
				rssn = mTree.ResolvePartialName(mTree.RootName, ssn);
			}
			catch (Exception e)
			{
				bInvalidName = true;
				sErrMsg = e.Message;
			}
			// A bInvalidName set earlier by SetupLabelParameters also lands here and forces -1, so
			// no tree entry is selected.
			int ssnIdx = bInvalidName ? -1 : allNames.IndexOf(rssn);
			bool ssnInAll = !bInvalidName && (ssnIdx >= 0);
			bool isRoot = (ssn == "@");
			bool isInputImage = (ssn == ".");
			bool isPixel = (ssn == "#");
			bool isScreen = (ssn == "*");
			bool ssnIsSpecial = isInputImage || isPixel || isRoot || isScreen;
			// A name that is neither found in the tree nor special is listed first and selected,
			// so the current value stays visible.
			if (!ssnInAll && !ssnIsSpecial)
			{
				sLongName = LongFromShortName(ssn);
				mComboBox.Items.Add(sLongName);
				SelectLastItemInComboBox();
			}
			mComboBox.Items.Add(LongFromShortName("."));
			if (isInputImage)
			{
				SelectLastItemInComboBox();
			}
			mComboBox.Items.Add(LongFromShortName("#"));
			if (isPixel)
			{
				SelectLastItemInComboBox();
			}
			mComboBox.Items.Add(LongFromShortName("@"));
			if (isRoot)
			{
				SelectLastItemInComboBox();
			}
			// Screen space is listed only when it is the current name, unlike ".", "#" and "@".
			if (isScreen)
			{
                mComboBox.Items.Add(LongFromShortName("*"));
				SelectLastItemInComboBox();
			}
			// Selection compares i with ssnIdx, the position in allNames, not in the combo box. If
			// rssn is allNames[3], the item added at i = 3 is selected even though special entries
			// precede it.
			for (int i = 0; i < countAll; i++)
			{
				string sName = allNames[i];
				if (sName == "@")
				{
					continue;
				}
				sLongName = LongFromShortName(sName);
				mComboBox.Items.Add(sLongName);
				if (i == ssnIdx)
				{
					SelectLastItemInComboBox();
				}
			}
		}

		private void SetupControl()
		{
			// The flag stays held across every step, so selection changes made while repopulating
			// are not written back.
			using (mControlFlag.StartUsing())
			{
				bool bInvalidName = false;
				string sErrMsg = "";
				SetupTipText();
				SetupLabelParameters(ref bInvalidName, ref sErrMsg);
				SetupTextBox();
				SetupComboBox(ref bInvalidName, ref sErrMsg);
				SetupEnablement();
				// Errors from the label and combo steps are reported once, after every part of the
				// control has been updated.
				if (bInvalidName)
				{
					ReactToInvalidName(sErrMsg);
				}
			}
		}
		private void SetupControlSafely()
		{
			if (SubjectInUse)
			{
				mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(SetupControl), null));
			}
			else
			{
				SetupControl();
			}
		}

		#endregion

		#region Disposal
		protected override void Dispose(
			bool disposing
			)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Tree and image handlers are detached so these sources stop calling into the disposed
			// control.
			UnsubscribeFromTreeEvents();
			if (mImage != null)
			{
				mImage.Changed -= new CogChangedEventHandler(mImage_Changed);
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// The combo box and text box start disabled and are enabled only by SetupEnablement; the
		/// text box also starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.mLabel = new System.Windows.Forms.Label();
			this.mComboBox = new ComboBox();
			this.mTextBox = new TextBox();
			this.SuspendLayout();
			// 
			// mLabel
			// 
			this.mLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.mLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", (System.Single)(8.25), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (System.Byte)(0));
			this.mLabel.Location = new System.Drawing.Point(5, -1);
			this.mLabel.Name = "mLabel";
			this.mLabel.Size = new System.Drawing.Size(192, 14);
			this.mLabel.TabIndex = 0;
			this.mLabel.Text = "Selected Space Name:";
			//
			// mComboBox
			// 
			mComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			mElectricProvider.SetElectric(mComboBox, true);
			mElectricProvider.SetElectricIconPadding(mComboBox, -1);
			mComboBox.Enabled = false;
			mComboBox.FormattingEnabled = true;
			mComboBox.Location = new System.Drawing.Point(8, 12);
			mComboBox.Name = "mComboBox";
			mComboBox.Size = new System.Drawing.Size(225, 21);
			mComboBox.TabIndex = 1;
			mToolTips.SetToolTip(mComboBox, "The combobox tip.");
			// 
			// mTextBox
			// 
			mTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			mTextBox.Enabled = false;
			mTextBox.Location = new System.Drawing.Point(8, 14);
			mTextBox.Name = "mTextBox";
			mTextBox.ReadOnly = true;
			mTextBox.Size = new System.Drawing.Size(225, 20);
			mTextBox.TabIndex = 2;
			mToolTips.SetToolTip(mTextBox, "The textbox tip.");
			mTextBox.Visible = false;
			// 
			// CogSelectedSpaceNameEditV2
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(mComboBox);
			this.Controls.Add(mTextBox);
			this.Controls.Add(this.mLabel);
			this.Name = "CogSelectedSpaceNameEditV2";
			this.Size = new System.Drawing.Size(236, 36);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label mLabel;
		private ComboBox mComboBox;
		private System.Windows.Forms.TextBox mTextBox;
		#endregion
	}
}
