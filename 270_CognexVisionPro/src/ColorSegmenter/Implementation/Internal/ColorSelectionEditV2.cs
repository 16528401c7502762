/*
 * A WinForms control that shows one color range item picked from a collection. A drop-down lists
 * the collection's items, a panel shows the subject's color, a read-only text box shows its color
 * space, and a check box is bound to its Selected property. When the subject is set or its values
 * change, the cached panel color is refreshed and SetupEnablement repaints and enables the child
 * controls. Picking an item in the drop-down only raises SelectedChanged with the new index, and a
 * listener decides what to do with it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro.ColorSegmenter.Implementation.Resources;

namespace Cognex.VisionPro.ColorSegmenter.Implementation.Internal
{
  // <summary>
  // This control allows the selection and editing of a Color Range item.
  // </summary>

  public class ColorSelectionEditV2 : CogEditControlBaseV2
  {
    #region Constructors

    public ColorSelectionEditV2():this(false, false)
    {
    }

    /// <summary>
    /// The base is always built with false, and the requested in-use state is applied last, once
    /// the child controls exist and have their localized text.
    /// </summary>
    public ColorSelectionEditV2(bool subjectInUse, bool enableDelegateQueuing):base(false, enableDelegateQueuing)
    {
      InitializeComponent() ;
      // Remembers the panel's designer color so SetupEnablement can restore it when there is no
      // subject.
      mInitialColor = pnlColor.BackColor;
      mPnlColor = pnlColor.BackColor;
      // Used as the DisplayMember, so the drop-down shows each item's Name property.
      mName = "Name";
      mCboSelectionFlag = new CogInUseFlag();
      LocalizeGUI();
      SubjectInUse = subjectInUse ;
    }

    #endregion Constructors

    #region Public Properties

    public bool ReadOnly
    {
      get
      {
        return mReadOnly;
      }
      set
      {
        if (value == mReadOnly) return;
        mReadOnly = value ;
        SetupEnablement() ;
      }
    }

    public CogColorRangeCollection DataSource
    {
      get
      {
        return (CogColorRangeCollection)cboColorName.DataSource;
      }
      set
      {
        // The old list is detached first, so DisplayMember is set while unbound and the new list
        // is then bound with it already in place.
        if (cboColorName.DataSource != null)
        {
          cboColorName.DataSource = null;
        }
        cboColorName.DisplayMember = mName;
        cboColorName.DataSource = value;
      }
    }

    [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CogColorRangeItem Subject
    {
      get 
      {
        return (CogColorRangeItem)GetSubject() ;
      }
      set 
      {
        SetSubject(value) ;
      }
    }

    #endregion Public Properties

    #region Public & Protected Methods

    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      if(Subject != null)
      {
        // Caches the subject's color for the panel, which SetupEnablement applies.
        mPnlColor = Subject.GetColor().SystemColorValue;
        mSelectedSpace = Subject.GetColor().ColorSpace;
        mColorEnabled = Subject.Selected;
      }
      SetupEnablement();
    }

    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();
      SetupEnablement();
    }

    protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
    {
      base.SubjectValuesChanged(sender,e);
      mPnlColor = Subject.GetColor().SystemColorValue;
      mSelectedSpace = Subject.GetColor().ColorSpace;
      mColorEnabled = Subject.Selected;
      SetupEnablement();
    }

    protected virtual void OnSelectedChanged(object sender, int selectedIndex)
    {
      if(SelectedChanged != null)
      {
        SelectedChanged(sender, selectedIndex);
      }
    }

    #endregion Public & Protected Methods

    #region Private Methods

    private void SetupEnablement()
    {
      // With no subject the panel, text and check box are reset and disabled. The drop-down keeps
      // its current enabled state.
      if(Subject == null)
      {
        pnlColor.BackColor = mInitialColor;
        txtColorSpace.Text = "";
        chkEnabled.Checked = false;

        txtColorSpace.Enabled = false;
        chkEnabled.Enabled = false;
      return;
      }

      pnlColor.BackColor = mPnlColor;
      cboColorName.Enabled = true;
      txtColorSpace.Enabled = true;
      chkEnabled.Enabled = true;
      // Matches the subject's color name against the displayed item text. On no match (-1) the
      // current selection is left unchanged. Changing the index here raises SelectedIndexChanged
      // and thus SelectedChanged.
      int selSpot = cboColorName.FindStringExact(Subject.GetColor().Name);
      if(selSpot >=0)
        cboColorName.SelectedIndex = selSpot;
      // Setup read and write enablements
      mPropertyProvider.SetForceReadOnly(txtColorSpace, true);
      // ReadOnly disables the drop-down and the check box through the property provider. The color
      // space box is read-only in every case.
      mPropertyProvider.SetForceDisabled(cboColorName, mReadOnly);
      mPropertyProvider.SetForceDisabled(chkEnabled, mReadOnly);
    }

    private void cboColorName_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (mCboSelectionFlag.InUse == false)
      {
        // While listeners run, the flag is in use, so a nested SelectedIndexChanged caused by a
        // listener changing the selection is ignored instead of recursing.
        using (mCboSelectionFlag.StartUsing())
        {
          if (SelectedChanged != null)
          {
            SelectedChanged(this, cboColorName.SelectedIndex);
          }
        }
      }
    }

    /// <summary>
    /// Replaces the "~" placeholder designer texts and sets tooltips from keys looked up in the
    /// control resources.
    /// </summary>
    private void LocalizeGUI()
    {
      mToolTips.SetToolTip(txtColorSpace, GetLocalText("RkedSpaceTip"));

      lblSpace.Text = GetLocalText("RklblSpace");
      mToolTips.SetToolTip(lblSpace, GetLocalText("RklblSpacTip"));

      lblName.Text = GetLocalText("RklblName");
      mToolTips.SetToolTip(lblName, GetLocalText("RklblNameTip"));

      chkEnabled.Text = GetLocalText("RkckEnabled");
      mToolTips.SetToolTip(chkEnabled, GetLocalText("RkckEnabledTip"));

      mToolTips.SetToolTip(cboColorName, GetLocalText("RkcbColorNameTip"));

      mToolTips.SetToolTip(pnlColor, GetLocalText("RkpnlColorTip"));
    }

    private string GetLocalText(string sKeyString)
    {
      return CogLocalizer.GetString(
        typeof(CogControlsResourceKeys),
        sKeyString);
    }

    /// <summary>
    /// Besides layout, this binds the check box to "Selected" and the text box to
    /// "GetColor().ColorSpace" through the property provider. The check box is enabled only while
    /// the subject is in use.
    /// </summary>
    private void InitializeComponent()
    {
      cboColorName = new ComboBox();
      chkEnabled = new CheckBox();
      txtColorSpace = new TextBox();
      pnlColor = new Panel();
      lblName = new Label();
      lblSpace = new Label();
      SuspendLayout();
      // 
      // cboColorName
      // 
      cboColorName.DropDownStyle = ComboBoxStyle.DropDownList;
      cboColorName.FormattingEnabled = true;
      cboColorName.Location = new Point(63, 1);
      cboColorName.Name = "cboColorName";
      cboColorName.Size = new Size(149, 21);
      cboColorName.TabIndex = 0;
      cboColorName.SelectedIndexChanged += new EventHandler(cboColorName_SelectedIndexChanged);
      // 
      // chkEnabled
      // 
      chkEnabled.AutoSize = true;
      chkEnabled.Location = new Point(140, 28);
      chkEnabled.Name = "chkEnabled";
      mPropertyProvider.SetPath(chkEnabled, "Selected");
      chkEnabled.Size = new Size(72, 17);
      mPropertyProvider.SetSubjectInUseMode(chkEnabled, CogSubjectInUseModeConstants.EnabledWhenInUse);
      chkEnabled.TabIndex = 1;
      chkEnabled.Text = "~Enabled";
      chkEnabled.UseVisualStyleBackColor = true;
      // 
      // txtColorSpace
      // 
      txtColorSpace.Location = new Point(63, 50);
      txtColorSpace.Name = "txtColorSpace";
      mPropertyProvider.SetPath(txtColorSpace, "GetColor().ColorSpace");
      txtColorSpace.ReadOnly = true;
      txtColorSpace.Size = new Size(61, 20);
      txtColorSpace.TabIndex = 3;
      // 
      // pnlColor
      // 
      pnlColor.BorderStyle = BorderStyle.Fixed3D;
      pnlColor.Location = new Point(130, 50);
      pnlColor.Name = "pnlColor";
      pnlColor.Size = new Size(82, 20);
      pnlColor.TabIndex = 4;
      // 
      // lblName
      // 
      lblName.AutoSize = true;
      lblName.Location = new Point(9, 4);
      lblName.Name = "lblName";
      lblName.Size = new Size(45, 13);
      lblName.TabIndex = 5;
      lblName.Text = "~Name:";
      // 
      // lblSpace
      // 
      lblSpace.AutoSize = true;
      lblSpace.Location = new Point(9, 53);
      lblSpace.Name = "lblSpace";
      lblSpace.Size = new Size(48, 13);
      lblSpace.TabIndex = 6;
      lblSpace.Text = "~Space:";
      // 
      // ColorSelectionEditV2
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(lblSpace);
      Controls.Add(lblName);
      Controls.Add(pnlColor);
      Controls.Add(txtColorSpace);
      Controls.Add(chkEnabled);
      Controls.Add(cboColorName);
      Name = "ColorSelectionEditV2";
      Size = new Size(226, 72);
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion Private Methods

    #region Event Handlers

    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))components.Dispose();
      base.Dispose (disposing);
    }

    public delegate void SelectedChangedDelegate(object sender, int selectedIndex);

    /// <summary>
    /// Raised with the drop-down's new index, which may be -1 when nothing is selected.
    /// </summary>
    public event SelectedChangedDelegate SelectedChanged;

    #endregion Event Handlers

    #region Private Fields

    bool mReadOnly;
    CogImageColorSpaceConstants mSelectedSpace = CogImageColorSpaceConstants.RGB;
    Color mPnlColor;
    Color mInitialColor;
    bool mColorEnabled;
    string mName;

    /// <summary>
    /// Guards cboColorName_SelectedIndexChanged against re-entry.
    /// </summary>
    CogInUseFlag mCboSelectionFlag;

    IContainer components;
    ComboBox cboColorName;
    CheckBox chkEnabled;
    TextBox txtColorSpace;
    Panel pnlColor;
    Label lblName;
    Label lblSpace;
    #endregion Private Fields
  }
}
