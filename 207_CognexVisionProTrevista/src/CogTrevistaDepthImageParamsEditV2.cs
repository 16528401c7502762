using Cognex.VisionPro;
using Cognex.VisionPro.Trevista;
using Cognex.VisionPro.Trevista.Controls.Resources;


namespace Cognex.VisionPro.Trevista
{
  /// <summary>
  /// Adds depth mode and depth level controls below the common bit-depth and float-mapping panel.
  /// The base constructor calls the virtual InitializeComponent and LocalizeStrings, so the depth
  /// fields exist before the localized text and tooltips are applied.
  /// </summary>
  public class CogTrevistaDepthImageParamsEditV2 : CogTrevistaCommonImageParamsEditV2
  {
    //******Depth Mode*********
    private System.Windows.Forms.ComboBox comboDepthMode;
    private System.Windows.Forms.Label lblDepthMode;
    //*************************
    //******Depth Level********
    private System.Windows.Forms.Label lblDepthLevel;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numDepthLevel;
    //*************************

    /// <summary>
    ///  Creates a new CogTrevistaDepthImageParamsEditV2.
    /// </summary>
    public CogTrevistaDepthImageParamsEditV2() : this(false, false)
    {
    }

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
    public CogTrevistaDepthImageParamsEditV2(bool subjectInUse, bool enableDelegateQueuing)
      : base(subjectInUse, enableDelegateQueuing)
    {
                     
    }      

   
    /// <summary>
    ///  Gets and sets the subject.
    /// </summary>
    [
     System.ComponentModel.Browsable(false),
     System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
    ]
    public override CogTrevistaCommonImageParams Subject
    {
      get
      {
        // Casting to the depth type makes the getter return null when the subject is only common
        // image parameters, even though the setter accepts any CogTrevistaCommonImageParams.
        return GetSubject() as CogTrevistaDepthImageParams;
      }
      set
      {
        SetSubject(value);
      }
    }          

    protected override void LocalizeStrings()
    {
      // The base call must come first so the common labels and tooltips are set as well as the
      // depth ones.
      base.LocalizeStrings();
      lblDepthMode.Text = LocalizeString("RkDepthMode");
      lblDepthLevel.Text = LocalizeString("RkDepthLevel");      

      // The combo box and its label share one tooltip key, so hovering either shows the same text.
      ToolTipSet(comboDepthMode, "RkDepthModeTip");
      ToolTipSet(lblDepthMode, "RkDepthModeTip");
      ToolTipSet(lblDepthLevel, "RkDepthLevelTip");
      ToolTipSet(numDepthLevel, "RkDepthLevelTip");
     
    }    

    #region Component Designer generated code   

    /// <summary>
    ///  Initializes the designer.
    /// </summary>
    /// <remarks>
    ///  Required method for Designer support. Do not modify the contents of this
    ///  method with the code editor.
    /// </remarks>
    protected override void InitializeComponent()
    {      
        base.InitializeComponent();
        this.comboDepthMode = new System.Windows.Forms.ComboBox();
        this.lblDepthMode = new System.Windows.Forms.Label();
        this.lblDepthLevel = new System.Windows.Forms.Label();
        this.numDepthLevel = new Cognex.VisionPro.Implementation.CogNumericUpDown();
        this.SuspendLayout();
        //
        // comboDepthMode
        //
        this.mElectricProvider.SetElectric(this.comboDepthMode, true);
        this.comboDepthMode.FormattingEnabled = true;
        this.comboDepthMode.Items.AddRange(new object[] {
            "Local",
            "Global"});
        this.comboDepthMode.Location = new System.Drawing.Point(148, 234);
        this.comboDepthMode.Name = "comboDepthMode";
        this.mPropertyProvider.SetPath(this.comboDepthMode, "DepthMode");
        this.comboDepthMode.Size = new System.Drawing.Size(57, 20);
        this.comboDepthMode.TabIndex = 2;
        this.comboDepthMode.Text = "Local";
        // 
        // lblDepthMode
        // 
        this.lblDepthMode.AutoSize = true;
        this.lblDepthMode.Location = new System.Drawing.Point(6, 236);
        this.lblDepthMode.Name = "lblDepthMode";
        this.lblDepthMode.Size = new System.Drawing.Size(76, 13);
        this.lblDepthMode.TabIndex = 3;
        this.lblDepthMode.Text = "~Depth Mode:";
        // 
        // lblDepthLevel
        // 
        this.lblDepthLevel.AutoSize = true;
        this.lblDepthLevel.Location = new System.Drawing.Point(6, 262);
        this.lblDepthLevel.Name = "lblDepthLevel";
        this.lblDepthLevel.Size = new System.Drawing.Size(75, 13);
        this.lblDepthLevel.TabIndex = 5;
        this.lblDepthLevel.Text = "~Depth Level:";
        // 
        // numDepthLevel
        // 
        this.mElectricProvider.SetElectric(this.numDepthLevel, true);
        this.numDepthLevel.Location = new System.Drawing.Point(148, 260);
        this.numDepthLevel.Minimum = 0;
        this.numDepthLevel.Name = "numDepthLevel";
        this.mPropertyProvider.SetPath(this.numDepthLevel, "DepthLevel");
        this.numDepthLevel.Size = new System.Drawing.Size(57, 20);
        this.numDepthLevel.TabIndex = 4;
        this.numDepthLevel.Value = 2;
        // 
        // CogTrevistaDepthImageParamsEditV2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Controls.Add(this.numDepthLevel);
        this.Controls.Add(this.lblDepthLevel);
        this.Controls.Add(this.lblDepthMode);
        this.Controls.Add(this.comboDepthMode);
        this.Name = "CogTrevistaDepthImageParamsEditV2";
        this.Size = new System.Drawing.Size(215, 283);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
  }   
}
