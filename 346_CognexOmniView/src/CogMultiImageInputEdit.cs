/*
 * Lets a user edit which images and which 3D pose results a multi-image input subject provides, by
 * mapping check boxes one-to-one onto bits of the subject's TypeMask and Pose3DMask. Data flows
 * both ways: updateTypeMask and updatePose3DMask copy mask bits into the check boxes, and each
 * CheckedChanged handler reads the current mask, sets or clears its own bit and writes the whole
 * mask back. mUpdatingFlag is shared by both directions, so check box changes made while
 * refreshing are not written back to the subject. The constructor hides most toolbar buttons
 * inherited from the base editor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;

namespace Cognex.OmniView
{
  /// <summary>
  /// Edit control for CogMultiImageInput.
  ///</summary>
  public class CogMultiImageInputEdit : Cognex.VisionPro.CogToolEditControlBaseV2
  {
    // State flags of the subject
    private const long SfTypeMask = 1L << 19;
    /// <summary>
    /// Bit 19 and bit 34 of the change event's StateFlags. The 1L shift keeps them 64-bit, which
    /// bit 34 needs. SubjectValuesChanged uses them to refresh only the group whose mask changed.
    /// </summary>
    private const long SfPose3DMask = 1L << 34;

    // Bits of the type mask
    private const uint LatchCamera0Image = 1u;
    /// <summary>
    /// One bit per image check box, from 1 up to 16 for the five cameras.
    /// </summary>
    private const uint LatchCamera1Image = 2u;
    private const uint LatchCamera2Image = 4u;
    private const uint LatchCamera3Image = 8u;
    private const uint LatchCamera4Image = 16u;
    /// <summary>
    /// Sixth bit. Together with the five camera bits it fills AllMaskBits, 1+2+4+8+16+32 = 63.
    /// </summary>
    private const uint UnwrapImage = 32u;

    // Bits of the pose 3D mask
    private const uint LatchPose3DResultTransX = 1u;
    /// <summary>
    /// These reuse the values 1 to 32 but apply to the separate Pose3DMask, so they never collide
    /// with the image bits.
    /// </summary>
    private const uint LatchPose3DResultTransY = 2u;
    private const uint LatchPose3DResultTransZ = 4u;
    private const uint LatchPose3DResultEulerX = 8u;
    private const uint LatchPose3DResultEulerY = 16u;
    private const uint LatchPose3DResultEulerZ = 32u;

    // All bits used by either mask
    private const uint AllMaskBits = 63u;

    /// <summary>
    /// Held while the update methods write Checked. Every handler tests InUse so that refreshing
    /// from the subject does not write the same mask back.
    /// </summary>
    Cognex.VisionPro.CogInUseFlag mUpdatingFlag;
    /// <summary>
    /// Disposed in Dispose when disposing is true.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.CheckBox checkBoxLatchCamera0;
    private System.Windows.Forms.CheckBox checkBoxLatchUnwrap;
    private System.Windows.Forms.CheckBox checkBoxLatchCamera4;
    private System.Windows.Forms.CheckBox checkBoxLatchCamera3;
    private System.Windows.Forms.CheckBox checkBoxLatchCamera2;
    private System.Windows.Forms.CheckBox checkBoxLatchCamera1;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.CheckBox checkBoxPose3DEulerZ;
    private System.Windows.Forms.CheckBox checkBoxPose3DEulerY;
    private System.Windows.Forms.CheckBox checkBoxPose3DEulerX;
    private System.Windows.Forms.CheckBox checkBoxPose3DTransZ;
    private System.Windows.Forms.CheckBox checkBoxPose3DTransY;
    private System.Windows.Forms.CheckBox checkBoxPose3DTransX;

    /// <summary>
    ///Constructor.
    ///</summary>
    public CogMultiImageInputEdit()
    {
      // this call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Created after InitializeComponent. It must exist before OnSubjectChanged runs the update
      // methods, which call StartUsing on it.
      mUpdatingFlag = new Cognex.VisionPro.CogInUseFlag();

      // Find Toolbar
      foreach(Control control in this.Controls) {
        // Only direct children are searched. Buttons are matched by a string Tag. A null or
        // non-string tag leaves the button as it is, and each of the seven tags found is hidden.
        ToolBar toolbar = control as ToolBar;
        if(toolbar != null) {
          ToolBar.ToolBarButtonCollection buttons = toolbar.Buttons;
          foreach(ToolBarButton button in buttons) {
            string button_tag = button.Tag as string;
            if (button_tag != null) {
              if (button_tag == "Run")
                button.Visible = false;
              if (button_tag == "Reset")
                button.Visible = false;
              if (button_tag == "Open")
                button.Visible = false;
              if (button_tag == "Save")
                button.Visible = false;
              if (button_tag == "SaveAs")
                button.Visible = false;
              if (button_tag == "Loop")
                button.Visible = false;
              if (button_tag == "Electric")
                button.Visible = false;
            }
          }
        }
      }
    }

    /// <summary>
    ///Get/set the subject of this edit control, the tool or tool block to view or edit.
    ///</summary>
    /// <remarks>
    ///Subclasses must override this with their specific types and set CogToolEditControlBaseV2.Subject.
    ///</remarks>
    public new Cognex.OmniView.CogMultiImageInput Subject
    {
      // A null base subject stays null. A subject of another type makes the cast throw.
      get
      {
        return (Cognex.OmniView.CogMultiImageInput)base.GetSubject();
      }
      set
      {
        base.SetSubject(value);
      }
    }

    /// <summary>
    /// Called when the subject property changes.
    /// </summary>
    protected override void OnSubjectChanged(System.EventArgs e)
    {
      // Both groups are refreshed from the new subject before the base class handles the change.
      this.updateTypeMask();
      this.updatePose3DMask();
      base.OnSubjectChanged(e);
    }

    /// <summary>
    /// Called when a user property of the tool changes.
    /// </summary>
    protected override void SubjectValuesChanged(object sender, Cognex.VisionPro.CogChangedEventArgs e)
    {
      // The base handler runs first. After it, only the group whose state flag bit is set in
      // e.StateFlags is refreshed, and other property changes leave the check boxes untouched.
      base.SubjectValuesChanged(sender, e);
      if ((e.StateFlags & SfTypeMask) != 0)
        this.updateTypeMask();
      if ((e.StateFlags & SfPose3DMask) != 0)
        this.updatePose3DMask();
    }

    /// <summary>
    /// Read-modify-write of TypeMask, skipped with no subject or during a refresh. Checking ORs in
    /// the bit. Unchecking ANDs with 63 minus the bit, so any bits above 63 are also dropped.
    /// </summary>
    private void checkBoxLatchCamera0_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Subject != null && !mUpdatingFlag.InUse)
      {
        // change user mask on change

        uint mask = Subject.TypeMask;
        if (this.checkBoxLatchCamera0.Checked)
        {
          mask = mask | LatchCamera0Image;
        }
        else
        {
          // Example: with mask 5 (cameras 0 and 2), unchecking gives 5 & 62 = 4. With mask 71, it
          // gives 71 & 62 = 6, so bit 64 is lost.
          mask = mask & (AllMaskBits & ~LatchCamera0Image);
        }
        // The whole mask is assigned, so bits other than this box's bit keep the values just read.
        Subject.TypeMask = mask;
      }
    }

    /// <summary>
    /// Same pattern as camera 0, on bit 2.
    /// </summary>
    private void checkBoxLatchCamera1_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Subject != null && !mUpdatingFlag.InUse)
      {
        // change user mask on change

        uint mask = Subject.TypeMask;
        if (this.checkBoxLatchCamera1.Checked)
        {
          mask = mask | LatchCamera1Image;
        }
        else
        {
          // Example: mask 3 & 61 = 1, leaving only camera 0.
          mask = mask & (AllMaskBits & ~LatchCamera1Image);
        }
        Subject.TypeMask = mask;
      }
    }

    /// <summary>
    /// Same pattern, on bit 4.
    /// </summary>
    private void checkBoxLatchCamera2_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Subject != null && !mUpdatingFlag.InUse)
      {
        // change user mask on change

        uint mask = Subject.TypeMask;
        if (this.checkBoxLatchCamera2.Checked)
        {
          mask = mask | LatchCamera2Image;
        }
        else
        {
          mask = mask & (AllMaskBits & ~LatchCamera2Image);
        }
        Subject.TypeMask = mask;
      }
    }

    /// <summary>
    /// Same pattern, on bit 8.
    /// </summary>
    private void checkBoxLatchCamera3_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Subject != null && !mUpdatingFlag.InUse)
      {
        // change user mask on change

        uint mask = Subject.TypeMask;
        if (this.checkBoxLatchCamera3.Checked)
        {
          mask = mask | LatchCamera3Image;
        }
        else
        {
          mask = mask & (AllMaskBits & ~LatchCamera3Image);
        }
        Subject.TypeMask = mask;
      }
    }

    /// <summary>
    /// Same pattern, on bit 16.
    /// </summary>
    private void checkBoxLatchCamera4_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Subject != null && !mUpdatingFlag.InUse)
      {
        // change user mask on change

        uint mask = Subject.TypeMask;
        if (this.checkBoxLatchCamera4.Checked)
        {
          mask = mask | LatchCamera4Image;
        }
        else
        {
          mask = mask & (AllMaskBits & ~LatchCamera4Image);
        }
        Subject.TypeMask = mask;
      }
    }

    /// <summary>
    /// Same pattern, on bit 32.
    /// </summary>
    private void checkBoxLatchUnwrap_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Subject != null && !mUpdatingFlag.InUse)
      {
        // change user mask on change

        uint mask = Subject.TypeMask;
        if (this.checkBoxLatchUnwrap.Checked)
        {
          mask = mask | UnwrapImage;
        }
        else
        {
          mask = mask & (AllMaskBits & ~UnwrapImage);
        }
        Subject.TypeMask = mask;
      }
    }

    /// <summary>
    /// Holds the flag for the whole block. Each Checked write raises CheckedChanged only when the
    /// value changes, and the handler then sees InUse and returns. With no subject the boxes keep
    /// their current state.
    /// </summary>
    private void updateTypeMask()
    {
      using (mUpdatingFlag.StartUsing())
      {
        if (Subject != null)
        {
          // The mask is read once, so all six boxes reflect the same value.
          uint mask = Subject.TypeMask;

          checkBoxLatchCamera0.Checked = ((mask & LatchCamera0Image) != 0);
          checkBoxLatchCamera1.Checked = ((mask & LatchCamera1Image) != 0);
          checkBoxLatchCamera2.Checked = ((mask & LatchCamera2Image) != 0);
          checkBoxLatchCamera3.Checked = ((mask & LatchCamera3Image) != 0);
          checkBoxLatchCamera4.Checked = ((mask & LatchCamera4Image) != 0);
          // Example: mask 33 checks Camera 1 Image and Unwrap Image and clears the other four.
          checkBoxLatchUnwrap.Checked = ((mask & UnwrapImage) != 0);
        }
      }
    }

    /// <summary>
    /// Same pattern as updateTypeMask on Pose3DMask. It also sets boxes that the designer code
    /// hides and disables.
    /// </summary>
    private void updatePose3DMask()
    {
      using (mUpdatingFlag.StartUsing())
      {
        if (Subject != null)
        {
          uint pose3dmask = Subject.Pose3DMask;

          checkBoxPose3DTransX.Checked = ((pose3dmask & LatchPose3DResultTransX) != 0);
          checkBoxPose3DTransY.Checked = ((pose3dmask & LatchPose3DResultTransY) != 0);
          checkBoxPose3DTransZ.Checked = ((pose3dmask & LatchPose3DResultTransZ) != 0);
          checkBoxPose3DEulerX.Checked = ((pose3dmask & LatchPose3DResultEulerX) != 0);
          checkBoxPose3DEulerY.Checked = ((pose3dmask & LatchPose3DResultEulerY) != 0);
          checkBoxPose3DEulerZ.Checked = ((pose3dmask & LatchPose3DResultEulerZ) != 0);
        }
      }
    }

    /// <summary>
    /// Read-modify-write of Pose3DMask, using the same AllMaskBits clearing rule as the image
    /// handlers. Only the Euler Z box is visible and enabled, so user clicks reach only that
    /// handler.
    /// </summary>
    private void checkBoxPose3DTransX_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Subject != null && !mUpdatingFlag.InUse)
      {
        // change user mask on change

        uint mask = Subject.Pose3DMask;
        if (this.checkBoxPose3DTransX.Checked)
        {
          mask = mask | LatchPose3DResultTransX;
        }
        else
        {
          // Example: mask 33 & 62 = 32, leaving only Euler Z.
          mask = mask & (AllMaskBits & ~LatchPose3DResultTransX);
        }
        Subject.Pose3DMask = mask;
      }
    }

    /// <summary>
    /// Same pattern, on bit 2.
    /// </summary>
    private void checkBoxPose3DTransY_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Subject != null && !mUpdatingFlag.InUse)
      {
        // change user mask on change

        uint mask = Subject.Pose3DMask;
        if (this.checkBoxPose3DTransY.Checked)
        {
          mask = mask | LatchPose3DResultTransY;
        }
        else
        {
          mask = mask & (AllMaskBits & ~LatchPose3DResultTransY);
        }
        Subject.Pose3DMask = mask;
      }
    }

    /// <summary>
    /// Same pattern, on bit 4.
    /// </summary>
    private void checkBoxPose3DTransZ_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Subject != null && !mUpdatingFlag.InUse)
      {
        // change user mask on change

        uint mask = Subject.Pose3DMask;
        if (this.checkBoxPose3DTransZ.Checked)
        {
          mask = mask | LatchPose3DResultTransZ;
        }
        else
        {
          mask = mask & (AllMaskBits & ~LatchPose3DResultTransZ);
        }
        Subject.Pose3DMask = mask;
      }
    }

    /// <summary>
    /// Same pattern, on bit 8.
    /// </summary>
    private void checkBoxPose3DEulerX_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Subject != null && !mUpdatingFlag.InUse)
      {
        // change user mask on change

        uint mask = Subject.Pose3DMask;
        if (this.checkBoxPose3DEulerX.Checked)
        {
          mask = mask | LatchPose3DResultEulerX;
        }
        else
        {
          mask = mask & (AllMaskBits & ~LatchPose3DResultEulerX);
        }
        Subject.Pose3DMask = mask;
      }
    }

    /// <summary>
    /// Same pattern, on bit 16.
    /// </summary>
    private void checkBoxPose3DEulerY_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Subject != null && !mUpdatingFlag.InUse)
      {
        // change user mask on change

        uint mask = Subject.Pose3DMask;
        if (this.checkBoxPose3DEulerY.Checked)
        {
          mask = mask | LatchPose3DResultEulerY;
        }
        else
        {
          mask = mask & (AllMaskBits & ~LatchPose3DResultEulerY);
        }
        Subject.Pose3DMask = mask;
      }
    }

    /// <summary>
    /// The one pose handler a user can trigger. Example: mask 0 checked becomes 32, and mask 32
    /// unchecked becomes 32 &amp; 31 = 0.
    /// </summary>
    private void checkBoxPose3DEulerZ_CheckedChanged(object sender, System.EventArgs e)
    {
      if (Subject != null && !mUpdatingFlag.InUse)
      {
        // change user mask on change

        uint mask = Subject.Pose3DMask;
        if (this.checkBoxPose3DEulerZ.Checked)
        {
          mask = mask | LatchPose3DResultEulerZ;
        }
        else
        {
          mask = mask & (AllMaskBits & ~LatchPose3DResultEulerZ);
        }
        Subject.Pose3DMask = mask;
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Only when disposing is true are the designer components released. The base class is
      // disposed in both cases.
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogMultiImageInputEdit));
      this.checkBoxLatchCamera0 = new System.Windows.Forms.CheckBox();
      this.checkBoxLatchCamera1 = new System.Windows.Forms.CheckBox();
      this.checkBoxLatchCamera2 = new System.Windows.Forms.CheckBox();
      this.checkBoxLatchCamera3 = new System.Windows.Forms.CheckBox();
      this.checkBoxLatchCamera4 = new System.Windows.Forms.CheckBox();
      this.checkBoxLatchUnwrap = new System.Windows.Forms.CheckBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.checkBoxPose3DEulerZ = new System.Windows.Forms.CheckBox();
      this.checkBoxPose3DEulerY = new System.Windows.Forms.CheckBox();
      this.checkBoxPose3DEulerX = new System.Windows.Forms.CheckBox();
      this.checkBoxPose3DTransZ = new System.Windows.Forms.CheckBox();
      this.checkBoxPose3DTransY = new System.Windows.Forms.CheckBox();
      this.checkBoxPose3DTransX = new System.Windows.Forms.CheckBox();
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tpgSettings.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // sbrStatus
      // 
      this.sbrStatus.Location = new System.Drawing.Point(0, 335);
      // 
      // tbrButtons
      // 
      this.tbrButtons.Size = new System.Drawing.Size(748, 28);
      // 
      // sbpStatusMessage
      // 
      this.sbpStatusMessage.Width = 501;
      // 
      // imlButtons
      // 
      this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
      this.imlButtons.Images.SetKeyName(0, "");
      this.imlButtons.Images.SetKeyName(1, "");
      this.imlButtons.Images.SetKeyName(2, "");
      this.imlButtons.Images.SetKeyName(3, "");
      this.imlButtons.Images.SetKeyName(4, "");
      this.imlButtons.Images.SetKeyName(5, "");
      this.imlButtons.Images.SetKeyName(6, "");
      this.imlButtons.Images.SetKeyName(7, "");
      this.imlButtons.Images.SetKeyName(8, "");
      this.imlButtons.Images.SetKeyName(9, "");
      this.imlButtons.Images.SetKeyName(10, "");
      // 
      // tbbSave
      // 
      this.tbbSave.Enabled = true;
      // 
      // tbbSaveAs
      // 
      this.tbbSaveAs.Enabled = true;
      // 
      // sbpProcessingTime
      // 
      this.sbpProcessingTime.Text = "";
      // 
      // sbpTotalTime
      // 
      this.sbpTotalTime.Text = "";
      // 
      // mCogRecordsDisplay
      // 
      this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 307);
      // 
      // tabControl
      // 
      this.tabControl.Size = new System.Drawing.Size(489, 309);
      // 
      // tpgSettings
      // 
      this.tpgSettings.Controls.Add(this.groupBox2);
      this.tpgSettings.Controls.Add(this.checkBoxPose3DEulerY);
      this.tpgSettings.Controls.Add(this.groupBox1);
      this.tpgSettings.Controls.Add(this.checkBoxPose3DEulerX);
      this.tpgSettings.Controls.Add(this.checkBoxPose3DTransX);
      this.tpgSettings.Controls.Add(this.checkBoxPose3DTransZ);
      this.tpgSettings.Controls.Add(this.checkBoxPose3DTransY);
      this.tpgSettings.Size = new System.Drawing.Size(481, 283);
      // 
      // lblControlState
      // 
      this.lblControlState.Location = new System.Drawing.Point(8, 487);
      // 
      // checkBoxLatchCamera0
      // 
      this.checkBoxLatchCamera0.AutoSize = true;
      this.checkBoxLatchCamera0.Location = new System.Drawing.Point(17, 20);
      this.checkBoxLatchCamera0.Name = "checkBoxLatchCamera0";
      this.checkBoxLatchCamera0.Size = new System.Drawing.Size(103, 17);
      this.checkBoxLatchCamera0.TabIndex = 0;
      this.checkBoxLatchCamera0.Text = "Camera 1 Image";
      this.checkBoxLatchCamera0.UseVisualStyleBackColor = true;
      this.checkBoxLatchCamera0.CheckedChanged += new System.EventHandler(this.checkBoxLatchCamera0_CheckedChanged);
      // 
      // checkBoxLatchCamera1
      // 
      this.checkBoxLatchCamera1.AutoSize = true;
      this.checkBoxLatchCamera1.Location = new System.Drawing.Point(17, 43);
      this.checkBoxLatchCamera1.Name = "checkBoxLatchCamera1";
      this.checkBoxLatchCamera1.Size = new System.Drawing.Size(103, 17);
      this.checkBoxLatchCamera1.TabIndex = 1;
      this.checkBoxLatchCamera1.Text = "Camera 2 Image";
      this.checkBoxLatchCamera1.UseVisualStyleBackColor = true;
      this.checkBoxLatchCamera1.CheckedChanged += new System.EventHandler(this.checkBoxLatchCamera1_CheckedChanged);
      // 
      // checkBoxLatchCamera2
      // 
      this.checkBoxLatchCamera2.AutoSize = true;
      this.checkBoxLatchCamera2.Location = new System.Drawing.Point(17, 66);
      this.checkBoxLatchCamera2.Name = "checkBoxLatchCamera2";
      this.checkBoxLatchCamera2.Size = new System.Drawing.Size(103, 17);
      this.checkBoxLatchCamera2.TabIndex = 2;
      this.checkBoxLatchCamera2.Text = "Camera 3 Image";
      this.checkBoxLatchCamera2.UseVisualStyleBackColor = true;
      this.checkBoxLatchCamera2.CheckedChanged += new System.EventHandler(this.checkBoxLatchCamera2_CheckedChanged);
      // 
      // checkBoxLatchCamera3
      // 
      this.checkBoxLatchCamera3.AutoSize = true;
      this.checkBoxLatchCamera3.Location = new System.Drawing.Point(17, 89);
      this.checkBoxLatchCamera3.Name = "checkBoxLatchCamera3";
      this.checkBoxLatchCamera3.Size = new System.Drawing.Size(103, 17);
      this.checkBoxLatchCamera3.TabIndex = 3;
      this.checkBoxLatchCamera3.Text = "Camera 4 Image";
      this.checkBoxLatchCamera3.UseVisualStyleBackColor = true;
      this.checkBoxLatchCamera3.CheckedChanged += new System.EventHandler(this.checkBoxLatchCamera3_CheckedChanged);
      // 
      // checkBoxLatchCamera4
      // 
      this.checkBoxLatchCamera4.AutoSize = true;
      this.checkBoxLatchCamera4.Location = new System.Drawing.Point(17, 112);
      this.checkBoxLatchCamera4.Name = "checkBoxLatchCamera4";
      this.checkBoxLatchCamera4.Size = new System.Drawing.Size(103, 17);
      this.checkBoxLatchCamera4.TabIndex = 4;
      this.checkBoxLatchCamera4.Text = "Camera 5 Image";
      this.checkBoxLatchCamera4.UseVisualStyleBackColor = true;
      this.checkBoxLatchCamera4.CheckedChanged += new System.EventHandler(this.checkBoxLatchCamera4_CheckedChanged);
      // 
      // checkBoxLatchUnwrap
      // 
      this.checkBoxLatchUnwrap.AutoSize = true;
      this.checkBoxLatchUnwrap.Location = new System.Drawing.Point(17, 136);
      this.checkBoxLatchUnwrap.Name = "checkBoxLatchUnwrap";
      this.checkBoxLatchUnwrap.Size = new System.Drawing.Size(95, 17);
      this.checkBoxLatchUnwrap.TabIndex = 5;
      this.checkBoxLatchUnwrap.Text = "Unwrap Image";
      this.checkBoxLatchUnwrap.UseVisualStyleBackColor = true;
      this.checkBoxLatchUnwrap.CheckedChanged += new System.EventHandler(this.checkBoxLatchUnwrap_CheckedChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.checkBoxLatchUnwrap);
      this.groupBox1.Controls.Add(this.checkBoxLatchCamera0);
      this.groupBox1.Controls.Add(this.checkBoxLatchCamera1);
      this.groupBox1.Controls.Add(this.checkBoxLatchCamera3);
      this.groupBox1.Controls.Add(this.checkBoxLatchCamera2);
      this.groupBox1.Controls.Add(this.checkBoxLatchCamera4);
      this.groupBox1.Location = new System.Drawing.Point(22, 25);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(270, 160);
      this.groupBox1.TabIndex = 6;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Images to obtain from OmniView";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.checkBoxPose3DEulerZ);
      this.groupBox2.Location = new System.Drawing.Point(299, 25);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(167, 48);
      this.groupBox2.TabIndex = 7;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Pose3D Outputs";
      // 
      // checkBoxPose3DEulerZ
      // 
      this.checkBoxPose3DEulerZ.AutoSize = true;
      this.checkBoxPose3DEulerZ.Location = new System.Drawing.Point(14, 20);
      this.checkBoxPose3DEulerZ.Name = "checkBoxPose3DEulerZ";
      this.checkBoxPose3DEulerZ.Size = new System.Drawing.Size(90, 17);
      this.checkBoxPose3DEulerZ.TabIndex = 5;
      this.checkBoxPose3DEulerZ.Text = "Euler Angle Z";
      this.checkBoxPose3DEulerZ.UseVisualStyleBackColor = true;
      this.checkBoxPose3DEulerZ.CheckedChanged += new System.EventHandler(this.checkBoxPose3DEulerZ_CheckedChanged);
      // 
      // checkBoxPose3DEulerY
      // 
      this.checkBoxPose3DEulerY.AutoSize = true;
      this.checkBoxPose3DEulerY.Enabled = false;
      this.checkBoxPose3DEulerY.Location = new System.Drawing.Point(313, 183);
      this.checkBoxPose3DEulerY.Name = "checkBoxPose3DEulerY";
      this.checkBoxPose3DEulerY.Size = new System.Drawing.Size(90, 17);
      this.checkBoxPose3DEulerY.TabIndex = 4;
      this.checkBoxPose3DEulerY.Text = "Euler Angle Y";
      this.checkBoxPose3DEulerY.UseVisualStyleBackColor = true;
      this.checkBoxPose3DEulerY.Visible = false;
      this.checkBoxPose3DEulerY.CheckedChanged += new System.EventHandler(this.checkBoxPose3DEulerY_CheckedChanged);
      // 
      // checkBoxPose3DEulerX
      // 
      this.checkBoxPose3DEulerX.AutoSize = true;
      this.checkBoxPose3DEulerX.Enabled = false;
      this.checkBoxPose3DEulerX.Location = new System.Drawing.Point(313, 160);
      this.checkBoxPose3DEulerX.Name = "checkBoxPose3DEulerX";
      this.checkBoxPose3DEulerX.Size = new System.Drawing.Size(90, 17);
      this.checkBoxPose3DEulerX.TabIndex = 3;
      this.checkBoxPose3DEulerX.Text = "Euler Angle X";
      this.checkBoxPose3DEulerX.UseVisualStyleBackColor = true;
      this.checkBoxPose3DEulerX.Visible = false;
      this.checkBoxPose3DEulerX.CheckedChanged += new System.EventHandler(this.checkBoxPose3DEulerX_CheckedChanged);
      // 
      // checkBoxPose3DTransZ
      // 
      this.checkBoxPose3DTransZ.AutoSize = true;
      this.checkBoxPose3DTransZ.Enabled = false;
      this.checkBoxPose3DTransZ.Location = new System.Drawing.Point(313, 137);
      this.checkBoxPose3DTransZ.Name = "checkBoxPose3DTransZ";
      this.checkBoxPose3DTransZ.Size = new System.Drawing.Size(88, 17);
      this.checkBoxPose3DTransZ.TabIndex = 2;
      this.checkBoxPose3DTransZ.Text = "Z Translation";
      this.checkBoxPose3DTransZ.UseVisualStyleBackColor = true;
      this.checkBoxPose3DTransZ.Visible = false;
      this.checkBoxPose3DTransZ.CheckedChanged += new System.EventHandler(this.checkBoxPose3DTransZ_CheckedChanged);
      // 
      // checkBoxPose3DTransY
      // 
      this.checkBoxPose3DTransY.AutoSize = true;
      this.checkBoxPose3DTransY.Enabled = false;
      this.checkBoxPose3DTransY.Location = new System.Drawing.Point(313, 114);
      this.checkBoxPose3DTransY.Name = "checkBoxPose3DTransY";
      this.checkBoxPose3DTransY.Size = new System.Drawing.Size(88, 17);
      this.checkBoxPose3DTransY.TabIndex = 1;
      this.checkBoxPose3DTransY.Text = "Y Translation";
      this.checkBoxPose3DTransY.UseVisualStyleBackColor = true;
      this.checkBoxPose3DTransY.Visible = false;
      this.checkBoxPose3DTransY.CheckedChanged += new System.EventHandler(this.checkBoxPose3DTransY_CheckedChanged);
      // 
      // checkBoxPose3DTransX
      // 
      this.checkBoxPose3DTransX.AutoSize = true;
      this.checkBoxPose3DTransX.Enabled = false;
      this.checkBoxPose3DTransX.Location = new System.Drawing.Point(313, 91);
      this.checkBoxPose3DTransX.Name = "checkBoxPose3DTransX";
      this.checkBoxPose3DTransX.Size = new System.Drawing.Size(88, 17);
      this.checkBoxPose3DTransX.TabIndex = 0;
      this.checkBoxPose3DTransX.Text = "X Translation";
      this.checkBoxPose3DTransX.UseVisualStyleBackColor = true;
      this.checkBoxPose3DTransX.Visible = false;
      this.checkBoxPose3DTransX.CheckedChanged += new System.EventHandler(this.checkBoxPose3DTransX_CheckedChanged);
      // 
      // CogMultiImageInputEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "CogMultiImageInputEdit";
      this.Size = new System.Drawing.Size(748, 352);
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tpgSettings.ResumeLayout(false);
      this.tpgSettings.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
