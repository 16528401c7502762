namespace Cognex.VisionPro.EdgeInspect
{
  partial class CogLengthMismatchMessageBoxForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label mIntroLabel;
    private System.Windows.Forms.Panel mTextPanel;
    private System.Windows.Forms.Button mUseSuggestedButton;
    private System.Windows.Forms.Button mRecreateDiscardButton;
    private System.Windows.Forms.Button mRecreateCopyButton;
    private System.Windows.Forms.Label mOutroLabel;
    private System.Windows.Forms.Label mChoice3Label;
    private System.Windows.Forms.Label mChoice1Label;
    private System.Windows.Forms.Label mChoice2Label;
    private System.Windows.Forms.Label mBullet3Label;
    private System.Windows.Forms.Label mBullet2Label;
    private System.Windows.Forms.Label mBullet1Label;
  }
}
