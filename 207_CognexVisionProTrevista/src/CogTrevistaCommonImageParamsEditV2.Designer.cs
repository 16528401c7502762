using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Trevista;


namespace Cognex.VisionPro.Trevista
{
  public class CogTrevistaCommonImageParamsEditV2 : CogEditControlBaseV2
  {
    protected const long SfEnabled = 0x1;

    protected System.ComponentModel.IContainer components;
    protected System.Windows.Forms.GroupBox grpBitDepth;
    protected System.Windows.Forms.RadioButton rad16Bit;
    protected System.Windows.Forms.RadioButton rad8Bit;
    protected System.Windows.Forms.GroupBox grpFloatMapping;
    protected Implementation.CogNumericUpDown numWhiteLevel;
    protected Implementation.CogNumericUpDown numBlackLevel;
    protected System.Windows.Forms.Label lblWhiteLevel;
    protected System.Windows.Forms.Label lblBlackLevel;

    /// <summary>
    ///  Creates a new CogTrevistaCommonImageParamsEditV2.
    /// </summary>
    public CogTrevistaCommonImageParamsEditV2() : this(false, false)
    {
    }

    protected CogInUseFlag mSettingBitDepth = new CogInUseFlag();
        
    protected readonly System.Collections.Generic.List<Implementation.Internal.ICogGate> mGates = new
      System.Collections.Generic.List<Cognex.VisionPro.Implementation.Internal.ICogGate>();

    /// <summary>
    ///  Instantiates an edit control.
    /// </summary>
    /// <param name="subjectInUse">
    ///  Specifies whether or not to use IInUse. User may override or re-enable.
    /// </param>
    /// <param name="enableDelegateQueuing">
    ///  Specifies whether or not the delegate passed to the Invoke method should
    ///  be queued to run on the Forms message loop if the Subject is in use when
    ///  the message is delivered.
    /// </param>
    public CogTrevistaCommonImageParamsEditV2(bool subjectInUse, bool enableDelegateQueuing)
      : base(false, enableDelegateQueuing)
    {
      InitializeComponent();

      Enabled = SubjectEnabled;

      numBlackLevel.Minimum = -10000;
      numBlackLevel.Maximum = 10000;
      numWhiteLevel.Minimum = -10000;
      numWhiteLevel.Maximum = 10000;

      LocalizeStrings();

      SubjectInUse = subjectInUse;
    }

    /// <summary>
    ///  Gets and sets the subject.
    /// </summary>
    [
     System.ComponentModel.Browsable(false),
     System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
    ]
    public virtual CogTrevistaCommonImageParams Subject
    {
      get
      {
        return GetSubject() as CogTrevistaCommonImageParams;
      }
      set
      {
        SetSubject(value);
      }
    }

    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      foreach (var gate in mGates)
        gate.Subject = Subject;
      Enabled = SubjectEnabled;
    }

    protected override void SubjectValuesChanged(Object sender, CogChangedEventArgs e)
    {
      if ((e.StateFlags & SfEnabled) != 0)
        Enabled = SubjectEnabled;
      base.SubjectValuesChanged(sender, e);
    }

    protected bool SubjectEnabled
    {
      get
      {
        CogTrevistaCommonImageParams subject = GetSubject() as CogTrevistaCommonImageParams;
        return subject != null ? subject.Enabled : false;
      }
    }

    protected Implementation.Internal.ICogGate CreateGate(params string[] path)
    {
      AssertSafe();
      Implementation.Internal.ICogGate gate = new Implementation.Internal.CogGate(this, Subject, path);
      mGates.Add(gate);
      return gate;
    }

    protected static string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(Trevista.Controls.Resources.CogResourceKeys), key);
    }

    protected void ToolTipSet(System.Windows.Forms.Control target, string key)
    {
      mToolTips.SetToolTip(target, Implementation.Internal.CogHandy.WrapText(CogLocalizer.GetString(typeof(Trevista.Controls.Resources.CogResourceKeys), key), 100));
    }

    protected virtual void LocalizeStrings()
    {
      grpFloatMapping.Text = LocalizeString("RkFloatMapping");
      lblBlackLevel.Text = LocalizeString("RkBlackLevel");
      lblWhiteLevel.Text = LocalizeString("RkWhiteLevel");

      grpBitDepth.Text = LocalizeString("RkBitDepth");
      rad8Bit.Text = LocalizeString("Rk8Bit");
      rad16Bit.Text = LocalizeString("Rk16Bit");


      ToolTipSet(grpBitDepth, "RkBitDepthTip");
      ToolTipSet(rad8Bit, "Rk8BitTip");
      ToolTipSet(rad16Bit, "Rk16BitTip");

      ToolTipSet(grpFloatMapping, "RKFloatMappingTip");
      ToolTipSet(numBlackLevel, "RkBlackLevelTip");
      ToolTipSet(lblBlackLevel, "RkBlackLevelTip");
      ToolTipSet(numWhiteLevel, "RkWhiteLevelTip");
      ToolTipSet(lblWhiteLevel, "RkWhiteLevelTip");

    }

    #region Component Designer generated code
    /// <summary>
    ///  Disposes of resources used by this control.
    /// </summary>
    /// <param name="disposing">
    ///  Whether or not the Dispose method was called explicitly. (If not, we're finalizing.)
    /// </param>
    protected override void Dispose(bool disposing)
    {
      if(disposing)
      {
        foreach (Implementation.Internal.ICogGate gate in mGates)
          gate.Dispose();
        Subject = null;
        if (components != null) components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    ///  Initializes the designer.
    /// </summary>
    /// <remarks>
    ///  Required method for Designer support. Do not modify the contents of this
    ///  method with the code editor.
    /// </remarks>
    protected virtual void InitializeComponent()
    {
        this.grpBitDepth = new System.Windows.Forms.GroupBox();
        this.rad16Bit = new System.Windows.Forms.RadioButton();
        this.rad8Bit = new System.Windows.Forms.RadioButton();
        this.grpFloatMapping = new System.Windows.Forms.GroupBox();
        this.numWhiteLevel = new Cognex.VisionPro.Implementation.CogNumericUpDown();
        this.numBlackLevel = new Cognex.VisionPro.Implementation.CogNumericUpDown();
        this.lblWhiteLevel = new System.Windows.Forms.Label();
        this.lblBlackLevel = new System.Windows.Forms.Label();
        this.grpBitDepth.SuspendLayout();
        this.grpFloatMapping.SuspendLayout();
        this.SuspendLayout();
        // 
        // grpBitDepth
        // 
        this.grpBitDepth.Controls.Add(this.rad16Bit);
        this.grpBitDepth.Controls.Add(this.rad8Bit);
        this.grpBitDepth.Location = new System.Drawing.Point(4, 1);
        this.grpBitDepth.Name = "grpBitDepth";
        this.grpBitDepth.Size = new System.Drawing.Size(228, 38);
        this.grpBitDepth.TabIndex = 0;
        this.grpBitDepth.TabStop = false;
        this.grpBitDepth.Text = "~Output Bit Depth";
        //
        // rad16Bit
        //
        this.rad16Bit.AutoSize = true;
        this.mElectricProvider.SetElectric(this.rad16Bit, true);
        this.rad16Bit.Location = new System.Drawing.Point(118, 16);
        this.rad16Bit.Name = "rad16Bit";
        this.mPropertyProvider.SetPath(this.rad16Bit, "ImageType");
        this.rad16Bit.Size = new System.Drawing.Size(58, 17);
        this.rad16Bit.TabIndex = 1;
        this.rad16Bit.TabStop = true;
        this.rad16Bit.Text = "~16 bit";
        this.rad16Bit.UseVisualStyleBackColor = true;
        this.mPropertyProvider.SetValue(this.rad16Bit, ((int)(Cognex.VisionPro.Trevista.CogTrevistaImageTypeConstants.Signed16)));
        //
        // rad8Bit
        //
        this.rad8Bit.AutoSize = true;
        this.mElectricProvider.SetElectric(this.rad8Bit, true);
        this.rad8Bit.Location = new System.Drawing.Point(6, 16);
        this.rad8Bit.Name = "rad8Bit";
        this.mPropertyProvider.SetPath(this.rad8Bit, "ImageType");
        this.rad8Bit.Size = new System.Drawing.Size(53, 17);
        this.rad8Bit.TabIndex = 0;
        this.rad8Bit.TabStop = true;
        this.rad8Bit.Text = "~8 Bit";
        this.rad8Bit.UseVisualStyleBackColor = true;
        this.mPropertyProvider.SetValue(this.rad8Bit, ((int)(Cognex.VisionPro.Trevista.CogTrevistaImageTypeConstants.UInt8)));
        // 
        // grpFloatMapping
        // 
        this.grpFloatMapping.Controls.Add(this.numWhiteLevel);
        this.grpFloatMapping.Controls.Add(this.numBlackLevel);
        this.grpFloatMapping.Controls.Add(this.lblWhiteLevel);
        this.grpFloatMapping.Controls.Add(this.lblBlackLevel);
        this.grpFloatMapping.Location = new System.Drawing.Point(4, 44);
        this.grpFloatMapping.Name = "grpFloatMapping";
        this.grpFloatMapping.Size = new System.Drawing.Size(228, 184);
        this.grpFloatMapping.TabIndex = 1;
        this.grpFloatMapping.TabStop = false;
        this.grpFloatMapping.Text = "~Floating Point to Grey Mapping";
        // 
        // numWhiteLevel
        // 
        this.mElectricProvider.SetElectric(this.numWhiteLevel, true);
        this.numWhiteLevel.Increment = 0.1;
        this.numWhiteLevel.Location = new System.Drawing.Point(6, 40);
        this.numWhiteLevel.Maximum = 10000;
        this.numWhiteLevel.Minimum = -10000;
        this.numWhiteLevel.Name = "numWhiteLevel";
        this.mPropertyProvider.SetPath(this.numWhiteLevel, "WhiteLevel");
        this.numWhiteLevel.Size = new System.Drawing.Size(57, 20);
        this.numWhiteLevel.TabIndex = 3;
        this.numWhiteLevel.Value = 1;
        //
        // numBlackLevel
        //
        this.mElectricProvider.SetElectric(this.numBlackLevel, true);
        this.numBlackLevel.Increment = 0.1;
        this.numBlackLevel.Location = new System.Drawing.Point(6, 16);
        this.numBlackLevel.Maximum = 10000;
        this.numBlackLevel.Minimum = -10000;
        this.numBlackLevel.Name = "numBlackLevel";
        this.mPropertyProvider.SetPath(this.numBlackLevel, "BlackLevel");
        this.numBlackLevel.Size = new System.Drawing.Size(57, 20);
        this.numBlackLevel.TabIndex = 2;
        this.numBlackLevel.Value = -1;
        //
        // lblWhiteLevel
        //
        this.lblWhiteLevel.AutoSize = true;
        this.lblWhiteLevel.Location = new System.Drawing.Point(66, 44);
        this.lblWhiteLevel.Name = "lblWhiteLevel";
        this.lblWhiteLevel.Size = new System.Drawing.Size(83, 13);
        this.lblWhiteLevel.TabIndex = 1;
        this.lblWhiteLevel.Text = "~Maps to White";
        //
        // lblBlackLevel
        //
        this.lblBlackLevel.AutoSize = true;
        this.lblBlackLevel.Location = new System.Drawing.Point(66, 20);
        this.lblBlackLevel.Name = "lblBlackLevel";
        this.lblBlackLevel.Size = new System.Drawing.Size(82, 13);
        this.lblBlackLevel.TabIndex = 0;
        this.lblBlackLevel.Text = "~Maps to Black";
        // 
        // CogTrevistaCommonImageParamsEditV2
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Controls.Add(this.grpFloatMapping);
        this.Controls.Add(this.grpBitDepth);
        this.Name = "CogTrevistaCommonImageParamsEditV2";
        this.Size = new System.Drawing.Size(236, 232);
        this.grpBitDepth.ResumeLayout(false);
        this.grpBitDepth.PerformLayout();
        this.grpFloatMapping.ResumeLayout(false);
        this.grpFloatMapping.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion
  }


}
