using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Controls.Implementation;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// An editor control for creating, editing, and visualizing the SelectedSpaceName property of a Vision
    /// Tool's output shape.  The SelectedSpaceNameEdit control provides you with a convenient combination
    /// of a Combo Box and a Label to help you edit Selected Space Names.  It allows you to select a space
    /// name by name or pick it from the list of individual coordinate spaces available on the input image.
    /// It reflects the space validity (label text), and displays space names using the hierarchical naming
    /// convention supported in the Coordinate Space Tree.
    /// <para>
    /// Control combines a Combo Box, a read-only Text Box and a Label.  The combo box reads and writes the selected space name;
    /// the text box only shows it when the control is read-only.  The label indicates the selected space's validity.  The special
    /// spaces are displayed with their long form names.
    /// </para>
    /// <para>
    /// The combo box is refilled from the <see cref="MivaNix.IImage"/>.CoordinateSpaceTree whenever that 
    /// tree changes.  Only the short form of the selected name is written to the subject.
    /// </para>
    /// <para>
    /// If the subject is in use (i.e., the vision tool applicable to the control is running or about
    /// to be run), then any writing to that vision tool must go through the control's delegate queue.  
    /// Reading, on the other hand, is ok if things are initialized and refreshed properly.  Therefore,
    /// the refreshes are put on the queue, while the reads are done as they need to be.
    /// </para>
    /// </summary>
    [
    ToolboxItem(true),
    ToolboxBitmap(typeof(SelectedSpaceNameEdit), "Bitmaps.SelectedSpaceName.bmp")
    ]
    public class SelectedSpaceNameEdit : EditControlBase
    {
        #region Member Fields

        private Cognex.VisionProUI.Implementation.Internal.InUseFlag _mControlFlag;
        private MivaNix.IImage _mImage;
        
        // mLabel reflects current validity
        private string _mLabelDuplicate;
        private string _mLabelNormal;
        private string _mLabelNotInTree;

        // True if you cannot edit the name
        private bool _mReadOnly;
        
        // These are the tooltips for when there is no subject, and otherwise
        private string _mTipCurrentSsn;
        private string _mTipNoSubject;
        private MivaNix.CoordinateSpaceTree _mTree;
        
        // Text with long form name to look nicer
        private string _mUseInputImageSpace;
        private string _mUsePixelSpace;
        private string _mUseRootSpace;
        private string _mUseScreenSpace;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label mLabel;
        private System.Windows.Forms.ComboBox mComboBox;
        private System.Windows.Forms.TextBox mTextBox;
        #endregion

        #region Construction and Destruction
        /// <summary>
        /// Creates an instance of the SelectedSpaceNameEdit control.
        /// </summary>
        public SelectedSpaceNameEdit()
            : this (false, false)
        {
        }
        /// <summary>
        /// Creates an instance of the SelectedSpaceNameEdit control.
        /// </summary>
        /// <param name="subjectInUse">
        /// A value indicating whether or not the control's subject is currently in use and 
        /// accesses to the control should be restricted to safe access at this point.
        /// </param>
        /// <param name="enableDelegateQueuing">
        /// contains the new value of the EnableDelegateQueuing property.
        /// </param>
        /// <param name="isUiObjectEditor">
        /// A value indicating whether this is an Editor for a UI Object.  Defaults to false.
        /// </param>
        public SelectedSpaceNameEdit(bool subjectInUse, bool enableDelegateQueuing, bool isUiObjectEditor = false)
            : base (false, enableDelegateQueuing, isUiObjectEditor)
        {
            // Set up the designer generated components
            InitializeComponent();

            // Field Initialization
            _mImage = null;
            _mTree = null;
            _mReadOnly = false;
            _mControlFlag = new InUseFlag();

            // Controls human readable form
            _mLabelNormal = Cognex.VisionProUI.Controls.Properties.Resources.RkSSNLabelNormal;
            // The leading space joins the short symbol and its description, so "#" becomes "# "
            // plus the pixel-space text. ShortFromLongName rebuilds the same strings to map them
            // back, so the two must stay in step.
            _mLabelNotInTree = " " + Cognex.VisionProUI.Controls.Properties.Resources.RkSSNLabelNotInTree;
            _mLabelDuplicate = " " + Cognex.VisionProUI.Controls.Properties.Resources.RkSSNLabelDuplicate;

            // Fill in the long form space names.
            _mUseInputImageSpace = " " + Cognex.VisionProUI.Controls.Properties.Resources.RkSSNUseInputImageSpace;
            _mUsePixelSpace = " " + Cognex.VisionProUI.Controls.Properties.Resources.RkSSNUsePixelSpace;
            _mUseRootSpace = " " + Cognex.VisionProUI.Controls.Properties.Resources.RkSSNUseRootSpace;
            _mUseScreenSpace = " " + Cognex.VisionProUI.Controls.Properties.Resources.RkSSNUseScreenSpace;

            // Set up the tooltips.
            _mTipNoSubject = Cognex.VisionProUI.Controls.Properties.Resources.RkSSNTipNoSubject;
            // The trailing space separates this prefix from the long-form name that SetupTipText
            // appends.
            _mTipCurrentSsn = Cognex.VisionProUI.Controls.Properties.Resources.RkSSNTipCurrentSSN + " ";

            // Here are the defaults of the tooltip of the boxes and the label
            mToolTips.SetToolTip(mComboBox, _mTipNoSubject);
            mToolTips.SetToolTip(mTextBox, _mTipNoSubject);

            // Here are the defaults of the label of the boxes and the label
            mLabel.Text = _mLabelNormal;

            // Start with the default background colors for both boxes.
            mTextBox.BackColor = Control.DefaultBackColor;
            mComboBox.BackColor = Control.DefaultBackColor;

            // Hook mComboBox up to these event handlers.
            mComboBox.SelectedIndexChanged += new System.EventHandler(mComboBox_SelectedIndexChanged);
            mComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(mComboBox_KeyDown);
            mComboBox.Leave += new System.EventHandler(mComboBox_Leave);

            // Call the override for the subject in use setting
            SubjectInUse = subjectInUse;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the value of the <see cref="IImage"/> used to populate the data shown in the edit control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public MivaNix.IImage Image
        {
            set
            {
                // Assigning the same image again does nothing, so the control does not unsubscribe
                // and resubscribe or rebuild.
                if (Cognex.VisionProUI.Implementation.Internal.StaticUtilities.IsSameReference(_mImage, value))
                    return;

                SetImageSafely(value);
            }
            get
            {
                return _mImage;
            }
        }
        /// <summary>
        /// Gets or sets the value of the ReadOnly property.
        /// </summary>
        public bool ReadOnly
        {
            get { return _mReadOnly; }
            set
            {
                if (value == _mReadOnly)
                {
                    return;
                }

                _mReadOnly = value;
                // Changing this switches between the combo box and the text box, so the whole
                // control is rebuilt. That rebuild is queued while the subject is in use.
                SetupControlSafely();
            }
        }
        /// <summary>
        /// Gets or sets the value of the <see cref="MivaNix.IShape"/> to be in this editor that
        /// has the SelectedSpaceName that is to be seen in this editor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public MivaNix.IShape Subject
        {
            set
            {
                SetSubject(value);
            }
            get
            {
                return GetSubject() as MivaNix.IShape;
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// This member overrides the default implementation that includes the EnableDelegateQueuing
        /// property as a condition for enablement.
        /// </summary>
        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
            SetupEnablement();
        }
        /// <summary>
        /// This member overrides EditControlBase.InitializeFromSubject.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            SetupControl();
        }
        /// <summary>
        /// This member overrides the default implementation that handles the restrictions imposed by
        /// a subject being in use.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            SetupEnablement();
        }
        /// <summary>
        /// This member overrides EditControlBase.SubjectValuesChanged.
        /// </summary>
        /// <param name="sender">
        /// The object that raised the event.
        /// </param>
        /// <param name="e">
        /// A structure that contains the event data.
        /// </param>
        protected override void SubjectValuesChanged(object sender, MivaNix.ChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            // If the selected space name has changed, rework the internals of this editor
            if ((e.StateFlags & MivaNix.GraphicInteractiveBase.SfSelectedSpaceName) != 0)
            {
                // Only a change to the selected space name forces a rebuild. Other shape changes
                // leave this editor as it is.
                SetupControl();
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Gets the string that should be written to the selected space name when the
        /// final editing of the combobox happens.
        /// </summary>
        /// <returns>
        /// The string
        /// </returns>
        private string GetSelectedSpaceNameFromComboBox()
        {
            string sShortName;

            string sItemToProcess;

            // A negative index means the user typed free text rather than picking an item, so the
            // raw text is used.
            sItemToProcess = (mComboBox.SelectedIndex < 0 ? mComboBox.Text : mComboBox.SelectedItem.ToString());
            sShortName = ShortFromLongName(sItemToProcess);

            return sShortName;
        }
        /// <summary>
        /// This returns the long form of a name which was derived on a short form name.
        /// </summary>
        /// <param name="sShortName">
        /// The short form name
        /// </param>
        /// <returns>
        /// The same name in its long form.
        /// </returns>
        private string LongFromShortName(string sShortName)
        {
            string LongName;

            // Only the four special symbols get a description appended. Any other name, including
            // a tree path, is returned unchanged, so ShortFromLongName gives it back as it was.
            if (sShortName == ".")
                LongName = sShortName + _mUseInputImageSpace;
            else if (sShortName == "#")
                LongName = sShortName + _mUsePixelSpace;
            else if (sShortName == "@")
                LongName = sShortName + _mUseRootSpace;
            else if (sShortName == "*")
                LongName = sShortName + _mUseScreenSpace;
            else
                LongName = sShortName;
            return LongName;
        }
        /// <summary>
        /// Here you handle user keyboard manipulation.  The Return key writes the value; any other key
        /// marks the box as changed but not yet written.
        /// </summary>
        /// <param name="sender">
        /// Who sent the event
        /// </param>
        /// <param name="e">
        /// What happened.
        /// </param>
        private void mComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // If it was some other key, just recolor the box to the background color.
            if (e.KeyCode != Keys.Return)
            {
                // This back color doubles as a "pending write" flag. mComboBox_Leave checks for it
                // to decide whether to commit on focus loss.
                mComboBox.BackColor = ToolPropertyProvider.UserChangeNotWrittenBackColor;
                return;
            }

            // Return commits the value. The electric delegate runs only when the write did not
            // throw.
            if (ProcessComboBoxInput())
            {
                // Execute the electric trigger int the UpdateWindow if Electric setting is true.
                if (mPropertyProvider.ElectricProvider.Active && mPropertyProvider.ExecuteElectricDelegate != null)
                {
                    mPropertyProvider.ExecuteElectricDelegate();
                }
            }
        }
        /// <summary>
        /// Here you handle the case where the control has left focus.  If there is a pending write, it goes ahead and does that.
        /// </summary>
        /// <param name="sender">
        /// Who sent the event
        /// </param>
        /// <param name="e">
        /// What happened.
        /// </param>
        private void mComboBox_Leave(object sender, EventArgs e)
        {
            // The write runs only if a key was pressed since the last commit, as recorded by the
            // back color set in mComboBox_KeyDown.
            if (mComboBox.BackColor == ToolPropertyProvider.UserChangeNotWrittenBackColor)
                if(ProcessComboBoxInput())
                {
                    // Execute the electric trigger int the UpdateWindow if Electric setting is true.
                    if (mPropertyProvider.ElectricProvider.Active && mPropertyProvider.ExecuteElectricDelegate != null)
                    {
                        mPropertyProvider.ExecuteElectricDelegate();
                    }
                }
        }
        /// <summary>
        /// Here you handle the case where the selected item in the box has changed.  In any and all cases, you write it.
        /// </summary>
        /// <param name="sender">
        /// Who sent the event
        /// </param>
        /// <param name="e">
        /// What happened.
        /// </param>
        private void mComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Don't do this if you were you in the middle of a change
            if (_mControlFlag.InUse)
                return;

            string sShortName;

            sShortName = GetSelectedSpaceNameFromComboBox();
            SetSelectedSpaceNameSafely(sShortName);

            // Execute the electric trigger int the UpdateWindow if Electric setting is true.
            if (mPropertyProvider.ElectricProvider.Active && mPropertyProvider.ExecuteElectricDelegate != null)
            {
                mPropertyProvider.ExecuteElectricDelegate();
            }
        }
        /// <summary>
        /// Does what you should do when the image property says things have changed.  In this case, if the
        /// coordinate space tree is different, then you have to redo the whole thing.  This code is (pretty much) a
        /// duplicate of the SetImageFinish function, but you have to hook it up to be a changed event handler for
        /// the image.
        /// </summary>
        /// <param name="sender">
        /// The sender of the event, ignored.
        /// </param>
        /// <param name="e">
        /// What happened on the change to the image.
        /// </param>
        private void mImage_Changed(object sender, MivaNix.ChangedEventArgs e)
        {
            // In case we're on another thread.
            if (InvokeRequired)
            {
                // Invoke blocks until the handler has run on the UI thread, where the child
                // controls may be touched.
                Invoke(new System.EventHandler<MivaNix.ChangedEventArgs>(mImage_Changed), new object[] {sender, e});
                return;
            }

            // Only replacement of the coordinate space tree matters here. Other image changes are
            // ignored.
            if ((e.StateFlags & MivaNix.Image8Grey.SfCoordinateSpaceTree) == 0)
                return;

            // Handlers are moved from the old tree to the new one. Otherwise the old tree would
            // keep calling this control and the new tree's edits would go unseen.
            UnsubscribeFromTreeEvents();
            _mTree = _mImage.CoordinateSpaceTree;
            SubscribeToTreeEvents();

            SetupControl();
        }
        /// <summary>
        /// If the Tree did something, redo the whole box, since that might change everything about what space we 
        /// are in.
        /// </summary>
        /// <param name="sender">
        /// The tree, who sent this even
        /// </param>
        /// <param name="e">
        /// Just to be sure. 
        /// </param>
        private void mTree_NameChanged(object sender, MivaNix.NameChangeEventArgs e)
        {
            TreeChangeReact();
        }

        /// <summary>
        /// If the Tree did something, redo the whole box, since that might change everything about what space we 
        /// are in.
        /// </summary>
        /// <param name="sender">
        /// The tree, who sent this even
        /// </param>
        /// <param name="e">
        /// Just to be sure. 
        /// </param>
        private void mTree_SpaceAdded(object sender, MivaNix.SpaceAddEventArgs e)
        {
            TreeChangeReact();
        }

        /// <summary>
        /// If the Tree did something, redo the whole box, since that might change everything about what space we 
        /// are in.
        /// </summary>
        /// <param name="sender">
        /// The tree, who sent this even
        /// </param>
        /// <param name="e">
        /// Just to be sure. 
        /// </param>
        private void mTree_SubtreeDeleted(object sender, MivaNix.SubtreeDeleteEventArgs e)
        {
            TreeChangeReact();
        }

        /// <summary>
        /// If the Tree did something, redo the whole box, since that might change everything about what space we 
        /// are in.
        /// </summary>
        /// <param name="sender">
        /// The tree, who sent this even
        /// </param>
        /// <param name="e">
        /// Just to be sure. 
        /// </param>
        private void mTree_SubtreeMoved(object sender, MivaNix.SubtreeMoveEventArgs e)
        {
            TreeChangeReact();
        }

        /// <summary>
        /// If the Tree did something, redo the whole box, since that might change everything about what space we 
        /// are in.
        /// </summary>
        /// <param name="sender">
        /// The tree, who sent this even
        /// </param>
        /// <param name="e">
        /// Just to be sure. 
        /// </param>
        private void mTree_TreeAdded(object sender, MivaNix.TreeAddEventArgs e)
        {
            TreeChangeReact();
        }

        /// <summary>
        /// This tries to write out the value in the combo box.  If it succeeds, it comes back true, if not, it
        /// comes back false.  It makes every effort to handle the exceptions it encounters, too.
        /// </summary>
        /// <returns>
        /// True if it does nothing or if it can successfully write out the value.  False, if it finds a problem.
        /// </returns>
        private bool ProcessComboBoxInput()
        {
            string sShortName;

            sShortName = GetSelectedSpaceNameFromComboBox();
            try
            {
                // The written color is set first, so that on failure ReactToInvalidName can
                // override it with the error color.
                mComboBox.BackColor = ToolPropertyProvider.ValueWrittenBackColor;
                SetSelectedSpaceNameSafely(sShortName);
            }
            catch (Exception MyException)
            {
                // Returning false stops the callers from running the electric delegate after a
                // failed write.
                ReactToInvalidName(MyException.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reports an invalid name: unless the control is read-only, it marks the box and puts up a message.
        /// </summary>
        /// <param name="sMsg">
        /// Message from the Exception
        /// </param>
        private void ReactToInvalidName(string sMsg)
        {
            // A read-only control reports nothing, because the user has no way to correct the
            // name.
            if (_mReadOnly)
                return;

            mComboBox.BackColor = ToolPropertyProvider.ErrorBackColor;
            MessageBox.Show(sMsg,
                            "Selected Space Name",
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Hand);
        }
        /// <summary>
        /// Sets the last item in the combobox to be selected.  If the box is empty, nothing happens.
        /// </summary>
        private void SelectLastItemInComboBox()
        {
            int nItems;

            nItems = mComboBox.Items.Count;

            // An empty box has no valid index. Setting SelectedIndex to -1 here would be out of
            // range.
            if (nItems < 1)
                return;

            mComboBox.SelectedIndex = nItems - 1;
            mComboBox.SelectedItem = mComboBox.Items[mComboBox.SelectedIndex];
        }
        /// <summary>
        /// There is a delegate object, this is exactly what it expects.  I provides a way to gather together
        /// the pieces of SetImage that have to be performed when the subject is not in use and those pieces 
        /// that have to be performed when it is.
        /// </summary>
        /// <param name="aImg">
        /// The image we are going to point at
        /// </param>
        private delegate void SetImageFinishDelegate(MivaNix.IImage aImg);
        /// <summary>
        /// This takes the pieces of SetImage that must be put into a delegate queue and does what 
        /// they need to do and then executes the rest of the setup.
        /// </summary>
        /// <param name="aImg">
        /// The image to point the box at.
        /// </param>
        private void SetImageFinish(MivaNix.IImage aImg)
        {
            // This runs either at once or later from the loop-safe queue. It reads _mImage, which
            // SetImageStart has already set, rather than the argument.
            UnsubscribeFromTreeEvents();
            _mTree = (_mImage == null) ? null : _mImage.CoordinateSpaceTree;
            SubscribeToTreeEvents();

            if (_mImage != null)
            {
                _mImage.Changed -= new System.EventHandler<MivaNix.ChangedEventArgs>(mImage_Changed);
                _mImage.Changed += new System.EventHandler<MivaNix.ChangedEventArgs>(mImage_Changed);
            }

            SetupControl();
        }
        /// <summary>
        /// This replaces the current image if you want it to.  It knows when to use the delegate queue and when not to.
        /// </summary>
        /// <param name="aImg">
        /// The image we are going to point the box at
        /// </param>
        private void SetImageSafely(MivaNix.IImage aImg)
        {
            // Detaching runs immediately even when the rest is queued, so the old image and tree
            // stop calling into this control at once.
            SetImageStart(aImg);

            if (SubjectInUse)
            {
                // While the subject is in use, attaching to the new tree and rebuilding waits for
                // the loop-safe queue.
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new SetImageFinishDelegate(SetImageFinish), new object[] { aImg }));
            }
            else    // Not in use, go ahead.
            {
                SetImageFinish(aImg);
            }

        }
        /// <summary>
        /// This takes the pieces of SetImageSafely that must be executed right away when you want to point at
        /// a new image.  It detaches from the old image and its tree and stores the new image.
        /// </summary>
        /// <param name="aImg">
        /// The image we are going to point the box at.
        /// </param>
        private void SetImageStart(MivaNix.IImage aImg)
        {
            UnsubscribeFromTreeEvents();

            if (_mImage != null)
                _mImage.Changed -= new System.EventHandler<MivaNix.ChangedEventArgs>(mImage_Changed);

            _mImage = aImg;
        }
        /// <summary>
        /// There is a delegate object, this is exactly what it expects to perform this action when the subject is
        /// in use.
        /// </summary>
        /// <param name="sShortName">
        /// Name to put back.
        /// </param>
        private delegate void SetSelectedSpaceNameDelegate(string sShortName);
        /// <summary>
        /// This sets the name that goes back to the subject.  The subject is the entity that the input
        /// string gets written to.  If the subject is null, just return.
        /// </summary>
        /// <param name="sShortName">
        /// The short name to store.
        /// </param>
        private void SetSelectedSpaceName(string sShortName)
        {
            // With no subject there is nowhere to write, so the name is dropped silently.
            if (Subject == null)
                return;

            try
            {
                // A rejected name does not propagate. It is reported through the error color and a
                // message box.
                Subject.SelectedSpaceName = sShortName;
            }
            catch (Exception MyException)
            {
                ReactToInvalidName(MyException.Message);
            }
        }
        /// <summary>
        /// This replaces the input name on the subject with the selected name.  It knows when to use the
        /// delegate queue and when not to.
        /// </summary>
        /// <param name="sShortName">
        /// The name to store.
        /// </param>
        private void SetSelectedSpaceNameSafely(string sShortName)
        {
            if (SubjectInUse)
            {
                // While the subject is in use, the write is deferred through the delegate queue
                // rather than touching the subject directly.
                mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new SetSelectedSpaceNameDelegate(SetSelectedSpaceName), new object[] { sShortName }));
            }
            else    // Not in use, go ahead.
            {
                SetSelectedSpaceName(sShortName);
            }
        }
        /// <summary>
        /// This sets up the combo box, if it's visible.
        /// </summary>
        /// <param name="bInvalidName">
        /// This comes back true if a name was bogus.
        /// </param>
        /// <param name="sErrMsg">
        /// This has the message if name was bogus.
        /// </param>
        private void SetupComboBox(ref bool bInvalidName, ref string sErrMsg)
        {
            try
            {
                // BeginUpdate must be paired with EndUpdate. The finally block guarantees this for
                // every early return below.
                mComboBox.BeginUpdate();
                // In read-only mode the text box shows the name instead, so the list is not
                // filled.
                mComboBox.Visible = !_mReadOnly;
                if (_mReadOnly)
                    return;

                mComboBox.Items.Clear();
                mComboBox.Text = "";
                mComboBox.SelectedIndex = -1;
                // The default color marks "nothing to edit". The written color marks the subject's
                // current value.
                mComboBox.BackColor = (Subject == null) ? Control.DefaultBackColor : ToolPropertyProvider.ValueWrittenBackColor;

                if (Subject == null)
                {
                    return;
                }
                string sName;
                string sIn;
                int iNameIndex;
                int i;
                bool bInitFlag;
                bool plainNameHitFlag;
                string LongName;

                sIn = Subject.SelectedSpaceName;

                // Without a tree, the only item is the subject's current name. It is still shown
                // in long form if it is a special symbol.
                if (_mTree == null)
                {
                    LongName = LongFromShortName(sIn);
                    mComboBox.Items.Add(LongName);
                    SelectLastItemInComboBox();
                    return;
                }

                MivaNix.StringCollection AllNames;
                int iCount;

                // The names come back as plain, quoted names. They must use the same form
                // ResolvePartialName returns, or IndexOf below would find nothing.
                AllNames = _mTree.AllChildNames(_mTree.RootName, MivaNix.SpaceTreePathnameConstants.Plain | MivaNix.SpaceTreePathnameConstants.QuotePlainNames, false);
                iCount = AllNames.Count;

                iNameIndex = -1;
                sName = "";
                try
                {
                    sName = _mTree.ResolvePartialName(_mTree.RootName, sIn);
                }
                catch (Exception MyException)
                {
                    // A name that cannot be resolved is recorded here and reported once by
                    // SetupControl after setup.
                    bInvalidName = true;
                    sErrMsg = MyException.Message;
                }

                // iNameIndex returns the index in all children of the original selected space, or -1
                // if it isn't there, or if things went bogus
                iNameIndex = (bInvalidName) ? -1 : AllNames.IndexOf(sName);
                // bInitFlag is true if the initial space is not -1, i.e., there is a current selection.
                bInitFlag = !(bInvalidName || (iNameIndex < 0));

                // plainNameHitFlag is true if the initial space is one of our predefined spaces.
                plainNameHitFlag = (sIn == "@" 
                                    || sIn == "." 
                                    || sIn == "#" 
                                    || sIn == "*");

                // The boilerplate - if you are currently selected something that is not in the tree and not
                // one of the plainame special ones, then we add an item to do all the rest.
                if (!bInitFlag && !plainNameHitFlag)
                {
                    LongName = LongFromShortName(sIn);
                    mComboBox.Items.Add(LongName);
                    SelectLastItemInComboBox();
                }

                // The special entries follow in a fixed order, and each is selected right after it
                // is added if it is the current value.
                mComboBox.Items.Add(LongFromShortName("."));
                if (sIn == ".")
                {
                    SelectLastItemInComboBox();
                }
                mComboBox.Items.Add(LongFromShortName("#"));
                if (sIn == "#")
                {
                    SelectLastItemInComboBox();
                }
                mComboBox.Items.Add(LongFromShortName("@"));
                if (sIn == "@")
                {
                    SelectLastItemInComboBox();
                }
                // Screen space is listed only when it is already the current value, so users can
                // keep it but not pick it otherwise.
                if (sIn == "*")
                {
                    mComboBox.Items.Add(LongFromShortName("*"));
                    SelectLastItemInComboBox();
                }

                for (i = 0; i < iCount; i++)
                {
                    // The root is already listed above as the "@" special entry, so it is skipped
                    // to avoid a duplicate.
                    if (AllNames[i] == "@")
                        continue;

                    string ss = AllNames[i];
                    string LongNameTemp = LongFromShortName(ss);
                    mComboBox.Items.Add(LongNameTemp);
                    // iNameIndex indexes AllNames, not the combo box, so the comparison uses i.
                    // The skipped root does not shift it.
                    if (i == iNameIndex)
                        SelectLastItemInComboBox();
                }
            }
            finally
            {
                mComboBox.EndUpdate();
            }
        }
        /// <summary>
        /// This is the routine that initializes the entire control from scratch. This goes and does 
        /// the label, and then does the combo box or the text box depending on where you are
        /// </summary>
        private void SetupControl()
        {
            // While this flag is held, SelectedIndexChanged does not write back. That covers every
            // selection the refill makes.
            using (_mControlFlag.StartUsing())
            {
                bool bInvalidName;
                string sErrMsg;

                bInvalidName = false;
                sErrMsg = "";


                // Tooltips are set first because they depend only on the subject. They are set
                // even in read-only mode.
                SetupTipText();
                // The label runs before the combo box, so that a resolution failure already found
                // there sets bInvalidName. SetupComboBox then skips selecting a tree entry for
                // that name.
                SetupLabel(ref bInvalidName, ref sErrMsg);
                SetupTextBox();
                SetupComboBox(ref bInvalidName, ref sErrMsg);
                // Enablement is recomputed last because every rebuild may follow a subject, image
                // or tree change.
                SetupEnablement();

                if (bInvalidName)
                    ReactToInvalidName(sErrMsg);    // Report the invalid name once the setup is done.
            }
        }
        /// <summary>
        /// Performs SetupControl. Safely. Only differnce between SetupControlSafe and SetupControl is SubjectInUse checks.
        /// </summary>
        private void SetupControlSafely()
        {
            if (SubjectInUse)
            {
                mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new MethodInvoker(SetupControl), null));
            }
            else    // Not in use, go ahead.
            {
                SetupControl();
            }
        }

        /// <summary>
        /// This sets up the enabled state of all of the properties of the control.  It is changed
        /// to make this also consider the EnableDelegateQueuing state.
        /// </summary>
        private void SetupEnablement()
        {
            // Editing needs both a subject and an image. While the subject is in use, editing also
            // needs delegate queuing, since writes must then be queued.
            bool bEnabled = true;

            if (Subject == null)
            {
                bEnabled = false;
            }
            else if (Image == null)
            {
                bEnabled = false;
            }
            else
            {
                if (SubjectInUse && !EnableDelegateQueuing)
                {
                    bEnabled = false;
                }
            }

            mTextBox.Enabled = bEnabled;
            mComboBox.Enabled = bEnabled;
        }
        /// <summary>
        /// This sets up the text in the label.
        /// </summary>
        /// <param name="bInvalidName">
        /// This comes back true if a name was bogus.
        /// </param>
        /// <param name="sErrMsg">
        /// This has the message if name was bogus.
        /// </param>
        private void SetupLabel(ref bool bInvalidName, ref string sErrMsg)
        {
            // First thing, if it's readonly, the label is the preset message.  This only shows
            // up if ReadOnly property is set to true, at which point the label is useless and
            // the TextBox has actual information in it.

            if (_mReadOnly)
            {
                mLabel.Text = _mLabelNormal;
                return;
            }

            // These variables are true if we want to add one of these suffixes.
            bool bNotInTree;
            bool bDuplicate;

            bNotInTree = false;
            bDuplicate = false;

            if ((Subject != null) && (_mTree != null))
            {
                string sIn;
                string sName;
                sIn = Subject.SelectedSpaceName;

                try
                {
                    int iSize;
                    sName = _mTree.ResolvePartialName(_mTree.RootName, sIn);
                    // Looking up the resolved name gives a count of matching spaces. More than one
                    // match flags a duplicate. None flags a name that is not in the tree, except
                    // "#", which is accepted without a tree entry.
                    iSize = _mTree.FindNames(sName).Count;

                    if (iSize > 1)
                        bDuplicate = true;

                    else if (iSize == 0 && sIn != "#")
                        bNotInTree = true;
                }
                catch (Exception MyException)
                {
                    // A name that fails to resolve is labelled as not in the tree and also
                    // reported as invalid.
                    bNotInTree = true;
                    bInvalidName = true;
                    sErrMsg = MyException.Message;
                }
            }
            // Now set up the Label based on what we think about the tree.
            if (bNotInTree)
                mLabel.Text = _mLabelNormal + _mLabelNotInTree;
            else if (bDuplicate)
                mLabel.Text = _mLabelNormal + _mLabelDuplicate;
            else
                mLabel.Text = _mLabelNormal;
        }
        /// <summary>
        /// If one is readonly, this goes and sets up the text box for you.
        /// </summary>
        private void SetupTextBox()
        {
            mTextBox.Visible = _mReadOnly;

            if (!_mReadOnly)
                return;

            string sText;

            // With no subject the box is emptied. Otherwise it shows the long form, matching the
            // combo box.
            sText = (Subject == null) ? "" : LongFromShortName(Subject.SelectedSpaceName);

            mTextBox.Text = sText;
        }
        /// <summary>
        /// === logic ===
        /// if no subject
        ///     dump stuff
        /// else
        ///     normal
        /// </summary>
        private void SetupTipText()
        {
            // With a subject, the tooltip shows a prefix plus the long-form name, for example the
            // tip text, a space, then "# " and the pixel-space text.
            string sText = ((Subject == null) ? _mTipNoSubject : _mTipCurrentSsn + LongFromShortName(Subject.SelectedSpaceName));

            mToolTips.SetToolTip(mLabel, sText);
            mToolTips.SetToolTip(mTextBox, sText);
            mToolTips.SetToolTip(mComboBox, sText);
        }
        /// <summary>
        /// Takes a long name (as displayed in the ComboBox and Text box) and puts back a short
        /// name that can be written out to the Coordinate Space at the site the bit of code is
        /// attached to.
        /// </summary>
        /// <param name="sLongName">
        /// The name with the long part on it.
        /// </param>
        /// <returns></returns>
        private string ShortFromLongName(string sLongName)
        {
            string sShortName;
            string sInputImageSpaceLong = "." + _mUseInputImageSpace;
            string sPixelMapLong = "#" + _mUsePixelSpace;
            string sRootSpaceLong = "@" + _mUseRootSpace;
            string sScreenCoordinatesLong = "*" + _mUseScreenSpace;

            // This is an exact match against the strings LongFromShortName builds. Any other text,
            // including user-typed text, is returned unchanged as the short name.
            if (sLongName == sInputImageSpaceLong)
                sShortName = ".";
            else if (sLongName == sPixelMapLong)
                sShortName = "#";
            else if (sLongName == sRootSpaceLong)
                sShortName = "@";
            else if (sLongName == sScreenCoordinatesLong)
                sShortName = "*";
            else
                sShortName = sLongName;

            return sShortName;
        }
        /// <summary>
        /// Subscribes the events on tree that are handled in this object.
        /// </summary>
        private void SubscribeToTreeEvents()
        {
            // A null tree means there is nothing to subscribe to. This happens when there is no
            // image.
            if (_mTree == null)
                return;

            _mTree.NameChanged += new System.EventHandler<MivaNix.NameChangeEventArgs>(mTree_NameChanged);
            _mTree.SpaceAdded += new System.EventHandler<MivaNix.SpaceAddEventArgs>(mTree_SpaceAdded);
            _mTree.SubtreeDeleted += new System.EventHandler<MivaNix.SubtreeDeleteEventArgs>(mTree_SubtreeDeleted);
            _mTree.SubtreeMoved += new System.EventHandler<MivaNix.SubtreeMoveEventArgs>(mTree_SubtreeMoved);
            _mTree.TreeAdded += new System.EventHandler<MivaNix.TreeAddEventArgs>(mTree_TreeAdded);
        }
        /// <summary>
        /// This routine reacts to the event that the tree changed (something happened)
        /// </summary>
        private void TreeChangeReact()
        {
            // Tree events may arrive on another thread. Invoke marshals the call synchronously to
            // the UI thread before any control is touched.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(TreeChangeReact), null);
                return;
            }
            SetupControl();
        }
        /// <summary>
        /// Unsubscribes the events on tree that are handled in this object.
        /// </summary>
        private void UnsubscribeFromTreeEvents()
        {
            if (_mTree == null)
                return;

            _mTree.NameChanged -= new System.EventHandler<MivaNix.NameChangeEventArgs>(mTree_NameChanged);
            _mTree.SpaceAdded -= new System.EventHandler<MivaNix.SpaceAddEventArgs>(mTree_SpaceAdded);
            _mTree.SubtreeDeleted -= new System.EventHandler<MivaNix.SubtreeDeleteEventArgs>(mTree_SubtreeDeleted);
            _mTree.SubtreeMoved -= new System.EventHandler<MivaNix.SubtreeMoveEventArgs>(mTree_SubtreeMoved);
            _mTree.TreeAdded -= new System.EventHandler<MivaNix.TreeAddEventArgs>(mTree_TreeAdded);
        }

        #endregion

        #region Protected and Public Overrides
       /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // This detaches from the tree and image so they no longer hold this control or call
            // into it after disposal.
            UnsubscribeFromTreeEvents();

            if (_mImage != null)
                _mImage.Changed -= new System.EventHandler<MivaNix.ChangedEventArgs>(mImage_Changed);

            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mLabel = new System.Windows.Forms.Label();
            this.mComboBox = new System.Windows.Forms.ComboBox();
            this.mTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // mLabel
            // 
            this.mLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLabel.Location = new System.Drawing.Point(5, -2);
            this.mLabel.Name = "mLabel";
            this.mLabel.Size = new System.Drawing.Size(224, 20);
            this.mLabel.TabIndex = 0;
            this.mLabel.Text = "Selected Space Name:";
            // 
            // mComboBox
            // 
            this.mComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            MElectricProvider.SetElectric(this.mComboBox, true);
            MElectricProvider.SetElectricIconPadding(this.mComboBox, -1);
            this.mComboBox.Enabled = false;
            this.mComboBox.FormattingEnabled = true;
            this.mComboBox.Location = new System.Drawing.Point(8, 12);
            this.mComboBox.Name = "mComboBox";
            this.mComboBox.Size = new System.Drawing.Size(225, 21);
            this.mComboBox.TabIndex = 1;
            // 
            // mTextBox
            // 
            this.mTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTextBox.Enabled = false;
            this.mTextBox.Location = new System.Drawing.Point(9, 12);
            this.mTextBox.Name = "mTextBox";
            this.mTextBox.ReadOnly = true;
            this.mTextBox.Size = new System.Drawing.Size(225, 20);
            this.mTextBox.TabIndex = 2;
            this.mTextBox.Visible = false;
            // 
            // SelectedSpaceNameEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.mComboBox);
            this.Controls.Add(this.mTextBox);
            this.Controls.Add(this.mLabel);
            this.Name = "SelectedSpaceNameEdit";
            this.Size = new System.Drawing.Size(236, 34);
            mToolTips.SetToolTip(this.mTextBox, "The textbox tip.");
            mToolTips.SetToolTip(this.mComboBox, "The combobox tip.");
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
