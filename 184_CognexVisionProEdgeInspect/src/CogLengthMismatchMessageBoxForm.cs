/*
 * Presents a modal choice for reconciling a caliper count with a list length, and reports which of
 * three buttons was pressed. The constructor builds the controls, sets the answer to Cancel, and
 * then replaces the designer texts with localized ones, putting both counts into the intro. Each
 * button handler stores its choice and sets DialogResult to OK, which closes a form shown with
 * ShowDialog. The caller then reads UserSelection. Resizing the text panel resets the label width
 * limits so the text rewraps.
 */
namespace Cognex.VisionPro.EdgeInspect
{
  using System.Windows.Forms;
  using System.Drawing;
  using EdgeInspect.Controls.Resources;
  using System;

  /// <summary>
  /// Dialog box that asks the user how they'd like to fix mismatched lengths
  /// between mask/fill list and caliper list.
  /// </summary>
  public partial class CogLengthMismatchMessageBoxForm : Form
  {

    /// <summary>
    /// Specifies meaning of user selection
    /// </summary>
    public enum LengthMismatchDialogResult
    {
      /// <summary>
      /// User selected 'Use suggested runtime parameters'
      /// </summary>
      SuggestedParams,

      /// <summary>
      /// User selected 'Re-Make Lists and Discard Old Content'
      /// </summary>
      RecreateDiscard ,

      /// <summary>
      /// User selected 'Re-Make Lists and Copy Old Content'
      /// </summary>
      RecreateCopy,

      /// <summary>
      /// User selected 'Cancel'
      /// </summary>
      Cancel
    }

    /// <summary>
    /// Only the three click handlers change this, so closing the form any other way, such as with
    /// the title bar box, leaves Cancel.
    /// </summary>
    LengthMismatchDialogResult mUserSelection;

    /// <summary>
    /// Create the dialog.
    /// </summary>
    public CogLengthMismatchMessageBoxForm(int caliperCount, int listLength)
    {
      // Must run first, because LocalizeStrings writes into the labels and buttons created here
      // and would otherwise hit null fields.
      InitializeComponent();
      this.mUserSelection = LengthMismatchDialogResult.Cancel;
      LocalizeStrings(caliperCount,listLength);
    }


    private static string LocalizeString(string key)
    {
      return CogLocalizer.GetString(typeof(EdgeInspect.Controls.Resources.CogResourceKeys), key);
    }

    private void LocalizeStrings(int caliperCount, int listLength)
    {
      Text = LocalizeString(CogResourceKeys.RkMaskLengthDialogTitle);
      // The two counts fill the intro's format placeholders in order, for example 12 calipers and
      // 10 list entries.
      mIntroLabel.Text = CogLocalizer.FormatString(typeof(EdgeInspect.Controls.Resources.CogResourceKeys),EdgeInspect.Controls.Resources.CogResourceKeys.RkMaskLengthDialogIntro_2, caliperCount, listLength);
      mChoice1Label.Text = LocalizeString(CogResourceKeys.RkMaskLengthDialogChoiceOne);
      mChoice2Label.Text = LocalizeString(CogResourceKeys.RkMaskLengthDialogChoiceTwo);
      mChoice3Label.Text = LocalizeString(CogResourceKeys.RkMaskLengthDialogChoiceThree);
      mOutroLabel.Text = LocalizeString(CogResourceKeys.RkMaskLengthDialogOutro);
      mUseSuggestedButton.Text = LocalizeString(CogResourceKeys.RkUseSuggestedButton);
      mRecreateDiscardButton.Text = LocalizeString(CogResourceKeys.RkRecreateDiscardButton);
      mRecreateCopyButton.Text = LocalizeString(CogResourceKeys.RkRecreateCopyButton);
    }


    /// <summary>
    /// The result of the user's selection in the dialog
    /// </summary>
    public LengthMismatchDialogResult UserSelection
    {
      get
      {
        return this.mUserSelection;
      }
    }

    private void mUseSuggestedButton_Click(object sender, EventArgs e)
    {
      mUserSelection = LengthMismatchDialogResult.SuggestedParams;
      // All three buttons return OK, so only UserSelection tells them apart.
      this.DialogResult = DialogResult.OK;
    }

    private void mRecreateDiscardButton_Click(object sender, EventArgs e)
    {
      mUserSelection = LengthMismatchDialogResult.RecreateDiscard;
      this.DialogResult = DialogResult.OK;
    }

    private void mRecreateCopyButton_Click(object sender, EventArgs e)
    {
      mUserSelection = LengthMismatchDialogResult.RecreateCopy;
      this.DialogResult = DialogResult.OK;
    }

    private void mTextPanel_Resize(object sender, EventArgs e)
    {
      // Widths follow the form's Bounds, not the panel's. At the minimum form width of 488, this
      // gives 462 for the intro and outro and 430 for the indented choices, matching the designer
      // values.
      this.mIntroLabel.MaximumSize = new Size(this.Bounds.Width - 26, 65);
      this.mChoice1Label.MaximumSize = new Size(this.Bounds.Width - 58, 40);
      this.mChoice2Label.MaximumSize = new Size(this.Bounds.Width - 58, 40);
      this.mChoice3Label.MaximumSize = new Size(this.Bounds.Width - 58, 40);
      this.mOutroLabel.MaximumSize = new Size(this.Bounds.Width - 26, 40);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The text panel docks to the top and grows or shrinks with its labels, while the three
    /// buttons stay anchored to the bottom edge.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogLengthMismatchMessageBoxForm));
      this.mIntroLabel = new System.Windows.Forms.Label();
      this.mTextPanel = new System.Windows.Forms.Panel();
      this.mBullet3Label = new System.Windows.Forms.Label();
      this.mBullet2Label = new System.Windows.Forms.Label();
      this.mBullet1Label = new System.Windows.Forms.Label();
      this.mOutroLabel = new System.Windows.Forms.Label();
      this.mChoice3Label = new System.Windows.Forms.Label();
      this.mChoice1Label = new System.Windows.Forms.Label();
      this.mChoice2Label = new System.Windows.Forms.Label();
      this.mUseSuggestedButton = new System.Windows.Forms.Button();
      this.mRecreateDiscardButton = new System.Windows.Forms.Button();
      this.mRecreateCopyButton = new System.Windows.Forms.Button();
      this.mTextPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // mIntroLabel
      // 
      this.mIntroLabel.AutoSize = true;
      this.mIntroLabel.Location = new System.Drawing.Point(5, 5);
      this.mIntroLabel.Margin = new System.Windows.Forms.Padding(0);
      this.mIntroLabel.MaximumSize = new System.Drawing.Size(462, 64);
      this.mIntroLabel.Name = "mIntroLabel";
      this.mIntroLabel.Size = new System.Drawing.Size(460, 52);
      this.mIntroLabel.TabIndex = 0;
      this.mIntroLabel.Text = resources.GetString("mIntroLabel.Text");
      // 
      // mTextPanel
      // 
      this.mTextPanel.AutoSize = true;
      this.mTextPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.mTextPanel.Controls.Add(this.mBullet3Label);
      this.mTextPanel.Controls.Add(this.mBullet2Label);
      this.mTextPanel.Controls.Add(this.mBullet1Label);
      this.mTextPanel.Controls.Add(this.mOutroLabel);
      this.mTextPanel.Controls.Add(this.mChoice3Label);
      this.mTextPanel.Controls.Add(this.mChoice1Label);
      this.mTextPanel.Controls.Add(this.mChoice2Label);
      this.mTextPanel.Controls.Add(this.mIntroLabel);
      this.mTextPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.mTextPanel.Location = new System.Drawing.Point(0, 0);
      this.mTextPanel.Margin = new System.Windows.Forms.Padding(0);
      this.mTextPanel.Name = "mTextPanel";
      this.mTextPanel.Size = new System.Drawing.Size(472, 221);
      this.mTextPanel.TabIndex = 1;
      this.mTextPanel.Resize += new System.EventHandler(this.mTextPanel_Resize);
      // 
      // mBullet3Label
      // 
      this.mBullet3Label.AutoSize = true;
      this.mBullet3Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mBullet3Label.Location = new System.Drawing.Point(20, 146);
      this.mBullet3Label.Name = "mBullet3Label";
      this.mBullet3Label.Size = new System.Drawing.Size(15, 15);
      this.mBullet3Label.TabIndex = 7;
      this.mBullet3Label.Text = "o";
      // 
      // mBullet2Label
      // 
      this.mBullet2Label.AutoSize = true;
      this.mBullet2Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mBullet2Label.Location = new System.Drawing.Point(20, 106);
      this.mBullet2Label.Name = "mBullet2Label";
      this.mBullet2Label.Size = new System.Drawing.Size(15, 15);
      this.mBullet2Label.TabIndex = 6;
      this.mBullet2Label.Text = "o";
      // 
      // mBullet1Label
      // 
      this.mBullet1Label.AutoSize = true;
      this.mBullet1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.mBullet1Label.Location = new System.Drawing.Point(20, 66);
      this.mBullet1Label.Name = "mBullet1Label";
      this.mBullet1Label.Size = new System.Drawing.Size(15, 15);
      this.mBullet1Label.TabIndex = 5;
      this.mBullet1Label.Text = "o";
      // 
      // mOutroLabel
      // 
      this.mOutroLabel.AutoSize = true;
      this.mOutroLabel.Location = new System.Drawing.Point(5, 195);
      this.mOutroLabel.MaximumSize = new System.Drawing.Size(462, 39);
      this.mOutroLabel.Name = "mOutroLabel";
      this.mOutroLabel.Size = new System.Drawing.Size(457, 26);
      this.mOutroLabel.TabIndex = 4;
      this.mOutroLabel.Text = "~ Make a choice using the buttons below.  And type some extra stuff so that we ha" +
          "ve two lines of text in this label.";
      // 
      // mChoice3Label
      // 
      this.mChoice3Label.AutoSize = true;
      this.mChoice3Label.Location = new System.Drawing.Point(35, 150);
      this.mChoice3Label.MaximumSize = new System.Drawing.Size(430, 39);
      this.mChoice3Label.Name = "mChoice3Label";
      this.mChoice3Label.Size = new System.Drawing.Size(426, 26);
      this.mChoice3Label.TabIndex = 3;
      this.mChoice3Label.Text = "~Choice #3 -- This choice is explained here using enough text to take up two lin" +
          "es in the dialog box.";
      // 
      // mChoice1Label
      // 
      this.mChoice1Label.AutoSize = true;
      this.mChoice1Label.Location = new System.Drawing.Point(35, 70);
      this.mChoice1Label.MaximumSize = new System.Drawing.Size(430, 39);
      this.mChoice1Label.Name = "mChoice1Label";
      this.mChoice1Label.Size = new System.Drawing.Size(426, 26);
      this.mChoice1Label.TabIndex = 2;
      this.mChoice1Label.Text = "~Choice #1 -- This choice is explained here using enough text to take up two lin" +
          "es in the dialog box.";
      // 
      // mChoice2Label
      // 
      this.mChoice2Label.AutoSize = true;
      this.mChoice2Label.Location = new System.Drawing.Point(35, 110);
      this.mChoice2Label.MaximumSize = new System.Drawing.Size(430, 39);
      this.mChoice2Label.Name = "mChoice2Label";
      this.mChoice2Label.Size = new System.Drawing.Size(426, 26);
      this.mChoice2Label.TabIndex = 1;
      this.mChoice2Label.Text = "~Choice #2 -- This choice is explained here using enough text to take up two lin" +
          "es in the dialog box.";
      // 
      // mUseSuggestedButton
      // 
      this.mUseSuggestedButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.mUseSuggestedButton.Location = new System.Drawing.Point(5, 242);
      this.mUseSuggestedButton.Name = "mUseSuggestedButton";
      this.mUseSuggestedButton.Size = new System.Drawing.Size(150, 46);
      this.mUseSuggestedButton.TabIndex = 2;
      this.mUseSuggestedButton.Text = "~Use Suggested Run Parameters";
      this.mUseSuggestedButton.UseVisualStyleBackColor = true;
      this.mUseSuggestedButton.Click += new System.EventHandler(this.mUseSuggestedButton_Click);
      // 
      // mRecreateDiscardButton
      // 
      this.mRecreateDiscardButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.mRecreateDiscardButton.Location = new System.Drawing.Point(161, 242);
      this.mRecreateDiscardButton.Name = "mRecreateDiscardButton";
      this.mRecreateDiscardButton.Size = new System.Drawing.Size(150, 46);
      this.mRecreateDiscardButton.TabIndex = 3;
      this.mRecreateDiscardButton.Text = "~Re-Create Lists and Discard Old Content";
      this.mRecreateDiscardButton.UseVisualStyleBackColor = true;
      this.mRecreateDiscardButton.Click += new System.EventHandler(this.mRecreateDiscardButton_Click);
      // 
      // mRecreateCopyButton
      // 
      this.mRecreateCopyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.mRecreateCopyButton.Location = new System.Drawing.Point(317, 242);
      this.mRecreateCopyButton.Name = "mRecreateCopyButton";
      this.mRecreateCopyButton.Size = new System.Drawing.Size(150, 46);
      this.mRecreateCopyButton.TabIndex = 4;
      this.mRecreateCopyButton.Text = "~Re-Create Lists and Copy Old Content";
      this.mRecreateCopyButton.UseVisualStyleBackColor = true;
      this.mRecreateCopyButton.Click += new System.EventHandler(this.mRecreateCopyButton_Click);
      // 
      // CogLengthMismatchMessageBoxForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(472, 291);
      this.Controls.Add(this.mRecreateCopyButton);
      this.Controls.Add(this.mRecreateDiscardButton);
      this.Controls.Add(this.mUseSuggestedButton);
      this.Controls.Add(this.mTextPanel);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(488, 330);
      this.Name = "CogLengthMismatchMessageBoxForm";
      this.Text = "~Mask Length Mismatch";
      this.mTextPanel.ResumeLayout(false);
      this.mTextPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }


  }
}
